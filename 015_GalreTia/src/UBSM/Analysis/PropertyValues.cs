/*
 * Keyed property records (number, text, flag) share one generic base whose equality and hashes
 * depend only on Key and Value. Subclasses change the behaviour through HashSeed, HasEqualValue
 * and HashedValue; every content and critical-content check forwards to Equals, and every hash
 * method forwards to GetStaticHashCode.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace GalreTia.UBSM.Analysis
{
    /// <summary>
    /// Body shared by PropertyValue, PropertyText and PropertyFlag, on the pattern of
    /// PropertyFunction: a keyed value whose ID is for the database and left out of equality,
    /// content and hashes.
    /// </summary>
    [Serializable]
    public abstract class PropertyItem<TSelf, TValue> : ICloneable, IEquatable<TSelf>, IEquatableContent<TSelf>, IEquatableContent, IHasheable
        where TSelf : PropertyItem<TSelf, TValue>
    {
        /// <summary>
        /// Two records from different rows with the same key and value compare equal and hash
        /// alike.
        /// </summary>
        [IsForDatabase]
        [IsNotContent]
        public int ID;
        public string Key = string.Empty;
        public TValue Value;

        protected abstract uint HashSeed { get; }
        protected virtual bool HasEqualValue(TValue other) { return EqualityComparer<TValue>.Default.Equals(this.Value, other); }
        protected virtual object HashedValue { get { return this.Value; } }

        /// <summary>
        /// A shallow copy; the values here are double, string or bool.
        /// </summary>
        public object Clone() { return this.MemberwiseClone(); }

        public bool Equals(TSelf other)
        {
            if (other == null) return false;
            return this.Key == other.Key && this.HasEqualValue(other.Value);
        }

        public override bool Equals(object other)
        {
            // Any object that is not a TSelf compares unequal.
            if (!(other is TSelf)) return false;
            return this.Equals((TSelf)other);
        }

        public int GetStaticHashCode()
        {
            unchecked
            {
                // The seed differs per subclass, so a text and a flag with the same key start from
                // different hashes; CRC32 hashes of Key and the value are then folded in by
                // multiply-add.
                UInt32 hashCode = HashSeed;
                if (Key != null) hashCode = hashCode * 65269 + (uint)ExternalTools.GetStaticHashCode(Key, Hashfunction.CRC32);
                hashCode = hashCode * 65269 + (uint)ExternalTools.GetStaticHashCode(HashedValue, Hashfunction.CRC32);
                return (int)hashCode;
            }
        }

        public override int GetHashCode() { return this.GetStaticHashCode(); }
        public int GetContentHashCode() { return this.GetStaticHashCode(); }
        public int GetCriticalContentHashCode() { return this.GetStaticHashCode(); }
        public bool HasEqualContent(TSelf other) { return this.Equals(other); }
        public bool HasEqualCriticalContent(TSelf other) { return this.Equals(other); }
        public bool HasEqualContent(object other) { return this.Equals(other); }
        public bool HasEqualCriticalContent(object other) { return this.Equals(other); }
    }

    /// <summary>
    /// A named number; values within 1e-9 are equal.
    /// </summary>
    [Serializable]
    [CheckEqualContent]
    public class PropertyValue : PropertyItem<PropertyValue, double>
    {
        protected override uint HashSeed { get { return 193; } }
        /// <summary>
        /// The comparison uses InternalTools.CompareDouble instead of exact equality.
        /// </summary>
        protected override bool HasEqualValue(double other) { return InternalTools.CompareDouble(this.Value, other); }
        /// <summary>
        /// Formatted with the invariant culture, so the hash does not depend on the current decimal
        /// separator.
        /// </summary>
        protected override object HashedValue { get { return this.Value.ToString("G", CultureInfo.InvariantCulture); } }
    }

    /// <summary>
    /// A named text.
    /// </summary>
    [Serializable]
    [CheckEqualContent]
    public class PropertyText : PropertyItem<PropertyText, string>
    {
        /// <summary>
        /// Value starts empty rather than null.
        /// </summary>
        public PropertyText() { this.Value = string.Empty; }
        protected override uint HashSeed { get { return 197; } }
    }

    /// <summary>
    /// A named yes/no flag.
    /// </summary>
    [Serializable]
    [CheckEqualContent]
    public class PropertyFlag : PropertyItem<PropertyFlag, bool>
    {
        protected override uint HashSeed { get { return 199; } }
    }
}
