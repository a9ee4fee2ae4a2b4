using System;
using System.Data.SqlTypes;
using System.Collections.Generic;
using System.Xml.Serialization;
using GalreTia.UBSM.General;

namespace GalreTia.UBSM.Analysis.Loads
{
    /// <summary>
    /// Represents a <see cref="CombinationCoefficient">coefficient</see> for a <see cref="Combination">combination</see>.
    /// </summary>
    [Serializable]
    public class CombinationCoefficient : ICloneable, IEquatable<CombinationCoefficient>, IHasheable
    {
        /// <summary>
        /// The ID of the <see cref="SubLoadCase">load case</see>.
        /// </summary>
        [XmlAttribute]
        public int LoadCaseID;

        /// <summary>
        /// The list of values of the coefficients.
        /// </summary>
        [XmlArrayItem(ElementName = "Item")]
        public List<double> Value;

        /// <summary>
        /// Initializes a new instance of the <see cref="CombinationCoefficient"/> class.
        /// </summary>
        public CombinationCoefficient()
        {
            // Value starts as an empty list; LoadCaseID starts at 0.
            Value = new List<double>();
        }

        #region ICloneable Members

        /// <summary>
        /// Creates a .NET clone of the current object instance.
        /// </summary>
        /// <remarks>This method performs a deep copy of the object, 
        /// similar to invoking <see cref="IModel.CloneBlob"/>.</remarks>
        /// <returns>A new, separate instance of the object, where all properties have the same values.</returns>
        public object Clone()
        {
            var clone = new CombinationCoefficient();
            // LoadCaseID is an int and is copied by value.
            clone.LoadCaseID = this.LoadCaseID;
            // The list of doubles is cloned, so editing the clone's values leaves this coefficient
            // unchanged.
            clone.Value = InternalTools.CloneList<double>(this.Value);
            return clone;
        }

        #endregion

        #region IEquatable<CombinationCoefficient> Members

        /// <summary>
        /// Determines whether the current object instance is equal to the object parameter.
        /// </summary>
        /// <param name="other">An object to compare with this instance.</param>
        /// <returns>True if all the properties of both objects are equal.</returns>
        public bool Equals(CombinationCoefficient other)
        {
            // A null argument is never equal; LoadCaseID is compared before the value list.
            if (other == null) { return false; }
            if (this.LoadCaseID != other.LoadCaseID) { return false; }
            // The value list is compared as a whole, so the number of values counts as well as the
            // values themselves.
            if (!InternalTools.AreEqual(this.Value, other.Value, true)) { return false; }
            return true;
        }

        /// <summary>
        /// Determines whether the current object instance is equal to the object parameter.
        /// </summary>
        /// <param name="other">An object to compare with this instance.</param>
        /// <returns>True if all the properties of both objects are equal and the other object is of the same type as this one.</returns>
        public override bool Equals(object other)
        {
            // The is test rejects null and every other type.
            if (!(other is CombinationCoefficient)) { return false; }
            return Equals((CombinationCoefficient)other);
        }

        /// <summary>
        /// Calculates the <see cref="IHasheable.GetStaticHashCode">blob+ hash code</see> for this instance.
        /// </summary>
        /// <returns>The blob hash code.</returns>
        public int GetStaticHashCode()
        {
            // The seed is 191 and the multiplier 65447; LoadCaseID is folded first, then the
            // values.
            uint hash = 191;
            hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(LoadCaseID, Hashfunction.CRC32);
            // The value hash stays 47 for a null or empty list.
            uint Value_hash = 47;
            if (Value != null)
            {
                for (int i = 0; i < Value.Count; i++)
                {
                    // Each double is hashed through ExternalTools in list order, so swapping two
                    // values changes the result.
                    Value_hash = 66359 * Value_hash + (uint)ExternalTools.GetStaticHashCode(Value[i], Hashfunction.CRC32);
                };
            };
            hash = 65447 * hash + Value_hash;
            // The cast keeps all 32 wrapped bits, so the result may be negative.
            return unchecked((int)hash);
        }

        /// <summary>
        /// Calculates the <see cref="IHasheable.GetStaticHashCode">blob+ hash code</see> for this instance.
        /// </summary>
        /// <returns>The blob hash code.</returns>
        public override int GetHashCode()
        {
            return GetStaticHashCode();
        }

        #endregion
    }
}
