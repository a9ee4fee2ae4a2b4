/*
 * Pairs a string key with a bool value that can be copied, compared and hashed: Clone copies both
 * fields, Equals needs the same Key text and Value, and GetHashCode returns GetStaticHashCode,
 * which reads only those two fields, so equal pairs get equal keys.
 */
using System;

namespace GalreTia.UBSM.General
{
    /// <summary>
    /// A key/boolean value pair, on the pattern of KeyIntegerValue.
    /// </summary>
    [Serializable]
    public class KeyBoolValue : ICloneable, IEquatable<KeyBoolValue>, IHasheable
    {
        public string Key;
        public bool Value;

        public object Clone()
        {
            return new KeyBoolValue { Key = this.Key, Value = this.Value };
        }

        public bool Equals(KeyBoolValue other)
        {
            if (other == null) { return false; }
            if (Key != other.Key) { return false; }
            return Value == other.Value;
        }

        public override bool Equals(object other)
        {
            if (!(other is KeyBoolValue)) { return false; }
            return Equals((KeyBoolValue)other);
        }

        /// <summary>
        /// A null Key skips its round, as in KeyIntegerValue.
        /// </summary>
        public int GetStaticHashCode()
        {
            // Seed 97 sets this type apart from the other pair types' seeds; each round multiplies
            // by 65111 and adds the field's CRC32 key.
            uint result = 97;
            if (Key != null) { result = 65111 * result + (uint)ExternalTools.GetStaticHashCode(Key, Hashfunction.CRC32); }
            result = 65111 * result + (uint)ExternalTools.GetStaticHashCode(Value, Hashfunction.CRC32);
            return (int)result;
        }

        public override int GetHashCode()
        {
            return GetStaticHashCode();
        }
    }
}
