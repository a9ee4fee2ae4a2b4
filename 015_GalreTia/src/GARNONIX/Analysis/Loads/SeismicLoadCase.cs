namespace GalreTia.UBSM.Analysis.Loads {
    using System;
    using GalreTia.UBSM.Analysis.Loads;
    using GalreTia.UBSM.General;

    /// <summary>
    /// A class that defines a seismic load case.
    /// </summary>
    [Serializable]
    public class SeismicLoadCase : ICloneable, IEquatable<SeismicLoadCase>, IHasheable {
        /// <summary>
        /// Not set by Initialize or the constructor, so a new instance starts at 0. Clone, Equals
        /// and the hash all include it.
        /// </summary>
        public Int32 ID;
        private void Initialize() {
            // Only Disabled needs a default here, because the constructor creates Name and
            // Settings before calling this.
            this.Disabled = false;
        }

        /// <summary>
        /// Creates a new instance of a <see cref="SeismicLoadCase"/>.
        /// </summary>
        public SeismicLoadCase() {
            this.Name = new AliasedString();
            this.Settings = new SeismicLoadCaseParameters();
            this.Initialize();
        }

        /// <summary>
        /// Gets a value that indicates wether the loadcase is disabled.
        /// </summary>
        public Boolean Disabled;
        /// <summary>
        /// Gets the name of the load case.
        /// </summary>
        public AliasedString Name;

        /// <summary>
        /// Gets the settings for the seismic load case.
        /// </summary>
        public SeismicLoadCaseParameters Settings;

        /// <summary>
        /// Gets a copy of the seismic load case.
        /// </summary>
        /// <returns>A copy of the seismic load case.</returns>
        public Object Clone() {
            // Starts from a fresh instance and overwrites each field. A null Name or Settings
            // throws here and in Equals.
            SeismicLoadCase clone = new SeismicLoadCase();
            clone.ID = this.ID;
            clone.Disabled = this.Disabled;
            clone.Name = (AliasedString)this.Name.Clone();
            clone.Settings = (SeismicLoadCaseParameters)this.Settings.Clone();
            return clone;
        }
        /// <summary>
        /// Returns a value indicating whether the provided <see cref="SeismicLoadCase"/> has the same value as the current one.
        /// </summary>
        /// <param name="other">A <see cref="SeismicLoadCase"/>.</param>
        /// <returns>A value indicating wether the provided object has the same value as the current one.</returns>
        public Boolean Equals(SeismicLoadCase other) {
            if (other == null) { return false; }
            if (this.ID != other.ID) { return false; }
            if (this.Disabled != other.Disabled) { return false; }
            if (!this.Name.Equals(other.Name)) { return false; }
            if (!this.Settings.Equals(other.Settings)) { return false; }
            return true;
        }
        /// <summary>
        /// Returns a value indicating whether the specified object has the same value as the current one.
        /// </summary>
        /// <param name="other">A <see cref="System.Object"/>.</param>
        /// <returns>A value indicating whether an object is of the type <sse cref="SeismicLoadCase"/> and has the same value as the current one.</returns>
        override public Boolean Equals(Object other) {
            if (!(other is SeismicLoadCase)) { return false; }
            return Equals((SeismicLoadCase)other);
        }

        public Int32 GetStaticHashCode() {
            // Seed 151 and multiplier 65447, wrapping inside unchecked. The field order is part of
            // the result and must stay fixed for hashes to match across runs.
            UInt32 hash = 151;
            unchecked {
                hash = hash * 65447 + (UInt32)ExternalTools.GetStaticHashCode(this.ID, Hashfunction.CRC32);
                hash = hash * 65447 + (UInt32)ExternalTools.GetStaticHashCode(this.Disabled, Hashfunction.CRC32);
                hash = hash * 65447 + (UInt32)ExternalTools.GetStaticHashCode(this.Name, Hashfunction.CRC32);
                hash = hash * 65447 + (UInt32)ExternalTools.GetStaticHashCode(this.Settings, Hashfunction.CRC32);
            }
            return unchecked((Int32)hash);
        }

        /// <summary>
        /// Built from mutable public fields, so don't change an instance while it is a key in a
        /// dictionary or set.
        /// </summary>
        public override Int32 GetHashCode() {
            return this.GetStaticHashCode();
        }
    }
}
