using GalreTia.Math.LinAlg;

namespace GalreTia.Math.Geometry
{
	/// <summary>
	/// A class representing a ray.
	/// </summary>
	public class Ray
	{
		/// <summary>
		/// Reference point.
		/// </summary>
		public GalreTia.Math.LinAlg.Vector3 ReferencePoint { get; set; }

		/// <summary>
		/// Direction of the ray.
		/// </summary>
		public Vector3 Direction { get; set; }

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="referencePoint">The reference point of the ray.</param>
		/// <param name="direction">The direction of the ray.</param>
		public Ray(Vector3 referencePoint, Vector3 direction)
		{
			// Both vectors are stored by reference; changing them afterwards changes this ray.
			ReferencePoint = referencePoint;
			Direction = direction;
		}
	}
}
