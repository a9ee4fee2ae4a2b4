/*
 * Holds an acceleration applied at supports as a magnitude and a direction vector. The nested
 * KeyVal class lists function type names and the keys used with each of them. Clone, Equals and
 * GetStaticHashCode all cover Acceleration then Direction, and GetHashCode forwards to
 * GetStaticHashCode.
 */
using System;
using System.Globalization;
using GalreTia.UBSM.Math;
using GalreTia.UBSM.General;

namespace GalreTia.UBSM.Analysis.Loads
{
    [Serializable]
    public class SupportAccelerationParameters : ICloneable, IEquatable<SupportAccelerationParameters>, IHasheable
    {
        public static class KeyVal
        {
            /// <summary>
            /// "Start" and "End" repeat for sine, pulse and linear, and "Amplitude1" and
            /// "Amplitude2" for pulse and linear. A key's meaning therefore depends on the function
            /// type it is stored with.
            /// </summary>
            public const string FunctionTypeNone = "None";

            public const string FunctionTypeSine = "Sine";
            public const string SineAmplitude = "Amplitude";
            public const string SinePeriods = "Periods";
            public const string SinePhaseShift = "PhaseShift";
            public const string SineStart = "Start";
            public const string SineEnd = "End";

            public const string FunctionTypeIntPulse = "IntPulse";
            public const string IntPulseAmplitude1 = "Amplitude1";
            public const string IntPulseAmplitude2 = "Amplitude2";
            public const string IntPulseStep = "Step";
            public const string IntPulseStart = "Start";
            public const string IntPulseEnd = "End";

            public const string FunctionTypeLinear = "Linear";
            public const string LinearAmplitude1 = "Amplitude1";
            public const string LinearAmplitude2 = "Amplitude2";
            public const string LinearStart = "Start";
            public const string LinearEnd = "End";

            public const string FunctionTypeGeneral = "General";

            public const string GeneralUseCubicSplines = "UseCubicSplines";
            public const string GeneralTime = "Time";
            public const string GeneralAmplitude = "Amplitude";
        }

        #region Fields
        public double Acceleration;

        /// <summary>
        /// Created by the constructor and must stay non-null, because Clone, Equals and the hash
        /// call into it directly.
        /// </summary>
        public Vector3 Direction;
        #endregion

        #region Methods
        private void Initialize()
        {
            this.Acceleration = 0;
        }

        public SupportAccelerationParameters()
        {
            this.Direction = new Vector3();

            this.Initialize();
        }

        public object Clone()
        {
            SupportAccelerationParameters clone = new SupportAccelerationParameters();
            clone.Acceleration = this.Acceleration;

            // The cast is needed because Clone returns object, and the clone receives the vector
            // from Direction.Clone rather than this instance's reference.
            clone.Direction = (Vector3)this.Direction.Clone();

            return clone;
        }

        public bool Equals(SupportAccelerationParameters other)
        {
            if (other == null) return false;

            // Compared through InternalTools.CompareDouble rather than ==, so equality follows
            // that helper's rule for doubles.
            if (!InternalTools.CompareDouble(this.Acceleration, other.Acceleration))
                return false;

            if (!this.Direction.Equals(other.Direction))
                return false;

            return true;
        }

        public override bool Equals(object other)
        {
            if (!(other is SupportAccelerationParameters))
                return false;
            return this.Equals((SupportAccelerationParameters)other);
        }

        public int GetStaticHashCode()
        {
            unchecked
            {
                uint hash = 113;
                // Hashes the text of the acceleration in "G" format with the invariant culture, so
                // the hash is the same on machines with different number formats. For example,
                // 9.81 always becomes "9.81", never "9,81".
                hash = (uint)65609 * hash +
                       (uint)ExternalTools.GetStaticHashCode(this.Acceleration.ToString("G", CultureInfo.InvariantCulture));

                hash = (uint)65609 * hash + (uint)ExternalTools.GetStaticHashCode(this.Direction);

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
