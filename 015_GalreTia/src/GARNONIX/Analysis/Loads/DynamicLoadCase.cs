namespace GalreTia.UBSM.Analysis.Loads {
    using System;
    using System.Collections.Generic;
    using GalreTia.UBSM.General;

    /// <summary>
    /// A class that defines a dynamic load case.
    /// </summary>
    [Serializable]
    public class DynamicLoadCase : ICloneable, IEquatable<DynamicLoadCase>, IHasheable {
        public Int32 ID;
        /// <summary>
        /// Sets only the scalar defaults. The constructor creates the reference members before
        /// calling this, so a new instance never holds a null Name, DomainInformation or list. ID
        /// is not set here and starts at 0.
        /// </summary>
        private void Initialize() {
            this.Disabled = false;
            this.AllSubLoadCasesTogether = false;
            // Enum casts accept any Int32, so this unset marker need not match a named
            // LoadCaseType member. Equals and the hash treat it like any other value.
            this.LoadCaseType = (LoadCaseType)Int32.MinValue;
            this.LoadCaseTypeDescription = String.Empty;
        }

        /// <summary>
        /// Creates a new instance of a dynamic load case.
        /// </summary>
        public DynamicLoadCase() {
            this.Name = new AliasedString();
            this.DomainInformation = new DynamicDomain();
            this.Parameters = new List<LoadCaseParameters>();
            this.SubLoadCases = new List<DynamicSubLoadCase>();
            this.Initialize();
        }

        /// <summary>
        /// Gets a value that indicates wether the loadcase is disabled.
        /// </summary>
        public Boolean Disabled;
        /// <summary>
        /// Gets a value that indicates wether all the subloadcases need to be combined together in one time function.
        /// </summary>
        public Boolean AllSubLoadCasesTogether;
        /// <summary>
        /// Gets the name of the load case.
        /// </summary>
        public AliasedString Name;

        /// <summary>
        /// Gets the information about the dynamic domain (time domain as well as load & response domain).
        /// </summary>
        public DynamicDomain DomainInformation;

        /// <summary>
        /// Gets the load case type (may be empty in most cases, except if the national annex specifies this)
        /// </summary>
        public LoadCaseType LoadCaseType;
        /// <summary>
        /// Gets the loadcasetype description/subtype (such as describing the load case is quasi-permanent or not and why)
        /// </summary>
        public String LoadCaseTypeDescription;

        /// <summary>
        /// Gets the parameters that fit this loadcase.
        /// </summary>
        public List<LoadCaseParameters> Parameters;

        /// <summary>
        /// Gets the subloadcases that belong to this load case.
        /// </summary>
        public List<DynamicSubLoadCase> SubLoadCases;

        /// <summary>
        /// Gets a copy of the dynamic load case.
        /// </summary>
        /// <returns>A copy of the dynamic load case.</returns>
        public Object Clone() {
            // Starts from a fresh instance and then overwrites every field. A field added to the
            // class must also be copied here, compared in Equals and folded into
            // GetStaticHashCode. A null Name or DomainInformation throws here.
            DynamicLoadCase clone = new DynamicLoadCase();
            clone.ID = this.ID;
            clone.Disabled = this.Disabled;
            clone.AllSubLoadCasesTogether = this.AllSubLoadCasesTogether;
            clone.Name = (AliasedString)this.Name.Clone();
            clone.DomainInformation = (DynamicDomain)this.DomainInformation.Clone();
            clone.LoadCaseType = this.LoadCaseType;
            // Strings are immutable, so sharing the reference is enough.
            clone.LoadCaseTypeDescription = this.LoadCaseTypeDescription;
            clone.Parameters = InternalTools.CloneList<LoadCaseParameters>(this.Parameters);
            clone.SubLoadCases = InternalTools.CloneList<DynamicSubLoadCase>(this.SubLoadCases);
            return clone;
        }
        /// <summary>
        /// Returns a value indicating whether the provided <see cref="DynamicLoadCase"/> has the same value as the current one.
        /// </summary>
        /// <param name="other">A <see cref="DynamicLoadCase"/>.</param>
        /// <returns>A value indicating wether the provided object has the same value as the current one.</returns>
        public Boolean Equals(DynamicLoadCase other) {
            if (other == null) { return false; }
            if (this.ID != other.ID) { return false; }
            if (this.Disabled != other.Disabled) { return false; }
            if (this.AllSubLoadCasesTogether != other.AllSubLoadCasesTogether) { return false; }
            if (!this.Name.Equals(other.Name)) { return false; }
            if (!this.DomainInformation.Equals(other.DomainInformation)) { return false; }
            if (this.LoadCaseType != other.LoadCaseType) { return false; }
            if (this.LoadCaseTypeDescription != other.LoadCaseTypeDescription) { return false; }
            if (!InternalTools.AreEqual(this.Parameters, other.Parameters, true)) { return false; }
            if (!InternalTools.AreEqual(this.SubLoadCases, other.SubLoadCases, true)) { return false; }
            return true;
        }
        /// <summary>
        /// Returns a value indicating whether the specified object has the same value as the current one.
        /// </summary>
        /// <param name="other">A <see cref="System.Object"/>.</param>
        /// <returns>A value indicating whether an object is of the type <sse cref="DynamicLoadCase"/> and has the same value as the current one.</returns>
        override public Boolean Equals(Object other) {
            if (!(other is DynamicLoadCase)) { return false; }
            return Equals((DynamicLoadCase)other);
        }

        public Int32 GetStaticHashCode() {
            // Each field is folded in as hash * 66107 + fieldHash, wrapping modulo 2^32 inside
            // unchecked. The field order is part of the result and must stay fixed for hashes to
            // match across runs.
            UInt32 hash = 137;
            unchecked {
                hash = hash * 66107 + (UInt32)ExternalTools.GetStaticHashCode(this.ID, Hashfunction.CRC32);
                hash = hash * 66107 + (UInt32)ExternalTools.GetStaticHashCode(this.Disabled, Hashfunction.CRC32);
                hash = hash * 66107 + (UInt32)ExternalTools.GetStaticHashCode(this.AllSubLoadCasesTogether, Hashfunction.CRC32);
                hash = hash * 66107 + (UInt32)ExternalTools.GetStaticHashCode(this.Name, Hashfunction.CRC32);
                hash = hash * 66107 + (UInt32)ExternalTools.GetStaticHashCode(this.DomainInformation, Hashfunction.CRC32);
                hash = hash * 66107 + (UInt32)ExternalTools.GetStaticHashCode(this.LoadCaseType, Hashfunction.CRC32);
                // A null description is skipped rather than hashed, so it leaves the running value
                // unchanged.
                if (this.LoadCaseTypeDescription != null) hash = hash * 66107 + (UInt32)ExternalTools.GetStaticHashCode(this.LoadCaseTypeDescription, Hashfunction.CRC32);
                // Lists get their own fold with seed 47 and multiplier 66359. Element order
                // changes the hash, and a null list and an empty list both contribute 47. With two
                // items the list hash is (47 * 66359 + h0) * 66359 + h1.
                UInt32 Parameters_hash = 47; if (this.Parameters != null) for (Int32 i = 0; i < this.Parameters.Count; i++) { Parameters_hash = Parameters_hash * 66359 + (UInt32)ExternalTools.GetStaticHashCode(this.Parameters[i], Hashfunction.CRC32); }
                hash = hash * 66107 + Parameters_hash;
                UInt32 SubLoadCases_hash = 47; if (this.SubLoadCases != null) for (Int32 i = 0; i < this.SubLoadCases.Count; i++) { SubLoadCases_hash = SubLoadCases_hash * 66359 + (UInt32)ExternalTools.GetStaticHashCode(this.SubLoadCases[i], Hashfunction.CRC32); }
                hash = hash * 66107 + SubLoadCases_hash;
            }
            // Reinterprets the bits, so a UInt32 above Int32.MaxValue comes out negative:
            // 0x80000000 gives Int32.MinValue.
            return unchecked((Int32)hash);
        }

        /// <summary>
        /// Built from mutable public fields, so the hash changes whenever one of them does. Don't
        /// change an instance while it is a key in a dictionary or set.
        /// </summary>
        public override Int32 GetHashCode() {
            return this.GetStaticHashCode();
        }
    }
}
