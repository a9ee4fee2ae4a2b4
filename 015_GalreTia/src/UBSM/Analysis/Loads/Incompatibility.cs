using System;

namespace GalreTia.UBSM.Analysis.Loads
{
	/// <summary>
	/// Determines whether the appliance in question is incompatiple with an other one.
	/// </summary>
    [Serializable]
	public class Incompatibility : ICloneable, IEquatable<Incompatibility>, IHasheable
	{

        #region fields
        ///<summary>
        ///The id of the second appliance that can't run together in the same circuit as the appliance in question.
        ///</summary>
        public int ID1;
        ///<summary>
        ///The id of the second (other than firstID) appliance that can't run together in the same circuit as the appliance in question.
        ///</summary>
        public int ID2;

        #endregion
        #region Class Initialize method
        // === Initialize Instance Variables. === //
        // This method is called when a new object is constructed to initialize the instatiated
        // object instance fields with default values, or any other purposes.
        private void Initialize()
        {
            // Two instances left at these defaults compare equal.
            ID1 = int.MinValue;
            ID2 = int.MinValue;
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new incompatibility with default values,.
        /// </summary>
        public Incompatibility()
        {
            Initialize();
        }

		#endregion

		#region Methods

		#region Clone
		/// <summary>
		/// Returns a deep copy of this incompatibility instance.
		/// </summary>
		/// <returns>A deep copy of this incompatibility instance.</returns>
        public object Clone()
        {
            Incompatibility rtn = new Incompatibility();
            rtn.ID1 = ID1;
            rtn.ID2 = ID2;
            return rtn;
        } 
		#endregion
        #region Equals

        /// <summary>
        /// Check whether this incompatibility instance equals an other one.
        /// </summary>
        /// <remarks>
        /// Two instantiations of this class are considered equal when 
        /// their variables are equal.
        /// </remarks>
        /// <param name="other">An other incompatibility to compare this incompatibility to.</param>
        /// <returns><c>true</c> if both coincide, <c>false</c> if not.
        /// </returns>
        public bool Equals(Incompatibility other)
        {
            if (other == null) { return false; }
            // Comparison is by position, so the pair is not treated as unordered.
            if (ID1 != other.ID1) { return false; }
            if (ID2 != other.ID2) { return false; }
            return true;
        }

        /// <summary>
        /// Check whether this incompatibility instance equals an object.
        /// </summary>
        /// <remarks>
        /// Two instantiations of this class are considered equal when 
        /// their variables are equal.
        /// </remarks>
        /// <param name="other">An other object to compare this incompatibility to.</param>
        /// <returns><c>true</c> if both coincide, <c>false</c> if not.
        /// </returns>
        public override bool Equals(object other)
        {
            // A null or a non-Incompatibility gives false before the cast.
            if (!(other is Incompatibility)) { return false; }
            return this.Equals((Incompatibility)other);
        }

        #endregion

		#region GetStaticHashCode
		// === GetStaticHashCode === //
		/// <summary>
		/// Static function to get the hashcode of an instance of this class.
		/// </summary>
		/// <returns>The hashcode of this instance.</returns>
		public int GetStaticHashCode()
		{
			uint ret = 67;
			// The multiply-and-add runs on uint so overflow wraps instead of going negative, and
			// the ID1 step comes before the ID2 step. That order means (1,2) and (2,1) usually
			// hash differently, matching Equals, which also treats them as different.
			ret = 66107 * ret + (uint)ExternalTools.GetStaticHashCode(ID1, Hashfunction.CRC32);
			ret = 66107 * ret + (uint)ExternalTools.GetStaticHashCode(ID2, Hashfunction.CRC32);
			return (int)ret;
		}

		/// <summary>
		/// Function to get the hashcode of this instance.
		/// </summary>
		/// <returns>The hashcode of this instance.</returns>
		public override int GetHashCode()
		{
			// Equal instances get equal hash codes because both this and Equals use only ID1 and
			// ID2. Changing either field while the instance is a key in a hash-based collection
			// leaves it under the old hash.
			return GetStaticHashCode();
		}
		#endregion 

		#endregion
	}

}
