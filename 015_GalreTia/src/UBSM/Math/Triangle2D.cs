using System;

namespace GalreTia.UBSM.Math
{
	/// <summary>
	/// A triangle in 2D space.
	/// </summary>
	[Serializable]
	public class Triangle2D : ICloneable, IEquatable<Triangle2D>, IHasheable
	{
		#region Constructors
		
		/// <summary>
		/// Creates a new instance of a Triangle2D.
		/// </summary>
		public Triangle2D()
		{
			P1 = new Vector2();
			P2 = new Vector2();
			P3 = new Vector2();
		}
		#endregion // Constructors

		#region Object overloads

		/// <summary>
		/// Returns a cloned copy of this Triangle2D.
		/// </summary>
		public object Clone() {
			Triangle2D clone = new Triangle2D();
			// Each corner is cloned rather than assigned from this instance.
			clone.P1 = (Vector2)P1.Clone();
			clone.P2 = (Vector2)P2.Clone();
			clone.P3 = (Vector2)P3.Clone();
			return clone;
		}
		#endregion // Object overloads

		#region IEquatable<Triangle2D> Members

		/// <summary>
		/// Determines whether the specified <see
		/// cref="Triangle2D"/> is equal to the current <see
		/// cref="Triangle2D"/>.
		/// </summary>
		public bool Equals(Triangle2D other) {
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
			if (!(other is Triangle2D)) { return false; }
			return Equals((Triangle2D)other);
		}
		#endregion

		#region IHasheable Members

		/// <summary>
		/// Returns a 32-bit signed hash code based on the value of each of
		/// the fields of the <see cref="Triangle2D"/>. Different instances
		/// of this class will always have the same hash code if they have
		/// the same field values.
		/// </summary>
		public int GetStaticHashCode() {
			// Seeded with 149 and folded in corner order with multiplier 65731. The uint
			// arithmetic wraps modulo 2^32 in the default unchecked context, and a checked build
			// would throw on overflow. After P1 the result is 9793919 plus the hash of P1.
			// Changing the seed, the multiplier or the order changes every stored hash.
			uint result = 149;
			result = 65731*result + (uint)ExternalTools.GetStaticHashCode(P1, Hashfunction.CRC32);
			result = 65731*result + (uint)ExternalTools.GetStaticHashCode(P2, Hashfunction.CRC32);
			result = 65731*result + (uint)ExternalTools.GetStaticHashCode(P3, Hashfunction.CRC32);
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
		public Vector2 P1;



		/// <summary>
		/// Corner 2 of the triangle.
		/// </summary>
		public Vector2 P2;



		/// <summary>
		/// Corner 3 of the triangle.
		/// </summary>
		public Vector2 P3;
		#endregion // Fields
	}
}
