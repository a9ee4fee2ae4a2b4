/*
 * Two serializable temperature-load records, one for lines and one for surfaces, each tied to a
 * geometry reference by type and ID and holding a uniform temperature plus gradient terms. Both
 * default to a Bar reference with ID Int32.MinValue and zero temperatures. Clone copies field by
 * field, Equals matches reference fields exactly and doubles within 1e-09, and the hash folds the
 * CRC32 hash of each field into an unsigned accumulator. Doubles are hashed through their
 * invariant-culture "G" text, so the hash does not depend on the thread's culture.
 */
using System;



namespace GalreTia.UBSM.Analysis.Loads {
    /// <summary>
    /// Uniform temperature line load
    /// </summary>
    [Serializable]
    public class TemperatureLineLoad : ICloneable, IEquatable<TemperatureLineLoad>, IHasheable {

        /// <summary>
        /// ReferenceType and ReferenceID together name the geometry this load is applied to, and
        /// Equals requires both to match exactly.
        /// </summary>
        public GeometryReferenceType ReferenceType;

        public int ReferenceID;

        /// <summary>
        /// Uniform temperature
        /// </summary>
        public double Uniform;

        /// <summary>
        /// Temperature gradient in Y plane
        /// Temperature = Uniform + GradientY*(y/h) where h is local height
        /// </summary>
        public double GradientY;

        /// <summary>
        /// Temperature gradient in Z plane
        /// Temperature = Uniform + GradientZ*(z/b) where b is local width
        /// </summary>
        public double GradientZ;

        private void Initialize() {
            // A new load keeps ID Int32.MinValue and type Bar until the caller assigns a
            // reference.
            ReferenceID = Int32.MinValue;
            ReferenceType = GeometryReferenceType.Bar;
            Uniform = 0;
            GradientY = 0;
            GradientZ = 0;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public TemperatureLineLoad() {
            Initialize();
        }

        /// <summary>
        /// Deep copy of the line load
        /// </summary>
        public object Clone() {
            // Every field is a value type, so overwriting all five on a fresh default instance
            // gives a copy that shares no state with this one.
            TemperatureLineLoad clone = new TemperatureLineLoad();
            clone.ReferenceType = this.ReferenceType;
            clone.ReferenceID = this.ReferenceID;
            clone.Uniform = this.Uniform;
            clone.GradientY = this.GradientY;
            clone.GradientZ = this.GradientZ;
            return clone;
        }

        #region IEquatable<TemperatureLineLoad> Members

        public bool Equals(TemperatureLineLoad other) {
            // A null argument returns false before any field is read.
            if (other == null) { return false; }
            if (this.ReferenceType != other.ReferenceType) { return false; }
            if (this.ReferenceID != other.ReferenceID) { return false; }
            // The temperature values use CompareDouble with tolerance 1e-09, while the enum and ID
            // above are compared exactly.
            if (!InternalTools.CompareDouble(this.Uniform, other.Uniform, 1e-09)) { return false; }
            if (!InternalTools.CompareDouble(this.GradientY, other.GradientY, 1e-09)) { return false; }
            if (!InternalTools.CompareDouble(this.GradientZ, other.GradientZ, 1e-09)) { return false; }
            return true;
        }

        public override bool Equals(object other) {
            // The is test is false for null and for any other type, so those return false without
            // a cast.
            if (!(other is TemperatureLineLoad)) { return false; }
            return this.Equals((TemperatureLineLoad)other);
        }

        #endregion

        #region IHasheable Members

        public int GetStaticHashCode() {
            // The accumulator is uint, so in the default unchecked context each multiply and add
            // wraps modulo 2^32, and a negative field hash becomes a large unsigned value when
            // cast.
            uint hash = 157;
            hash = hash * 65609 + (uint)ExternalTools.GetStaticHashCode(this.ReferenceType, Hashfunction.CRC32);
            hash = hash * 65609 + (uint)ExternalTools.GetStaticHashCode(this.ReferenceID, Hashfunction.CRC32);
            // Formatting with "G" under the invariant culture gives the same text, and so the same
            // CRC32, whatever the current culture's decimal separator is.
            hash = hash * 65609 + (uint)ExternalTools.GetStaticHashCode(this.Uniform.ToString("G", System.Globalization.CultureInfo.InvariantCulture), Hashfunction.CRC32);
            hash = hash * 65609 + (uint)ExternalTools.GetStaticHashCode(this.GradientY.ToString("G", System.Globalization.CultureInfo.InvariantCulture), Hashfunction.CRC32);
            hash = hash * 65609 + (uint)ExternalTools.GetStaticHashCode(this.GradientZ.ToString("G", System.Globalization.CultureInfo.InvariantCulture), Hashfunction.CRC32);
            // The wrapped uint is reinterpreted as int, so the result may be negative.
            return (int)hash;
        }

        public override int GetHashCode() {
            // GetHashCode returns exactly the GetStaticHashCode value, so dictionaries and sets
            // use that same hash.
            return this.GetStaticHashCode();
        }

        #endregion

    }


    /// <summary>
    /// The surface counterpart of the line load: it keeps one Gradient term in place of GradientY
    /// and GradientZ.
    /// </summary>
    [Serializable]
    public class TemperatureSurfaceLoad : ICloneable, IEquatable<TemperatureSurfaceLoad>, IHasheable {

        public GeometryReferenceType ReferenceType;

        public int ReferenceID;

        /// <summary>
        /// Uniform temperature
        /// </summary>
        public double Uniform;

        /// <summary>
        /// Temperature gradient between two local axes
        /// Temperature = Uniform + Gradient*(n1/(n1+n2))
        /// </summary>
        public double Gradient;

        private void Initialize() {
            // The surface load also defaults to the Bar reference type, the same as the line load.
            ReferenceType = GeometryReferenceType.Bar;
            ReferenceID = Int32.MinValue;
            Uniform = 0;
            Gradient = 0;
        }

        public TemperatureSurfaceLoad() {
            Initialize();
        }

        public object Clone() {
            TemperatureSurfaceLoad clone = new TemperatureSurfaceLoad();
            clone.ReferenceType = this.ReferenceType;
            clone.ReferenceID = this.ReferenceID;
            clone.Uniform = this.Uniform;
            clone.Gradient = this.Gradient;
            return clone;
        }

        #region IEquatable<TemperatureSurfaceLoad> Members

        public bool Equals(TemperatureSurfaceLoad other) {
            // Comparison follows the same order and tolerance as the line load, with Gradient as
            // the only gradient term.
            if (other == null) { return false; }
            if (this.ReferenceType != other.ReferenceType) { return false; }
            if (this.ReferenceID != other.ReferenceID) { return false; }
            if (!InternalTools.CompareDouble(this.Uniform, other.Uniform, 1e-09)) { return false; }
            if (!InternalTools.CompareDouble(this.Gradient, other.Gradient, 1e-09)) { return false; }
            return true;
        }

        public override bool Equals(object other) {
            if (!(other is TemperatureSurfaceLoad)) { return false; }
            return this.Equals((TemperatureSurfaceLoad)other);
        }

        #endregion

        #region IHasheable Members

        public int GetStaticHashCode() {
            // Seed 163 and multiplier 65731 differ from the line load's 157 and 65609, and only
            // four fields are folded here.
            uint hash = 163;
            hash = hash * 65731 + (uint)ExternalTools.GetStaticHashCode(this.ReferenceType, Hashfunction.CRC32);
            hash = hash * 65731 + (uint)ExternalTools.GetStaticHashCode(this.ReferenceID, Hashfunction.CRC32);
            hash = hash * 65731 + (uint)ExternalTools.GetStaticHashCode(this.Uniform.ToString("G", System.Globalization.CultureInfo.InvariantCulture), Hashfunction.CRC32);
            hash = hash * 65731 + (uint)ExternalTools.GetStaticHashCode(this.Gradient.ToString("G", System.Globalization.CultureInfo.InvariantCulture), Hashfunction.CRC32);
            return (int)hash;
        }

        public override int GetHashCode() {
            return this.GetStaticHashCode();
        }

        #endregion
    }


}
