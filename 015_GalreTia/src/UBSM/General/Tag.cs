using System;

namespace GalreTia.UBSM.General
{
	/// <summary>
	/// A simple tag element with an AliasedString.
	/// </summary>
	[Serializable]
	[CheckEqualContent()]
	public class Tag : ICloneable, IEquatable<Tag>, IEquatableContent<Tag>, IEquatableContent, IHasheable
	{
		#region Constructors
		
		/// <summary>
		/// Creates a new instance of a Tag.
		/// </summary>
		public Tag()
		{
			Name = new AliasedString();
		}
		#endregion // Constructors

		#region Object overloads

		/// <summary>
		/// Returns a cloned copy of this Tag.
		/// </summary>
		public object Clone() {
			Tag clone = new Tag();
			// ID is a Guid value, so the clone keeps the same ID and compares equal to this Tag.
			clone.ID = ID;
			clone.Name = (AliasedString)Name.Clone();
			return clone;
		}
		#endregion // Object overloads

		#region IEquatable<Tag> Members

		/// <summary>
		/// Determines whether the specified <see
		/// cref="Tag"/> is equal to the current <see
		/// cref="Tag"/>.
		/// </summary>
		public bool Equals(Tag other) {
			if (other == null) { return false; }
			// Equals includes ID, so two Tags with the same Name but different IDs are unequal.
			// HasEqualContent ignores ID and can still report such Tags as equal.
			if (ID != other.ID) { return false; }
			if (!Name.Equals(other.Name)) { return false; }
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
			if (!(other is Tag)) { return false; }
			return Equals((Tag)other);
		}
		#endregion

		#region IHasheable Members

		/// <summary>
		/// Returns a 32-bit signed hash code based on the value of each of
		/// the fields of the <see cref="Tag"/>. Different instances
		/// of this class will always have the same hash code if they have
		/// the same field values.
		/// </summary>
		public int GetStaticHashCode() {
			uint result = 173;
			// Seeded with 173 and using multiplier 65111. ID is folded in first, then Name.
			result = 65111*result + (uint)ExternalTools.GetStaticHashCode(ID, Hashfunction.CRC32);
			result = 65111*result + (uint)ExternalTools.GetStaticHashCode(Name, Hashfunction.CRC32);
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

		#region IEquatableContent<Tag> Members



		#region IEquatableContent Members

		/// <summary>
		/// Returns a 32-bit signed hash code of those values that goes to
		/// make up the content of that this <see cref="Tag"/>.
		/// The returned hash code is the same as the value of the current
		/// <see cref="GetStaticHashCode()"/> minus those values that does
		/// not go to make up the content.
		/// </summary>
		public int GetContentHashCode() {
			// ID carries IsNotContent and is left out, so Tags that differ only in ID share a
			// content hash. Name contributes its content hash rather than its static hash.
			uint result = 173;
			result = 65111*result + (uint)Name.GetContentHashCode();
			return (int)result;
		}



		/// <summary>
		/// Returns a 32-bit signed hash code of those values that goes to
		/// make up the critical content of this <see
		/// cref="Tag"/>. The returned hash code is the same as
		/// the value of the return value of <see
		/// cref="GetStaticHashCode()"/> minus those values that are not
		/// considered critical.
		/// </summary>
		public int GetCriticalContentHashCode() {
			// Both fields are excluded from critical content, because ID is not content and Name
			// is not critical. So every Tag returns 173 here.
			uint result = 173;
			return (int)result;
		}



		/// <summary>
		/// Determines whether the specified <see cref="Object"/> has the same content as
		/// this instance of <see cref="Tag"/>. If the specified
		/// <see cref="Object"/>'s runtime Type is of a different Type
		/// that <see cref="Tag"/>
		/// or a subclass of <see cref="Tag"/>,
		/// the default <see cref="Object.Equals(object)"/>
		/// will be called to determine equality between the object and
		/// this instance. Otherwise only the content will be taken
		/// into account when determining equality.
		/// </summary>
		/// <param name="other">
		/// The value to compare with the current instance.
		/// </param>
		public bool HasEqualContent(object other) {
			if (other == null) { return false; }
			// The exact-type check sends subclass instances to Equals(object), which compares ID
			// as well.
			if (other.GetType() == typeof(Tag)) { return HasEqualContent((Tag)other); }
			return Equals(other);
		}



		/// <summary>
		/// Determines whether the specified <see cref="Object"/> has the same
		/// critical content as this instance of <see cref="Tag"/>. If the specified
		/// <see cref="Object"/>'s runtime Type is of a different Type
		/// that <see cref="Tag"/>
		/// or a subclass of <see cref="Tag"/>,
		/// the default <see cref="Object.Equals(object)"/>
		/// will be called to determine equality between the object and
		/// this instance. Otherwise only the critical content will
		/// be taken into account when determining equality.
		/// </summary>
		/// <param name="other">
		/// The value to compare with the current instance.
		/// </param>
		public bool HasEqualCriticalContent(object other) {
			if (other == null) { return false; }
			if (other.GetType() == typeof(Tag)) { return HasEqualCriticalContent((Tag)other); }
			return Equals(other);
		}
		#endregion // IEquatableContent Members

		#region IEquatableContent<Tag> Members

		/// <summary>
		/// Determines whether the specified <see
		/// cref="Object"/> has the same content as this <see
		/// cref="Tag"/>.
		/// </summary>
		public bool HasEqualContent(Tag other) {
			if (other == null) { return false; }
			// Name must be non-null; it is the only field compared as content.
			if (!Name.HasEqualContent(other.Name)) { return false; }
			return true;
		}



		/// <summary>
		/// Determines whether the specified <see
		/// cref="Object"/> has the same critical content as this <see
		/// cref="Tag"/>.
		/// </summary>
		public bool HasEqualCriticalContent(Tag other) {
			// With no critical fields, any non-null Tag has equal critical content, which matches
			// the constant critical hash.
			if (other == null) { return false; }
			return true;
		}
		#endregion // IEquatableContent<Tag> Members
		#endregion

		#region Fields

		/// <summary>
		/// A unique ID that identifies the Tag.
		/// </summary>
		[IsNotContent()]
		public Guid ID;



		/// <summary>
		/// A name of the Tag. This name can be shown in the user
		/// interface of an application.
		/// </summary>
		[IsNotCriticalContent()]
		public AliasedString Name;
		#endregion // Fields
	}
}
