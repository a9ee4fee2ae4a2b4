using System;

namespace GalreTia.UBSM.General
{
	/// <summary>
	/// Maps one ID with another.
	/// </summary>
	[Serializable]
	public class GuidMapItem : ICloneable, IEquatable<GuidMapItem>, IHasheable
	{
		#region Constructors
		
		/// <summary>
		/// Creates a new instance of a GuidMapItem.
		/// </summary>
		public GuidMapItem()
		{
		}
		#endregion // Constructors

		#region Object overloads

		/// <summary>
		/// Returns a cloned copy of this GuidMapItem.
		/// </summary>
		public object Clone() {
			GuidMapItem clone = new GuidMapItem();
			// Guid is a value type, so assignment copies both IDs.
			clone.BaseID = BaseID;
			clone.ReplacedWith = ReplacedWith;
			return clone;
		}
		#endregion // Object overloads

		#region IEquatable<GuidMapItem> Members

		/// <summary>
		/// Determines whether the specified <see
		/// cref="GuidMapItem"/> is equal to the current <see
		/// cref="GuidMapItem"/>.
		/// </summary>
		public bool Equals(GuidMapItem other) {
			if (other == null) { return false; }
			// Direction matters: a map from one ID to another is unequal to the reverse map. The
			// two also hash differently, because BaseID is folded in first.
			if (BaseID != other.BaseID) { return false; }
			if (ReplacedWith != other.ReplacedWith) { return false; }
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
			if (!(other is GuidMapItem)) { return false; }
			return Equals((GuidMapItem)other);
		}
		#endregion

		#region IHasheable Members

		/// <summary>
		/// Returns a 32-bit signed hash code based on the value of each of
		/// the fields of the <see cref="GuidMapItem"/>. Different instances
		/// of this class will always have the same hash code if they have
		/// the same field values.
		/// </summary>
		public int GetStaticHashCode() {
			uint result = 109;
			// Seeded with 109 and using multiplier 65269, wrapping modulo 2^32. After BaseID the
			// result is 7114321 plus the hash of BaseID.
			result = 65269*result + (uint)ExternalTools.GetStaticHashCode(BaseID, Hashfunction.CRC32);
			result = 65269*result + (uint)ExternalTools.GetStaticHashCode(ReplacedWith, Hashfunction.CRC32);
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
		/// The ID that should be replaced.
		/// </summary>
		public Guid BaseID;



		/// <summary>
		/// The ID that we should replace it with.
		/// </summary>
		public Guid ReplacedWith;
		#endregion // Fields
	}
}
