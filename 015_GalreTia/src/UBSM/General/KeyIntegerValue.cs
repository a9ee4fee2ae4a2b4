using System;

namespace GalreTia.UBSM.General
{
	/// <summary>
	/// An key/integer value pair.
	/// </summary>
	[Serializable]
	public class KeyIntegerValue : ICloneable, IEquatable<KeyIntegerValue>, IHasheable
	{
		#region Constructors
		
		/// <summary>
		/// Creates a new instance of a KeyIntegerValue.
		/// </summary>
		public KeyIntegerValue()
		{
		}
		#endregion // Constructors

		#region Object overloads

		/// <summary>
		/// Returns a cloned copy of this KeyIntegerValue.
		/// </summary>
		public object Clone() {
			KeyIntegerValue clone = new KeyIntegerValue();
			// Strings are immutable, so sharing the Key reference still gives an independent copy.
			clone.Key = Key;
			clone.Value = Value;
			return clone;
		}
		#endregion // Object overloads

		#region IEquatable<KeyIntegerValue> Members

		/// <summary>
		/// Determines whether the specified <see
		/// cref="KeyIntegerValue"/> is equal to the current <see
		/// cref="KeyIntegerValue"/>.
		/// </summary>
		public bool Equals(KeyIntegerValue other) {
			if (other == null) { return false; }
			// String inequality compares by value and is ordinal, so keys that differ only in case
			// are unequal. Two null keys are equal.
			if (Key != other.Key) { return false; }
			if (Value != other.Value) { return false; }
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
			if (!(other is KeyIntegerValue)) { return false; }
			return Equals((KeyIntegerValue)other);
		}
		#endregion

		#region IHasheable Members

		/// <summary>
		/// Returns a 32-bit signed hash code based on the value of each of
		/// the fields of the <see cref="KeyIntegerValue"/>. Different instances
		/// of this class will always have the same hash code if they have
		/// the same field values.
		/// </summary>
		public int GetStaticHashCode() {
			uint result = 79;
			// A null Key skips its round entirely, so the result is then 65111*79 + hash of Value,
			// which is 5143769 plus the hash of Value.
			if (Key != null) {
				result = 65111*result + (uint)ExternalTools.GetStaticHashCode(Key, Hashfunction.CRC32);
			}
			result = 65111*result + (uint)ExternalTools.GetStaticHashCode(Value, Hashfunction.CRC32);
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
		/// The key of the key/value pair.
		/// </summary>
		public string Key;



		/// <summary>
		/// The value of the key/value pair.
		/// </summary>
		public int Value;
		#endregion // Fields
	}
}
