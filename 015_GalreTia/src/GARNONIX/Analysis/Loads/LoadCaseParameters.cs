namespace GalreTia.UBSM.Analysis.Loads {
    using System;
    using GalreTia.UBSM.General;

    /// <summary>
    /// A class that defines the load case parameters.
    /// </summary>
    [Serializable]
    public class LoadCaseParameters : ICloneable, IEquatable<LoadCaseParameters>, IHasheable {
        /// <summary>
        /// Only the standard needs a default here, because the constructor creates Values before
        /// calling this.
        /// </summary>
        private void Initialize() {
            this.Standard = Standards.NotSpecified;
        }

        /// <summary>
        /// Creates a new instance of the load case parameters.
        /// </summary>
        public LoadCaseParameters() {
            this.Values = new KeyValues();
            this.Initialize();
        }

        /// <summary>
        /// Structure of the load case standard fields.
        /// </summary>
        public static class KeyVal {
            /// <summary>
            /// These texts, not the constant names, are what end up in Values. Changing one breaks
            /// matching against stored parameters and changes their hashes.
            /// </summary>
            public const String LiveLoadA = "A";
            public const String LiveLoadB = "B";
            public const String LiveLoadC = "C";
            /// <summary>
            /// The parentheses and decimal point are part of the key, so lookups must use the exact
            /// text.
            /// </summary>
            public const String LiveLoadC_06 = "C(0.6)";
            public const String LiveLoadC_04 = "C(0.4)";
            public const String LiveLoadD = "D";
            public const String LiveLoadE = "E";
            public const String LiveLoadF = "F";
            public const String LiveLoadG = "G";
            public const String LiveLoadH = "H";
            public const String LiveLoadE2a = "E2a";
            public const String LiveLoadE2b = "E2b";
            public const String LiveLoadE2c = "E2c";
            /// <summary>
            /// The bounds, the brackets and the unit are all part of the key text and must match
            /// character for character.
            /// </summary>
            public const String SnowUpTo1000m = "<=1000m";
            public const String SnowAbove1000m = ">1000m";
            public const String SnowFrom3kN_m2 = "[3kN/m2)";
            public const String SnowFrom2kN_m2To3kN_m2 = "[2kN/m2;3kN/m2)";
            public const String SnowFrom1kN_m2To2kN_m2 = "[1kN/m2;2kN/m2)";
            public const String DefinedWeightOfEquipment = "DefinedWeightOfEquipment";
            public const String Liquids = "Liquids";
            public const String ConstructionLoads = "ConstructionLoads";
            public const String VariableLoadsExtendedTime = "VariableLoadsExtendedTime";
            public const String VariableLoadsShortTime = "VariableLoadsShortTime";
            public const String Gases = "Gases";
            public const String Crane = "Crane";
            public const String GammaULSUnfavourable = "GammaULSUnfavourable";
            public const String GammaULSFavourable = "GammaULSFavourable";
            public const String GammaSLSUnfavourable = "GammaSLSUnfavourable";
            public const String GammaSLSFavourable = "GammaSLSFavourable";
            public const String Psi0 = "Psi0";
            public const String Psi1 = "Psi1";
            public const String Psi2 = "Psi2";
            public const String Ksi = "Ksi";
            public const String Phi = "Phi";
            public const String StartTime = "StartTime";
            public const String CrackingCombinationID = "CrackingCombinationID";
            public const String Kmod = "Kmod";
            public const String LoadType = "LoadType";
            public const String LoadSubType = "LoadSubType";
            public const String nl = "nl";
            public const String fr = "fr";
            public const String es = "es";
            public const String de = "de";
            public const String pl = "pl";
            public const String ConsequenceClass = "ConsequenceClass";
            public const String ServiceClass = "ServiceClass";
            public const String DesignLifetime = "DesignLifetime";
            /// <summary>
            /// The NEN_8700 prefix appears only in the constant name, and the stored text carries
            /// no prefix.
            /// </summary>
            public const String NEN_8700_BuildBefore2003 = "BuildBefore2003";
            public const String NEN_8700_BuildingType = "BuildingType";
            public const String NEN_8700_BuildingTypeRemodeling = "Remodeling";
            public const String NEN_8700_BuildingTypeDissaproval = "Dissaproval";
            public const String NBN_EN40_Class = "Class";
            /// <summary>
            /// Same text as LiveLoadA, just as ClassB matches LiveLoadB, so the two cannot be told
            /// apart by value alone. The key they are stored under has to make the difference.
            /// </summary>
            public const String NBN_EN40_ClassA = "A";
            public const String NBN_EN40_ClassB = "B";
        }

        /// <summary>
        /// Gets the link to the document that describes the code standard to which the actions are based, together with the proposed country where this will be applied, as to direct the user to a country where he has no use for them.
        /// </summary>
        public Standards Standard;
        /// <summary>
        /// Gets a collection of key/value pairs for storing custom values.
        /// </summary>
        public KeyValues Values;

        /// <summary>
        /// Gets a copy of the load case parameters.
        /// </summary>
        /// <returns>A copy of the load case parameters.</returns>
        public Object Clone() {
            // Starts from a fresh instance and overwrites both fields. A new field must be added
            // here, in Equals and in the hash.
            LoadCaseParameters clone = new LoadCaseParameters();
            clone.Standard = this.Standard;
            // A null Values throws here, and Equals dereferences it as well.
            clone.Values = (KeyValues)this.Values.Clone();
            return clone;
        }
        /// <summary>
        /// Returns a value indicating whether the provided <see cref="LoadCaseParameters"/> has the same value as the current one.
        /// </summary>
        /// <param name="other">A <see cref="LoadCaseParameters"/>.</param>
        /// <returns>A value indicating wether the provided object has the same value as the current one.</returns>
        public Boolean Equals(LoadCaseParameters other) {
            if (other == null) { return false; }
            if (Standard != other.Standard) { return false; }
            if (!Values.Equals(other.Values)) { return false; }
            return true;
        }
        /// <summary>
        /// Returns a value indicating whether the specified object has the same value as the current one.
        /// </summary>
        /// <param name="other">A <see cref="System.Object"/>.</param>
        /// <returns>A value indicating whether an object is of the type <sse cref="LoadCaseParameters"/> and has the same value as the current one.</returns>
        override public Boolean Equals(Object other) {
            if (!(other is LoadCaseParameters)) { return false; }
            return Equals((LoadCaseParameters)other);
        }

        public Int32 GetStaticHashCode() {
            // Seed 61 and multiplier 65929, with Standard folded in before Values. Keep this order
            // for hashes to stay the same across runs.
            UInt32 hash = 61;
            unchecked {
                hash = hash * 65929 + (UInt32)ExternalTools.GetStaticHashCode(this.Standard, Hashfunction.CRC32);
                hash = hash * 65929 + (UInt32)ExternalTools.GetStaticHashCode(this.Values, Hashfunction.CRC32);
            }
            return unchecked((Int32)hash);
        }

        /// <summary>
        /// The hash follows the mutable fields, so don't change an instance while it is a key in a
        /// dictionary or set.
        /// </summary>
        public override Int32 GetHashCode() {
            return this.GetStaticHashCode();
        }
    }
}
