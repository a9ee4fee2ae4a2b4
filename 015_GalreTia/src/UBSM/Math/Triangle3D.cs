using System;

namespace GalreTia.UBSM.Math
{
	/// <summary>
	/// A triangle in 3D space.
	/// </summary>
	[Serializable]
	public class Triangle3D : ICloneable, IEquatable<Triangle3D>, IHasheable
	{
		#region Constructors
		
		/// <summary>
		/// Creates a new instance of a Triangle3D.
		/// </summary>
		public Triangle3D()
		{
			P1 = new Vector3();
			P2 = new Vector3();
			P3 = new Vector3();
		}
		#endregion // Constructors

		#region Object overloads

		/// <summary>
		/// Returns a cloned copy of this Triangle3D.
		/// </summary>
		public object Clone() {
			Triangle3D clone = new Triangle3D();
			// Each corner is cloned rather than assigned from this instance.
			clone.P1 = (Vector3)P1.Clone();
			clone.P2 = (Vector3)P2.Clone();
			clone.P3 = (Vector3)P3.Clone();
			return clone;
		}
		#endregion // Object overloads

		#region IEquatable<Triangle3D> Members

		/// <summary>
		/// Determines whether the specified <see
		/// cref="Triangle3D"/> is equal to the current <see
		/// cref="Triangle3D"/>.
		/// </summary>
		public bool Equals(Triangle3D other) {
			// Null never compares equal. The corners are compared in order, so the same three
			// points listed in a rotated order are unequal. P1 to P3 must be non-null; the
			// constructor sets them.
			if (other == null) { return false; }
			if (!P1.Equals(other.P1)) { return false; }
			if (!P2.Equals(other.P2)) { return false; }
			if (!P3.Equals(other.P3)) { return false; }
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
			if (!(other is Triangle3D)) { return false; }
			return Equals((Triangle3D)other);
		}
		#endregion

		#region IHasheable Members

		/// <summary>
		/// Returns a 32-bit signed hash code based on the value of each of
		/// the fields of the <see cref="Triangle3D"/>. Different instances
		/// of this class will always have the same hash code if they have
		/// the same field values.
		/// </summary>
		public int GetStaticHashCode() {
			// Seeded with 71 and folded in corner order with multiplier 65929. The uint arithmetic
			// wraps modulo 2^32 in the default unchecked context, and a checked build would throw
			// on overflow. After P1 the result is 4680959 plus the hash of P1. Changing the seed,
			// the multiplier or the order changes every stored hash.
			uint result = 71;
			result = 65929*result + (uint)ExternalTools.GetStaticHashCode(P1, Hashfunction.CRC32);
			result = 65929*result + (uint)ExternalTools.GetStaticHashCode(P2, Hashfunction.CRC32);
			result = 65929*result + (uint)ExternalTools.GetStaticHashCode(P3, Hashfunction.CRC32);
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
		/// Corner 1 of the triangle.
		/// </summary>
		public Vector3 P1;



		/// <summary>
		/// Corner 2 of the triangle.
		/// </summary>
		public Vector3 P2;



		/// <summary>
		/// Corner 3 of the triangle.
		/// </summary>
		public Vector3 P3;
		#endregion // Fields
	}
}
