using System;
using System.Data.SqlTypes;
using System.Collections.Generic;
using System.Xml.Serialization;
using GalreTia.UBSM.General;

namespace GalreTia.UBSM.Analysis.Loads
{
    /// <summary>
    /// Represents a <see cref="Combination">combination</see>.
    /// </summary>
    [Serializable]
    public class Combination : ICloneable, IEquatable<Combination>, IHasheable
    {
        /// <summary>
        /// The ID of this combination.
        /// </summary>
        [XmlAttribute]
        public int ID;

        /// <summary>
        /// The <see cref="AliasedString"/> representing the name of this combination.
        /// </summary>
        public AliasedString Name;

        /// <summary>
        /// The list of <see cref="CombinationCoefficient">coefficients</see> for this combination.
        /// </summary>
        public List<CombinationCoefficient> Coefficients;

        /// <summary>
        /// Initializes a new instance of the <see cref="Combination"/> class.
        /// </summary>
        public Combination()
        {
            // Name and Coefficients start non-null; ID starts at 0.
            Name = new AliasedString();
            Coefficients = new List<CombinationCoefficient>();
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
            var clone = new Combination();
            // ID is an int and is copied by value.
            clone.ID = this.ID;
            clone.Name = (AliasedString)this.Name.Clone();
            // The coefficients are cloned so the clone never shares CombinationCoefficient objects
            // with this combination.
            clone.Coefficients = InternalTools.CloneList<CombinationCoefficient>(this.Coefficients);
            return clone;
        }

        #endregion

        #region IEquatable<Combination> Members

        /// <summary>
        /// Determines whether the current object instance is equal to the object parameter.
        /// </summary>
        /// <param name="other">An object to compare with this instance.</param>
        /// <returns>True if all the properties of both objects are equal.</returns>
        public bool Equals(Combination other)
        {
            // A null argument is never equal; ID is compared first because it is the cheapest
            // check.
            if (other == null) { return false; }
            if (this.ID != other.ID) { return false; }
            if (!this.Name.Equals(other.Name)) { return false; }
            if (!InternalTools.AreEqual(this.Coefficients, other.Coefficients, true)) { return false; }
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
            if (!(other is Combination)) { return false; }
            return Equals((Combination)other);
        }

        /// <summary>
        /// Calculates the <see cref="IHasheable.GetStaticHashCode">blob+ hash code</see> for this instance.
        /// </summary>
        /// <returns>The blob hash code.</returns>
        public int GetStaticHashCode()
        {
            // The seed is 181 and the multiplier 65269; the fold order is ID, Name, coefficients.
            uint hash = 181;
            // ID goes through ExternalTools like the other fields rather than being added raw, so
            // an ID of 0 still contributes its hashed value.
            hash = 65269 * hash + (uint)ExternalTools.GetStaticHashCode(ID, Hashfunction.CRC32);
            hash = 65269 * hash + (uint)ExternalTools.GetStaticHashCode(Name, Hashfunction.CRC32);
            // The coefficient hash stays 47 for a null or empty list, so a combination without
            // coefficients still hashes.
            uint Coefficients_hash = 47;
            if (Coefficients != null)
            {
                for (int i = 0; i < Coefficients.Count; i++)
                {
                    // Coefficients are folded in list order, so reordering them changes the hash.
                    Coefficients_hash = 66359 * Coefficients_hash + (uint)ExternalTools.GetStaticHashCode(Coefficients[i], Hashfunction.CRC32);
                };
            };
            hash = 65269 * hash + Coefficients_hash;
            // The cast keeps all 32 wrapped bits of the uint result.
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
