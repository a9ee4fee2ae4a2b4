using System;
using System.Collections.Generic;

namespace GalreTia.UBSM.General
{
	/// <summary>
	/// Represents the values in a key-value-pair.
	/// </summary>
	[Serializable]
	public class KeyValues : ICloneable, IEquatable<KeyValues>, IHasheable
	{
		#region Constructors
		
		/// <summary>
		/// Creates a new instance of a KeyValues.
		/// </summary>
		public KeyValues()
		{
			// All four lists start empty rather than null.
			DoubleValues = new List<KeyDoubleValue>();
			IntegerValues = new List<KeyIntegerValue>();
			StringValues = new List<KeyStringValue>();
			BoolValues = new List<KeyBoolValue>();
		}
		#endregion // Constructors

		#region Object overloads

		/// <summary>
		/// Returns a cloned copy of this KeyValues.
		/// </summary>
		public object Clone() {
			KeyValues clone = new KeyValues();
			// Each list goes through CloneList instead of being assigned.
			clone.DoubleValues = InternalTools.CloneList<KeyDoubleValue>(DoubleValues);
			clone.IntegerValues = InternalTools.CloneList<KeyIntegerValue>(IntegerValues);
			clone.StringValues = InternalTools.CloneList<KeyStringValue>(StringValues);
			clone.BoolValues = InternalTools.CloneList<KeyBoolValue>(BoolValues);
			return clone;
		}
		#endregion // Object overloads

		#region IEquatable<KeyValues> Members

		/// <summary>
		/// Determines whether the specified <see
		/// cref="KeyValues"/> is equal to the current <see
		/// cref="KeyValues"/>.
		/// </summary>
		public bool Equals(KeyValues other) {
			if (other == null) { return false; }
			// Each typed list is compared on its own. The same key held as a double in one
			// instance and as an integer in the other makes them unequal.
			if (!InternalTools.AreEqual(DoubleValues, other.DoubleValues, true)) { return false; }
			if (!InternalTools.AreEqual(IntegerValues, other.IntegerValues, true)) { return false; }
			if (!InternalTools.AreEqual(StringValues, other.StringValues, true)) { return false; }
			if (!InternalTools.AreEqual(BoolValues, other.BoolValues, true)) { return false; }
			return true;
		}
		#endregion

		#region Object overloads

		/// <summary>
		/// Determines whether the specified <see
		/// cref="Object"/> is equal to the current <see
		/// cref="Object"/>.
		/// </summary>
		public override bool Equals(object other) {
			if (!(other is KeyValues)) { return false; }
			return Equals((KeyValues)other);
		}
		#endregion

		#region IHasheable Members

		/// <summary>
		/// Returns a 32-bit signed hash code based on the value of each of
		/// the fields of the <see cref="KeyValues"/>. Different instances
		/// of this class will always have the same hash code if they have
		/// the same field values.
		/// </summary>
		public int GetStaticHashCode() {
			// Each list becomes its own sub-hash, seeded with 47 and using multiplier 66359. Each
			// sub-hash is then folded into the result with multiplier 65447, in the fixed order
			// double, integer, string, bool. A null list and an empty list both give 47.
			// Reordering entries within a list changes the hash, and so does moving an entry to
			// another list. For an empty DoubleValues the first fold is 89*65447 + 47 = 5824830.
			uint result = 89;
			uint tmpDoubleValuesHashCode = 47;
			if (DoubleValues != null) {
				for (int i = 0; i < DoubleValues.Count; i++) {
					tmpDoubleValuesHashCode = 66359*tmpDoubleValuesHashCode + (uint)ExternalTools.GetStaticHashCode(DoubleValues[i], Hashfunction.CRC32);
				}
			}
			result = 65447*result + tmpDoubleValuesHashCode;
			uint tmpIntegerValuesHashCode = 47;
			if (IntegerValues != null) {
				for (int i = 0; i < IntegerValues.Count; i++) {
					tmpIntegerValuesHashCode = 66359*tmpIntegerValuesHashCode + (uint)ExternalTools.GetStaticHashCode(IntegerValues[i], Hashfunction.CRC32);
				}
			}
			result = 65447*result + tmpIntegerValuesHashCode;
			uint tmpStringValuesHashCode = 47;
			if (StringValues != null) {
				for (int i = 0; i < StringValues.Count; i++) {
					tmpStringValuesHashCode = 66359*tmpStringValuesHashCode + (uint)ExternalTools.GetStaticHashCode(StringValues[i], Hashfunction.CRC32);
				}
			}
			result = 65447*result + tmpStringValuesHashCode;
			uint tmpBoolValuesHashCode = 47;
			if (BoolValues != null) {
				for (int i = 0; i < BoolValues.Count; i++) {
					tmpBoolValuesHashCode = 66359*tmpBoolValuesHashCode + (uint)ExternalTools.GetStaticHashCode(BoolValues[i], Hashfunction.CRC32);
				}
			}
			result = 65447*result + tmpBoolValuesHashCode;
			return (int)result;
		}
		#endregion

		#region Object overloads

		/// <summary>
		/// Returns a 32-bit signed hash code of the object. Different
		/// instances of this class will always have the same hash code if
		/// they have the same field values. The returned hash code is the
		/// same as the value of the return value of
		/// <see cref="GetStaticHashCode()"/>.
		/// </summary>
		public override int GetHashCode() {
			return GetStaticHashCode();
		}
		#endregion

		#region Fields

		/// <summary>
		/// All double values in the key-value-pair.
		/// </summary>
		public List<KeyDoubleValue> DoubleValues;



		/// <summary>
		/// All interger values in the key-value-pair.
		/// </summary>
		public List<KeyIntegerValue> IntegerValues;



		/// <summary>
		/// All string values in the key-value-pair.
		/// </summary>
		public List<KeyStringValue> StringValues;



		/// <summary>
		/// All boolean values in the key-value-pair.
		/// </summary>
		public List<KeyBoolValue> BoolValues;
		#endregion // Fields
	}
}
