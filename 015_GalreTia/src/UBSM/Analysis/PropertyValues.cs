using System;

namespace GalreTia.UBSM.Analysis
{
    /// <summary>
    /// A named number property, on the pattern of PropertyFunction: ID is for the database and
    /// left out of equality, content and hashes.
    /// </summary>
    [Serializable]
    [CheckEqualContent]
    public class PropertyValue : ICloneable, IEquatable<PropertyValue>, IEquatableContent<PropertyValue>, IEquatableContent, IHasheable
    {
        [IsForDatabase]
        [IsNotContent]
        public int ID;
        public string Key = string.Empty;
        public double Value;

        public object Clone()
        {
            return new PropertyValue { ID = this.ID, Key = this.Key, Value = this.Value };
        }

        public bool Equals(PropertyValue other)
        {
            if (other == null) return false;
            return this.Key == other.Key && InternalTools.CompareDouble(this.Value, other.Value);
        }

        public override bool Equals(object other)
        {
            if (!(other is PropertyValue)) return false;
            return this.Equals((PropertyValue)other);
        }

        public int GetStaticHashCode()
        {
            unchecked
            {
                UInt32 hashCode = 193;
                if (Key != null) hashCode = hashCode * 65269 + (uint)ExternalTools.GetStaticHashCode(Key, Hashfunction.CRC32);
                hashCode = hashCode * 65269 + (uint)ExternalTools.GetStaticHashCode(Value.ToString("G", System.Globalization.CultureInfo.InvariantCulture), Hashfunction.CRC32);
                return (int)hashCode;
            }
        }

        public override int GetHashCode() { return this.GetStaticHashCode(); }
        public int GetContentHashCode() { return this.GetStaticHashCode(); }
        public int GetCriticalContentHashCode() { return this.GetStaticHashCode(); }
        public bool HasEqualContent(PropertyValue other) { return this.Equals(other); }
        public bool HasEqualCriticalContent(PropertyValue other) { return this.Equals(other); }
        public bool HasEqualContent(object other) { return this.Equals(other); }
        public bool HasEqualCriticalContent(object other) { return this.Equals(other); }
    }

    /// <summary>
    /// A named text property, on the pattern of PropertyFunction: ID is for the database and
    /// left out of equality, content and hashes.
    /// </summary>
    [Serializable]
    [CheckEqualContent]
    public class PropertyText : ICloneable, IEquatable<PropertyText>, IEquatableContent<PropertyText>, IEquatableContent, IHasheable
    {
        [IsForDatabase]
        [IsNotContent]
        public int ID;
        public string Key = string.Empty;
        public string Value = string.Empty;

        public object Clone()
        {
            return new PropertyText { ID = this.ID, Key = this.Key, Value = this.Value };
        }

        public bool Equals(PropertyText other)
        {
            if (other == null) return false;
            return this.Key == other.Key && this.Value == other.Value;
        }

        public override bool Equals(object other)
        {
            if (!(other is PropertyText)) return false;
            return this.Equals((PropertyText)other);
        }

        public int GetStaticHashCode()
        {
            unchecked
            {
                UInt32 hashCode = 197;
                if (Key != null) hashCode = hashCode * 65269 + (uint)ExternalTools.GetStaticHashCode(Key, Hashfunction.CRC32);
                hashCode = hashCode * 65269 + (uint)ExternalTools.GetStaticHashCode(Value, Hashfunction.CRC32);
                return (int)hashCode;
            }
        }

        public override int GetHashCode() { return this.GetStaticHashCode(); }
        public int GetContentHashCode() { return this.GetStaticHashCode(); }
        public int GetCriticalContentHashCode() { return this.GetStaticHashCode(); }
        public bool HasEqualContent(PropertyText other) { return this.Equals(other); }
        public bool HasEqualCriticalContent(PropertyText other) { return this.Equals(other); }
        public bool HasEqualContent(object other) { return this.Equals(other); }
        public bool HasEqualCriticalContent(object other) { return this.Equals(other); }
    }

    /// <summary>
    /// A named yes/no property, on the pattern of PropertyFunction: ID is for the database and
    /// left out of equality, content and hashes.
    /// </summary>
    [Serializable]
    [CheckEqualContent]
    public class PropertyFlag : ICloneable, IEquatable<PropertyFlag>, IEquatableContent<PropertyFlag>, IEquatableContent, IHasheable
    {
        [IsForDatabase]
        [IsNotContent]
        public int ID;
        public string Key = string.Empty;
        public bool Value;

        public object Clone()
        {
            return new PropertyFlag { ID = this.ID, Key = this.Key, Value = this.Value };
        }

        public bool Equals(PropertyFlag other)
        {
            if (other == null) return false;
            return this.Key == other.Key && this.Value == other.Value;
        }

        public override bool Equals(object other)
        {
            if (!(other is PropertyFlag)) return false;
            return this.Equals((PropertyFlag)other);
        }

        public int GetStaticHashCode()
        {
            unchecked
            {
                UInt32 hashCode = 199;
                if (Key != null) hashCode = hashCode * 65269 + (uint)ExternalTools.GetStaticHashCode(Key, Hashfunction.CRC32);
                hashCode = hashCode * 65269 + (uint)ExternalTools.GetStaticHashCode(Value, Hashfunction.CRC32);
                return (int)hashCode;
            }
        }

        public override int GetHashCode() { return this.GetStaticHashCode(); }
        public int GetContentHashCode() { return this.GetStaticHashCode(); }
        public int GetCriticalContentHashCode() { return this.GetStaticHashCode(); }
        public bool HasEqualContent(PropertyFlag other) { return this.Equals(other); }
        public bool HasEqualCriticalContent(PropertyFlag other) { return this.Equals(other); }
        public bool HasEqualContent(object other) { return this.Equals(other); }
        public bool HasEqualCriticalContent(object other) { return this.Equals(other); }
    }
}
