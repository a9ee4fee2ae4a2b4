/*
 * Wraps the GalreTia.UBSM.Math BezierCurve2D for change notification, exposing four Vector2 point
 * wrappers that only this class can reassign, and compares curves by their wrapped data.
 */
using GalreTia.UBSM.Math;


namespace GalreTia.MVVM.UBSM.Math
{
    public class BezierCurve2D : NotifyObject<GalreTia.UBSM.Math.BezierCurve2D>, System.IEquatable<BezierCurve2D>
    {
        public bool Equals(BezierCurve2D other)
        {
            return Data.Equals(other.Data);
        }

        public Vector2 BeginPoint { get; private set; }

        public Vector2 BeginControlPoint { get; private set; }

        public Vector2 EndControlPoint { get; private set; }

        public Vector2 EndPoint { get; private set; }
    }
}
