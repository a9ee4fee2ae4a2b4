/*
 * Holds the snow load settings of a load case: the selected standard plus a KeyValues collection
 * whose key texts and option strings come from the nested KeyVal class, grouped by standard and
 * country. Clone, Equals and GetStaticHashCode each handle Standard then Values, and GetHashCode
 * forwards to GetStaticHashCode.
 */
using GalreTia.UBSM.General;
using System;

namespace GalreTia.UBSM.Analysis.Loads
{
    [Serializable]
    public class SnowLoadSettings : ICloneable, IEquatable<SnowLoadSettings>, IHasheable
    {
        /// <summary>
        /// Many texts repeat across groups. Country, Altitude, ReferenceSnowload,
        /// ThermalCoefficient, ExposureCoefficient and TakeOverhangIntoAccount have identical text
        /// in several blocks, so these constants are interchangeable as keys.
        /// </summary>
        public static class KeyVal
        {
            // ENV 1991
            public const string ENV1991_Country = "Country";
            public const string ENV1991_Altitude = "Altitude";
            public const string ENV1991_ReferenceSnowload = "ReferenceSnowload";
            public const string ENV1991_ThermalCoefficient = "ThermalCoefficient";
            public const string ENV1991_ExposureCoefficient = "ExposureCoefficient";
            public const string ENV1991_TakeOverhangIntoAccount = "TakeOverhangIntoAccount";

            // EN 1991
            public const string EN1991_Country = "Country";
            
            /// <summary>
            /// The French area key is "Area", the same text as EN1991_Area, SE_AE_Area and
            /// SI_412_Area. Only the A1 to E options single France out.
            /// </summary>
            public const string EN1991_AreaFrance = "Area";

            public const string EN1991_AreaFranceA1 = "A1";
            public const string EN1991_AreaFranceA2 = "A2";
            public const string EN1991_AreaFranceB1 = "B1";
            public const string EN1991_AreaFranceB2 = "B2";
            public const string EN1991_AreaFranceC1 = "C1";
            public const string EN1991_AreaFranceC2 = "C2";
            public const string EN1991_AreaFranceD = "D";
            public const string EN1991_AreaFranceE = "E";

            public const string EN1991_Zone = "Zone";

            public const string EN1991_ZoneAlpineRegion = "Alpine Region";

            public const string EN1991_ZoneCentralEast = "Central East";

            public const string EN1991_ZoneGreece = "Greece";

            public const string EN1991_ZoneIberianPeninsula = "Iberian Peninsula";

            public const string EN1991_ZoneMediterraneanRegion = "Mediterranean Region";

            public const string EN1991_ZoneCentralWest = "Central West";

            /// <summary>
            /// Zone options are display strings with spaces, and here and in "UK, Ireland" a comma
            /// as well. They must be matched exactly, including the space after the comma.
            /// </summary>
            public const string EN1991_ZoneSwedenFinland = "Sweden, Finland";

            public const string EN1991_ZoneUKIreland = "UK, Ireland";

            public const string EN1991_ZoneCzechReprivate = "Czech Reprivate";
            public const string EN1991_ZoneIceland = "Iceland";
            public const string EN1991_ZonePoland = "Poland";

            public const string EN1991_Area = "Area";

            // Finland
            public const string EN1991_Area1 = "Area 1";
            /// <summary>
            /// Finland's "Area 1" to "Area 5" are the same strings as SE_AE_Area1 to SE_AE_Area5,
            /// so an Area value alone does not show which country it belongs to.
            /// </summary>
            public const string EN1991_Area2 = "Area 2";
            public const string EN1991_Area3 = "Area 3";
            public const string EN1991_Area4 = "Area 4";
            public const string EN1991_Area5 = "Area 5";

            public const string EN1991_Altitude = "Altitude";
            public const string EN1991_ReferenceSnowload = "ReferenceSnowload";
            /// <summary>
            /// Both EN 1991 and Sweden/Estonia have AdjustReturnPeriod, but only EN 1991 has a
            /// SnowloadAdjustmentFactor key.
            /// </summary>
            public const string EN1991_AdjustReturnPeriod = "AdjustReturnPeriod";
            public const string EN1991_SnowloadAdjustmentFactor = "SnowloadAdjustmentFactor";
            public const string EN1991_ThermalCoefficient = "ThermalCoefficient";
            public const string EN1991_ExposureCoefficient = "ExposureCoefficient";

            public const string EN1991_TakeOverhangIntoAccount = "TakeOverhangIntoAccount";

            // Sweden, Estonia
            public const string SE_AE_Area = "Area";

            public const string SE_AE_Area1 = "Area 1";
            public const string SE_AE_Area2 = "Area 2";
            public const string SE_AE_Area3 = "Area 3";
            public const string SE_AE_Area4 = "Area 4";
            public const string SE_AE_Area5 = "Area 5";
            public const string SE_AE_Area6 = "Area 6";
            public const string SE_AE_Area7 = "Area 7";

            public const string SE_AE_Altitude = "Altitude";
            public const string SE_AE_ReferenceSnowload = "ReferenceSnowload";
            public const string SE_AE_AdjustReturnPeriod = "AdjustReturnPeriod";
            
            public const string SE_AE_ThermalCoefficient = "ThermalCoefficient";
            public const string SE_AE_ExposureCoefficient = "ExposureCoefficient";

            public const string SE_AE_TakeOverhangIntoAccount = "TakeOverhangIntoAccount";

            // NEN 6702:2007
            public const string NEN_6702_ReferenceSnowload = "ReferenceSnowload";

            // SI 412 and National Annex
            public const string SI_412_Area = "Area";
            /// <summary>
            /// SI 412 areas are just the two options "Hermon" and "Other" under the shared "Area"
            /// key.
            /// </summary>
            public const string SI_412_Hermon = "Hermon";
            public const string SI_412_Other = "Other";

            public const string SI_412_Altitude = "Altitude";
            public const string SI_412_ReferenceSnowload = "ReferenceSnowload";

            public const string SI_412_IndispensabilityFactor = "IndispensabilityFactor";
            public const string SI_412_ExposureCoefficient = "ExposureCoefficient";

            public const string SI_412_TakeOverhangIntoAccount = "TakeOverhangIntoAccount";
        }

        #region Fields
        /// <summary>
        /// Starts as Standards.NotSpecified, and is the first member Equals and the hash compare.
        /// </summary>
        public Standards Standard;
       
        /// <summary>
        /// Created empty by the constructor. It must not be null, because Clone, Equals and the
        /// hash call into it directly.
        /// </summary>
        public KeyValues Values;
        #endregion

        #region Methods
        private void Initialize()
        {
            this.Standard = Standards.NotSpecified;
        }

        public SnowLoadSettings()
        {
            this.Values = new KeyValues();

            this.Initialize();
        }

        /// <summary>
        /// Copies Standard by value and replaces Values with the result of Values.Clone instead of
        /// this instance's reference. The empty KeyValues the constructor made for the clone is
        /// dropped.
        /// </summary>
        public object Clone()
        {
            SnowLoadSettings clone = new SnowLoadSettings();

            clone.Standard = this.Standard;
           
            clone.Values = (KeyValues)this.Values.Clone();

            return clone;
        }

        /// <summary>
        /// Returns false for null, otherwise compares Standard by value and Values through
        /// KeyValues.Equals.
        /// </summary>
        public bool Equals(SnowLoadSettings other)
        {
            if (other == null) return false;

            if (this.Standard != other.Standard)
                return false;
            if (!this.Values.Equals(other.Values))
                return false;

            return true;
        }

        /// <summary>
        /// The is test rejects null and unrelated types before the cast.
        /// </summary>
        public override bool Equals(object other)
        {
            if (!(other is SnowLoadSettings))
                return false;
            return this.Equals((SnowLoadSettings)other);
        }

        public int GetStaticHashCode()
        {
            unchecked
            {
                // Uses seed 103 and multiplier 65111 under wrapping arithmetic. After Standard the
                // value is 6706433 plus its hash, and that sum is multiplied by 65111 before the
                // hash of Values is added.
                uint hash = 103;
                hash = (uint)65111 * hash + (uint)ExternalTools.GetStaticHashCode(this.Standard);
                hash = (uint)65111 * hash + (uint)ExternalTools.GetStaticHashCode(this.Values);

                return (int)hash;
            }
        }

        public override int GetHashCode()
        {
            return this.GetStaticHashCode();
        }
        #endregion
    }
}
