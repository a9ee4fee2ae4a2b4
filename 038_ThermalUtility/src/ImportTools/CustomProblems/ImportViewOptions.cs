/*
 * Holds the pan and zoom state that maps model coordinates to screen pixels and back. Screen Y is
 * flipped against model Y around Origen.
 */
using GalreTia.Math.LinAlg;

namespace ThermalUtility.ImportTools.CustomProblems
{
    public class ImportViewOptions
    {
        public System.Drawing.Point Origen;
        public System.Drawing.Point Translation;
        public System.Drawing.Point MouseDown;
        public Vector2 MouseDownModel;
        public System.Drawing.Point MousePosition;
        public bool Translating;
        public float Scale = 1;
        public System.Drawing.PointF llCorner;
        public System.Drawing.PointF urCorner;

        public System.Drawing.Point getScreenCoordinates(Vector2 p)
        {
            if (p != null) return (this.getScreenCoordinates(p.X, p.Y));
            return (new System.Drawing.Point(0, 0));
        }

        /// <summary>
        /// With Scale 200, Origen (50, 300) and llCorner (0, 0), the model point (1, 0.5) maps to
        /// (250, 200). The int casts truncate.
        /// </summary>
        public System.Drawing.Point getScreenCoordinates(double X, double Y)
        {
            return new System.Drawing.Point(this.Origen.X + (int)(this.Scale * (X - this.llCorner.X)), this.Origen.Y - (int)(this.Scale * (Y - this.llCorner.Y)));
        }

        /// <summary>
        /// Inverse of getScreenCoordinates, with no rounding, so it can return points between
        /// pixels.
        /// </summary>
        public Vector2 getModelCoordinates(System.Drawing.Point p)
        {
            return new Vector2((p.X - this.Origen.X) / this.Scale + this.llCorner.X, -(p.Y - this.Origen.Y) / this.Scale + this.llCorner.Y);
        }
    }
}
