using System;

namespace GalreTia.UBSM.Math
{
	/// <summary>
	/// A 2D bezier curve with control points.
	/// </summary>
	[Serializable]
	public class BezierCurve2D : ICloneable, IEquatable<BezierCurve2D>, IHasheable
	{
		#region Constructors
		
		/// <summary>
		/// Creates a new instance of a BezierCurve2D.
		/// </summary>
		public BezierCurve2D()
		{
			BeginPoint = new Vector2();
			BeginControlPoint = new Vector2();
			EndControlPoint = new Vector2();
			EndPoint = new Vector2();
		}
		#endregion // Constructors

		#region Object overloads

		/// <summary>
		/// Returns a cloned copy of this BezierCurve2D.
		/// </summary>
		public object Clone() {
			BezierCurve2D clone = new BezierCurve2D();
			// Every point is cloned rather than assigned from this instance.
			clone.BeginPoint = (Vector2)BeginPoint.Clone();
			clone.BeginControlPoint = (Vector2)BeginControlPoint.Clone();
			clone.EndControlPoint = (Vector2)EndControlPoint.Clone();
			clone.EndPoint = (Vector2)EndPoint.Clone();
			return clone;
		}
		#endregion // Object overloads

		#region IEquatable<BezierCurve2D> Members

		/// <summary>
		/// Determines whether the specified <see
		/// cref="BezierCurve2D"/> is equal to the current <see
		/// cref="BezierCurve2D"/>.
		/// </summary>
		public bool Equals(BezierCurve2D other) {
			if (other == null) { return false; }
			// Points are compared by field, so a curve and the same curve with its begin and end
			// sides swapped are unequal, even though a reversed cubic Bezier traces the same path.
			// All four fields must be non-null.
			if (!BeginPoint.Equals(other.BeginPoint)) { return false; }
			if (!BeginControlPoint.Equals(other.BeginControlPoint)) { return false; }
			if (!EndControlPoint.Equals(other.EndControlPoint)) { return false; }
			if (!EndPoint.Equals(other.EndPoint)) { return false; }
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
			if (!(other is BezierCurve2D)) { return false; }
			return Equals((BezierCurve2D)other);
		}
		#endregion

		#region IHasheable Members

		/// <summary>
		/// Returns a 32-bit signed hash code based on the value of each of
		/// the fields of the <see cref="BezierCurve2D"/>. Different instances
		/// of this class will always have the same hash code if they have
		/// the same field values.
		/// </summary>
		public int GetStaticHashCode() {
			// Seeded with 127 and folded in the order begin point, begin control point, end
			// control point, end point, with multiplier 65447. The uint arithmetic wraps modulo
			// 2^32. After BeginPoint the result is 8311769 plus its hash. Reordering these steps
			// changes every stored hash.
			uint result = 127;
			result = 65447*result + (uint)ExternalTools.GetStaticHashCode(BeginPoint, Hashfunction.CRC32);
			result = 65447*result + (uint)ExternalTools.GetStaticHashCode(BeginControlPoint, Hashfunction.CRC32);
			result = 65447*result + (uint)ExternalTools.GetStaticHashCode(EndControlPoint, Hashfunction.CRC32);
			result = 65447*result + (uint)ExternalTools.GetStaticHashCode(EndPoint, Hashfunction.CRC32);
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
		/// First point of the bezier curve.
		/// </summary>
		public Vector2 BeginPoint;



		/// <summary>
		/// First control point. Affects the direction of the drop at <see cref="BeginPoint"/>.
		/// </summary>
		public Vector2 BeginControlPoint;



		/// <summary>
		/// Second control point. Affects the direction of the drop at <see cref="EndPoint"/>.
		/// </summary>
		public Vector2 EndControlPoint;



		/// <summary>
		/// End point of the bezier curve.
		/// </summary>
		public Vector2 EndPoint;
		#endregion // Fields
	}
}
