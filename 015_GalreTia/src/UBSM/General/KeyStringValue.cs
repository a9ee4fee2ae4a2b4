/*
 * Pairs a string key with a string value, both compared as text; either may be null, and then
 * Equals needs the other pair's field to be null as well.
 */
using System;

namespace GalreTia.UBSM.General
{
    /// <summary>
    /// A key/string value pair, on the pattern of KeyIntegerValue.
    /// </summary>
    [Serializable]
    public class KeyStringValue : ICloneable, IEquatable<KeyStringValue>, IHasheable
    {
        public string Key;
        public string Value;

        public object Clone()
        {
            return new KeyStringValue { Key = this.Key, Value = this.Value };
        }

        public bool Equals(KeyStringValue other)
        {
            if (other == null) { return false; }
            if (Key != other.Key) { return false; }
            // The == operator on strings compares ordinally and with case, so "a" and "A" differ.
            return Value == other.Value;
        }

        public override bool Equals(object other)
        {
            if (!(other is KeyStringValue)) { return false; }
            return Equals((KeyStringValue)other);
        }

        /// <summary>
        /// A null Key skips its round, as in KeyIntegerValue.
        /// </summary>
        public int GetStaticHashCode()
        {
            uint result = 83;
            if (Key != null) { result = 65111 * result + (uint)ExternalTools.GetStaticHashCode(Key, Hashfunction.CRC32); }
            // As with Key, a null Value adds nothing: Key "k" with a null Value hashes as seed 83
            // folded once with the key of "k".
            if (Value != null) { result = 65111 * result + (uint)ExternalTools.GetStaticHashCode(Value, Hashfunction.CRC32); }
            return (int)result;
        }

        public override int GetHashCode()
        {
            return GetStaticHashCode();
        }
    }
}
