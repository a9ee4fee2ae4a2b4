/*
 * Pairs a string key with a double value: Equals needs the same Key text and lets
 * InternalTools.CompareDouble judge the values, while the stable hash reads the value through its
 * invariant "G" text so the key does not depend on the machine's culture.
 */
using System;
using System.Globalization;

namespace GalreTia.UBSM.General
{
    /// <summary>
    /// A key/double value pair, on the pattern of KeyIntegerValue.
    /// </summary>
    [Serializable]
    public class KeyDoubleValue : ICloneable, IEquatable<KeyDoubleValue>, IHasheable
    {
        public string Key;
        public double Value;

        public object Clone()
        {
            return new KeyDoubleValue { Key = this.Key, Value = this.Value };
        }

        public bool Equals(KeyDoubleValue other)
        {
            if (other == null) { return false; }
            if (Key != other.Key) { return false; }
            return InternalTools.CompareDouble(Value, other.Value);
        }

        public override bool Equals(object other)
        {
            if (!(other is KeyDoubleValue)) { return false; }
            return Equals((KeyDoubleValue)other);
        }

        /// <summary>
        /// A null Key skips its round, as in KeyIntegerValue.
        /// </summary>
        public int GetStaticHashCode()
        {
            uint result = 89;
            if (Key != null) { result = 65111 * result + (uint)ExternalTools.GetStaticHashCode(Key, Hashfunction.CRC32); }
            // Under the invariant culture the "G" text uses '.' as decimal separator on every
            // machine, so the same value always gives the same hash input across runs.
            result = 65111 * result + (uint)ExternalTools.GetStaticHashCode(Value.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
            return (int)result;
        }

        public override int GetHashCode()
        {
            return GetStaticHashCode();
        }
    }
}
