/*
 * Holds the settings of one seismic load case: the design standard, a collection of string-keyed
 * values for it, and three custom spectra for the U, V and W directions. The nested KeyVal class
 * supplies the key texts and option strings that go into Settings, grouped by standard. Clone,
 * Equals and GetStaticHashCode each handle the same five members in the same order (Standard,
 * Settings, CustomU, CustomV, CustomW), so a new member has to be added to all three. GetHashCode
 * forwards to GetStaticHashCode.
 */
using GalreTia.UBSM.Math;
using GalreTia.UBSM.General;
using System;

namespace GalreTia.UBSM.Analysis.Loads
{
    [Serializable]
    public class SeismicLoadCaseParameters : ICloneable, IEquatable<SeismicLoadCaseParameters>, IHasheable
    {
        /// <summary>
        /// Key names and option strings for Settings, grouped by standard. The same text recurs
        /// across standards and across keys: "Angle", "ApplyQSC" and "UseCQCMethod" appear under
        /// every group, and "I" is an option of several different keys. A stored value therefore
        /// only has meaning together with its key and the selected Standard.
        /// </summary>
        public static class KeyVal
        {
            // Eurocode keys
            public const string EN1998_HorizontalGroundAcceleration = "HorizontalGroundAcceleration";
            public const string EN1998_VerticalGroundAccelerationRatio = "VerticalGroundAccelerationRatio";
            public const string EN1998_BehaviourFactorU = "BehaviourFactorU";
            public const string EN1998_BehaviourFactorV = "BehaviourFactorV";
            public const string EN1998_BehaviourFactorW = "BehaviourFactorW";
            public const string EN1998_BehaviourFactorDisplacement = "BehaviourFactorDisplacement";

            /// <summary>
            /// GroundType is the key. The GroundTypeA to GroundTypeE options that follow carry the
            /// "GroundType" prefix in their text, unlike the spectrum type and importance class
            /// options, which are bare roman numerals.
            /// </summary>
            public const string EN1998_GroundType = "GroundType";

            public const string EN1998_GroundTypeA = "GroundTypeA";
            public const string EN1998_GroundTypeB = "GroundTypeB";
            public const string EN1998_GroundTypeC = "GroundTypeC";
            public const string EN1998_GroundTypeD = "GroundTypeD";
            public const string EN1998_GroundTypeE = "GroundTypeE";

            public const string EN1998_SpectrumType = "SpectrumType";
            /// <summary>
            /// The spectrum type options "I" and "II" are the same strings as the first two
            /// importance class options, so they can only be told apart by the key they are stored
            /// under.
            /// </summary>
            public const string EN1998_SpectrumTypeI = "I";
            public const string EN1998_SpectrumTypeII = "II";

            public const string EN1998_ImportanceClass = "ImportanceClass";
            public const string EN1998_ImportanceClassI = "I";
            public const string EN1998_ImportanceClassII = "II";
            public const string EN1998_ImportanceClassIII = "III";
            public const string EN1998_ImportanceClassIV = "IV";
            public const string EN1998_ImportanceClassCustom = "Custom";
            /// <summary>
            /// This key has the same text as ASCE_7_10_ImportanceFactor and
            /// NPR2018_ImportanceFactor, so the three constants are interchangeable as keys.
            /// </summary>
            public const string EN1998_ImportanceClassCustomImportanceFactor = "ImportanceFactor";

            public const string EN1998_LowerBoundFactor = "LowerBoundFactor";

            /// <summary>
            /// Horizontal and vertical spectrum keys differ only by their _Horizontal or _Vertical
            /// suffix, and the NPR 2018 block reuses exactly these TB, TC and TD texts.
            /// </summary>
            public const string EN1998_TBHorizontal = "TB_Horizontal";
            public const string EN1998_TCHorizontal = "TC_Horizontal";
            public const string EN1998_TDHorizontal = "TD_Horizontal";
            public const string EN1998_SHorizontal = "S_Horizontal";

            public const string EN1998_TBVertical = "TB_Vertical";
            public const string EN1998_TCVertical = "TC_Vertical";
            public const string EN1998_TDVertical = "TD_Vertical";
            public const string EN1998_SVertical = "S_Vertical";

            /// <summary>
            /// Angle, WithVerticalAction, ApplyQSC and UseCQCMethod have the same text in the
            /// INPRES-CIRSOC, NCh 433, NCSE-02 and custom blocks. Angle, ApplyQSC and UseCQCMethod
            /// also recur in the ASCE, NSR-10, SI 413, NPR and NPR 2018 blocks.
            /// </summary>
            public const string EN1998_Angle = "Angle";
            public const string EN1998_WithVerticalAction = "WithVerticalAction";
            public const string EN1998_ApplyQSC = "ApplyQSC";
            public const string EN1998_UseCQCMethod = "UseCQCMethod";

            // Belgium
            public const string EN1998_Zone = "Zone";
            /// <summary>
            /// Belgium and France both use the plain numbers "1" to "4" under the single Zone key,
            /// so a stored zone alone cannot tell the two countries apart. Romania uses "Z1" to
            /// "Z3".
            /// </summary>
            public const string EN1998_Zone_BE_1 = "1";
            public const string EN1998_Zone_BE_2 = "2";
            public const string EN1998_Zone_BE_3 = "3";
            public const string EN1998_Zone_BE_4 = "4";
            // France
            public const string EN1998_Zone_FR_1 = "1";
            public const string EN1998_Zone_FR_2 = "2";
            public const string EN1998_Zone_FR_3 = "3";
            public const string EN1998_Zone_FR_4 = "4";
            public const string EN1998_Zone_FR_5 = "5";
            // Romania
            public const string EN1998_Zone_RO_1 = "Z1";
            public const string EN1998_Zone_RO_2 = "Z2";
            public const string EN1998_Zone_RO_3 = "Z3";

            // ASCE 7-10 keys
            public const string ASCE_7_10_SiteClass = "SiteClass";
            /// <summary>
            /// Site classes are single letters, with FA and FV as separate options next to F.
            /// NSR-10 uses the same option texts and the same "SiteClass" key.
            /// </summary>
            public const string ASCE_7_10_SiteClassA = "A";
            public const string ASCE_7_10_SiteClassB = "B";
            public const string ASCE_7_10_SiteClassC = "C";
            public const string ASCE_7_10_SiteClassD = "D";
            public const string ASCE_7_10_SiteClassE = "E";
            public const string ASCE_7_10_SiteClassF = "F";
            public const string ASCE_7_10_SiteClassFFa = "FA";
            public const string ASCE_7_10_SiteClassFFv = "FV";

            /// <summary>
            /// The unsuffixed R, Omega0, Rho and Cd keys sit beside _U and _V variants, giving one
            /// set without a direction and one set each for U and V.
            /// </summary>
            public const string ASCE_7_10_SameBehaviourR = "R";
            public const string ASCE_7_10_SameBehaviourOmega0 = "Omega0";
            public const string ASCE_7_10_SameBehaviourRho = "Rho";
            public const string ASCE_7_10_SameBehaviourCd = "Cd";

            public const string ASCE_7_10_RU = "R_U";
            public const string ASCE_7_10_Omega0U = "Omega0_U";
            public const string ASCE_7_10_RhoU = "Rho_U";
            public const string ASCE_7_10_CdU = "Cd_U";

            public const string ASCE_7_10_RV = "R_V";
            public const string ASCE_7_10_Omega0V = "Omega0_V";
            public const string ASCE_7_10_RhoV = "Rho_V";
            public const string ASCE_7_10_CdV = "Cd_V";

            public const string ASCE_7_10_ImportanceFactor = "ImportanceFactor";

            public const string ASCE_7_10_ShortPeriodResponse = "ShortPeriodResponse";
            public const string ASCE_7_10_SingleSecondPeriodResponse = "SingleSecondPeriodResponse";
            public const string ASCE_7_10_LongPeriod = "LongPeriod";

            public const string ASCE_7_10_Angle = "Angle";
            public const string ASCE_7_10_ApplyQSC = "ApplyQSC";
            public const string ASCE_7_10_UseCQCMethod = "UseCQCMethod";

            // INPRES-CIRSOC 103-2005 keys
            public const string INPRES_CIRSOC_103_ConstructionCategory = "ConstructionCategory";
            /// <summary>
            /// Construction categories here are A0, A and B. NCh 433 stores roman numerals under a
            /// key with the same text, "ConstructionCategory".
            /// </summary>
            public const string INPRES_CIRSOC_103_ConstructionCategoryA0 = "A0";
            public const string INPRES_CIRSOC_103_ConstructionCategoryA = "A";
            public const string INPRES_CIRSOC_103_ConstructionCategoryB = "B";

            public const string INPRES_CIRSOC_103_GroundType = "GroundType";
            public const string INPRES_CIRSOC_103_GroundTypeI = "I";
            public const string INPRES_CIRSOC_103_GroundTypeII = "II";
            public const string INPRES_CIRSOC_103_GroundTypeIII = "III";

            public const string INPRES_CIRSOC_103_SeismicZone = "SeismicZone";
            public const string INPRES_CIRSOC_103_SeismicZone0 = "Zone0";
            public const string INPRES_CIRSOC_103_SeismicZone1 = "Zone1";
            public const string INPRES_CIRSOC_103_SeismicZone2 = "Zone2";
            public const string INPRES_CIRSOC_103_SeismicZone3 = "Zone3";
            public const string INPRES_CIRSOC_103_SeismicZone4 = "Zone4";

            public const string INPRES_CIRSOC_103_GlobalDuctility = "GlobalDuctility";

            public const string INPRES_CIRSOC_103_Angle = "Angle";
            public const string INPRES_CIRSOC_103_WithVerticalAction = "WithVerticalAction";
            public const string INPRES_CIRSOC_103_ApplyQSC = "ApplyQSC";
            public const string INPRES_CIRSOC_103_UseCQCMethod = "UseCQCMethod";

            // NSR-10 keys
            public const string NSR10_PeakAccelerationCoefficient = "PeakAccelerationCoefficient";
            public const string NSR10_PeakVelocityCoefficient = "PeakVelocityCoefficient";

            public const string NSR10_SiteClass = "SiteClass";
            public const string NSR10_SiteClassA = "A";
            public const string NSR10_SiteClassB = "B";
            public const string NSR10_SiteClassC = "C";
            public const string NSR10_SiteClassD = "D";
            public const string NSR10_SiteClassE = "E";
            public const string NSR10_SiteClassF = "F";
            public const string NSR10_SiteClassFFa = "FA";
            public const string NSR10_SiteClassFFv = "FV";

            public const string NSR10_Group = "Group";
            public const string NSR10_GroupI = "I";
            public const string NSR10_GroupII = "II";
            public const string NSR10_GroupIII = "III";
            public const string NSR10_GroupIV = "IV";

            /// <summary>
            /// As in the ASCE block, the unsuffixed, _U and _V names give three parallel sets of
            /// five coefficients. "Omega0", "Omega0_U" and "Omega0_V" match the ASCE texts exactly.
            /// </summary>
            public const string NSR10_SameEnergyDissipCapR0 = "R0";
            public const string NSR10_SameEnergyDissipCapPhiA = "PhiA";
            public const string NSR10_SameEnergyDissipCapPhiP = "PhiP";
            public const string NSR10_SameEnergyDissipCapPhiR = "PhiR";
            public const string NSR10_SameEnergyDissipCapOmega0 = "Omega0";

            public const string NSR10_R0U = "R0_U";
            public const string NSR10_PhiAU = "PhiA_U";
            public const string NSR10_PhiPU = "PhiP_U";
            public const string NSR10_PhiRU = "PhiR_U";
            public const string NSR10_Omega0U = "Omega0_U";

            public const string NSR10_R0V = "R0_V";
            public const string NSR10_PhiAV = "PhiA_V";
            public const string NSR10_PhiPV = "PhiP_V";
            public const string NSR10_PhiRV = "PhiR_V";
            public const string NSR10_Omega0V = "Omega0_V";

            public const string NSR10_Angle = "Angle";
            public const string NSR10_ApplyQSC = "ApplyQSC";
            public const string NSR10_UseCQCMethod = "UseCQCMethod";

            // NCh_433_Of_1996_Modif_2009 keys
            public const string NCh_433_ConstructionCategory = "ConstructionCategory";
            public const string NCh_433_ConstructionCategoryI = "I";
            public const string NCh_433_ConstructionCategoryII = "II";
            public const string NCh_433_ConstructionCategoryIII = "III";
            public const string NCh_433_ConstructionCategoryIV = "IV";
            
            public const string NCh_433_GroundType = "GroundType";
            public const string NCh_433_GroundTypeI = "I";
            public const string NCh_433_GroundTypeII = "II";
            public const string NCh_433_GroundTypeIII = "III";
            public const string NCh_433_GroundTypeIV = "IV";

            public const string NCh_433_SeismicZone = "SeismicZone";
            public const string NCh_433_SeismicZone1 = "Zone1";
            public const string NCh_433_SeismicZone2 = "Zone2";
            public const string NCh_433_SeismicZone3 = "Zone3";
            
            public const string NCh_433_ReductionFactor = "ReductionFactor";
            
            public const string NCh_433_Angle = "Angle";
            public const string NCh_433_WithVerticalAction = "WithVerticalAction";
            public const string NCh_433_ApplyQSC = "ApplyQSC";
            public const string NCh_433_UseCQCMethod = "UseCQCMethod";

            // NCSE-02 keys
            public const string NCSE02_Acceleration = "Acceleration";
            
            public const string NCSE02_Terrain = "Terrain";
            public const string NCSE02_TerrainI = "I";
            public const string NCSE02_TerrainII = "II";
            public const string NCSE02_TerrainIII = "III";
            public const string NCSE02_TerrainIV = "IV";
            public const string NCSE02_TerrainCustom = "Custom";
            /// <summary>
            /// The custom terrain coefficient key is the single letter "C". That is the same text
            /// as the site class C options of ASCE 7-10 and NSR-10 and SI 413 structure type C.
            /// </summary>
            public const string NCSE02_TerrainCustomCoeff = "C";
            
            public const string NCSE02_AmplificationCoeff = "AmplificationCoefficient";
            
            public const string NCSE02_ConstructionImportance = "ConstructionImportance";
            public const string NCSE02_ConstructionImportanceNormal = "Normal";
            public const string NCSE02_ConstructionImportanceSpecial = "Special";
            
            public const string NCSE02_ContributionCoefficient = "ContributionCoefficient";
            public const string NCSE02_RiskCoefficient = "RiskCoefficient";
            
            /// <summary>
            /// Unlike the ASCE and NSR-10 blocks, there is no unsuffixed ductility key, only one
            /// per direction U, V and W.
            /// </summary>
            public const string NCSE02_Ductility_U = "Ductility_U";
            public const string NCSE02_Ductility_V = "Ductility_V";
            public const string NCSE02_Ductility_W = "Ductility_W";

            public const string NCSE02_Angle = "Angle";
            public const string NCSE02_WithVerticalAction = "WithVerticalAction";
            public const string NCSE02_ApplyQSC = "ApplyQSC";
            public const string NCSE02_UseCQCMethod = "UseCQCMethod";

            // Israel SI 413 keys
            public const string SI_413_GroundAcceleration = "GroundAcceleration";

            public const string SI_413_SoilType = "SoilType";
            public const string SI_413_SoilTypeS1 = "S1";
            public const string SI_413_SoilTypeS2 = "S2";
            public const string SI_413_SoilTypeS3 = "S3";
            public const string SI_413_SoilTypeS4 = "S4";

            public const string SI_413_StructureType = "StructureType";
            public const string SI_413_StructureTypeA = "A";
            public const string SI_413_StructureTypeB = "B";
            public const string SI_413_StructureTypeC = "C";

            public const string SI_413_ReductionFactor = "ReductionFactor";
            public const string SI_413_Angle = "Angle";
            public const string SI_413_ApplyQSC = "ApplyQSC";
            public const string SI_413_UseCQCMethod = "UseCQCMethod";

            // NPR keys
            public const string NPR_GroundAcceleration = "GroundAcceleration";
            /// <summary>
            /// GroundAcceleration has the same text as SI_413_GroundAcceleration. The behaviour
            /// factor keys below equal the EN 1998 texts, such as "BehaviourFactorU".
            /// </summary>
            public const string NPR_ConsequenceClass = "ConsequenceClass";

            public const string NPR_BehaviourFactor_U = "BehaviourFactorU";
            public const string NPR_BehaviourFactor_V = "BehaviourFactorV";
            public const string NPR_BehaviourFactor_W = "BehaviourFactorW";

            public const string NPR_SoilConditions = "SoilConditions";
            public const string NPR_SoilConditionsNormal = "Normal";
            public const string NPR_SoilConditionsNormalAndConditions = "NormalAndConditions";
            public const string NPR_SoilConditionsSpecial = "Special";

            public const string NPR_Angle = "Angle";
            /// <summary>
            /// The constant is named WithCorrection but its text is "ApplyQSC", so it addresses the
            /// same entry as the ApplyQSC keys of the other standards. NPR2018_WithCorrection does
            /// the same.
            /// </summary>
            public const string NPR_WithCorrection = "ApplyQSC";
            public const string NPR_UseCQCMethod = "UseCQCMethod";
            /// <summary>
            /// NPR and NPR 2018 use "WithVerticalComponent" where the other blocks use
            /// "WithVerticalAction", so these are distinct keys.
            /// </summary>
            public const string NPR_WithVerticalComponent = "WithVerticalComponent";

            // NPR 2018 keys
            public const string NPR2018_GroundAccelerationInG = "GroundAccelerationInG";
            /// <summary>
            /// The InG suffix makes these keys distinct from EN1998_HorizontalGroundAcceleration
            /// and NPR_GroundAcceleration.
            /// </summary>
            public const string NPR2018_VerticalGroundAccelerationInG = "VerticalGroundAccelerationInG";
            public const string NPR2018_ImportanceFactor = "ImportanceFactor";

            public const string NPR2018_BehaviourFactor_U = "BehaviourFactorU";
            public const string NPR2018_BehaviourFactor_V = "BehaviourFactorV";
            public const string NPR2018_BehaviourFactor_W = "BehaviourFactorW";

            public const string NPR2018_TBHorizontal = "TB_Horizontal";
            public const string NPR2018_TCHorizontal = "TC_Horizontal";
            public const string NPR2018_TDHorizontal = "TD_Horizontal";

            public const string NPR2018_TBVertical = "TB_Vertical";
            public const string NPR2018_TCVertical = "TC_Vertical";
            public const string NPR2018_TDVertical = "TD_Vertical";

            public const string NPR2018_Angle = "Angle";
            public const string NPR2018_WithCorrection = "ApplyQSC";
            public const string NPR2018_UseCQCMethod = "UseCQCMethod";
            public const string NPR2018_WithVerticalComponent = "WithVerticalComponent";

            // Custom response spectrum keys
            public const string Custom_Angle = "Angle";
            public const string Custom_WithVerticalAction = "WithVerticalAction";
            public const string Custom_ApplyQSC = "ApplyQSC";
            public const string Custom_UseCQCMethod = "UseCQCMethod";
        }

        #region Fields
        /// <summary>
        /// Starts as Standards.NotSpecified in a new instance, and is the first member Equals and
        /// the hash look at.
        /// </summary>
        public Standards Standard;

        /// <summary>
        /// Created empty by the constructor. It must not be set to null, because Clone, Equals and
        /// the hash call into it directly.
        /// </summary>
        public KeyValues Settings;

        /// <summary>
        /// Like Settings, each spectrum is created by the constructor and must stay non-null for
        /// Clone, Equals and hashing.
        /// </summary>
        public CustomSpectrum CustomU;
        public CustomSpectrum CustomV;
        public CustomSpectrum CustomW;
        #endregion

        private void Initialize()
        {
            Standard = Standards.NotSpecified;
        }

        /// <summary>
        /// Allocates all four reference members before Initialize sets Standard, so a new instance
        /// has no null members.
        /// </summary>
        public SeismicLoadCaseParameters()
        {
            Settings = new KeyValues();

            CustomU = new CustomSpectrum();
            CustomV = new CustomSpectrum();
            CustomW = new CustomSpectrum();

            Initialize();
        }

        /// <summary>
        /// Builds a fresh instance, copies Standard by value, and replaces the four reference
        /// members with the results of their own Clone calls rather than this instance's
        /// references. The objects the constructor allocated for the clone are discarded.
        /// </summary>
        public object Clone()
        {
            SeismicLoadCaseParameters clone = new SeismicLoadCaseParameters();

            clone.Standard = this.Standard;

            // The cast is needed because ICloneable.Clone returns object. A Clone that returned
            // another type would throw InvalidCastException here.
            clone.Settings = (KeyValues)this.Settings.Clone();

            clone.CustomU = (CustomSpectrum)this.CustomU.Clone();
            clone.CustomV = (CustomSpectrum)this.CustomV.Clone();
            clone.CustomW = (CustomSpectrum)this.CustomW.Clone();

            return clone;
        }

        /// <summary>
        /// Returns false for null, then compares Standard by value and Settings and each spectrum
        /// through their own Equals, stopping at the first difference.
        /// </summary>
        public bool Equals(SeismicLoadCaseParameters other)
        {
            if (other == null) return false;
            if (this.Standard != other.Standard)
                return false;

            if (!this.Settings.Equals(other.Settings))
                return false;

            if (!this.CustomU.Equals(other.CustomU))
                return false;
            if (!this.CustomV.Equals(other.CustomV))
                return false;
            if (!this.CustomW.Equals(other.CustomW))
                return false;

            return true;
        }

        /// <summary>
        /// The is test fails for null or any unrelated type, returning false before the cast. A
        /// subclass instance passes and is compared on these five members only.
        /// </summary>
        public override bool Equals(object other)
        {
            if (!(other is SeismicLoadCaseParameters))
                return false;
            return this.Equals((SeismicLoadCaseParameters)other);
        }

        /// <summary>
        /// Folds the five members in the order Equals compares them. It starts at 149, then for
        /// each member multiplies by 65269 and adds that member's hash. After Standard the value is
        /// 9725081 plus its hash. The order is part of the result, so swapping two lines changes
        /// every hash.
        /// </summary>
        public int GetStaticHashCode()
        {
            // unchecked lets the multiply-add wrap modulo 2^32 instead of throwing
            // OverflowException under checked builds. The (uint) casts reinterpret negative member
            // hashes bit for bit.
            unchecked
            {
                uint hash = 149;
                hash = (uint)65269 * hash + (uint)ExternalTools.GetStaticHashCode(Standard);

                hash = (uint)65269 * hash + (uint)ExternalTools.GetStaticHashCode(Settings);

                hash = (uint)65269 * hash + (uint)ExternalTools.GetStaticHashCode(this.CustomU);
                hash = (uint)65269 * hash + (uint)ExternalTools.GetStaticHashCode(this.CustomV);
                hash = (uint)65269 * hash + (uint)ExternalTools.GetStaticHashCode(this.CustomW);

                // Casting back to int reinterprets the top bit as the sign, so sums above
                // Int32.MaxValue come out negative.
                return (int)hash;
            }
        }

        public override int GetHashCode()
        {
            return this.GetStaticHashCode();
        }
    }
}
