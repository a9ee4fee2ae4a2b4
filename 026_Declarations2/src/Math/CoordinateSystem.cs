using System;
using GalreTia.Math.LinAlg;

namespace Declarations2.Math
{
    /// <summary>
    /// A class that defines a coordinate system. To do so, it uses three
    /// Vector3 class instances as x,y and z-axis.
    /// In addition, a fourth Vector3 instance defines the origin of the
    /// new coordinate system in world coordinates.
    /// </summary>
    [Serializable]
    public class CoordinateSystem : ICloneable
    {
        public Vector3 AxisX;
        public Vector3 AxisY;
        public Vector3 AxisZ;
        public Vector3 Origin;

        /// <summary>
        /// Axes are stored as given. A non-negative rounddecimals rounds each axis component, while
        /// -1 leaves them unrounded. Origin is never rounded.
        /// </summary>
        public CoordinateSystem(Vector3 o, Vector3 x, Vector3 y, Vector3 z, int rounddecimals = -1)
        {
            AxisX = x;
            AxisY = y;
            AxisZ = z;
            if (rounddecimals >= 0)
            {
                for (int i = 0; i < 3; i++)
                {
                    AxisX[i] = System.Math.Round(AxisX[i], rounddecimals);
                    AxisY[i] = System.Math.Round(AxisY[i], rounddecimals);
                    AxisZ[i] = System.Math.Round(AxisZ[i], rounddecimals);
                }
            }
            Origin = o;
        }

        /// <summary>
        /// Standard Constructor, will produce a system that
        /// does not change vector coordinates.
        /// </summary>
        public CoordinateSystem() : this(new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 1, 0), new Vector3(0, 0, 1), -1)
        { }

        /// <summary>
        /// Returns the transform matrix that will, when multiplied with a given vector, provide a transform to the new coordinate system.
        /// </summary>
        public DenseMatrix TransformMatrix
        {
            get
            {
                // Column j holds axis j, so multiplying by (a, b, c) gives a*AxisX + b*AxisY +
                // c*AxisZ. Origin plays no part in this matrix.
                DenseMatrix m = new DenseMatrix(3);
                for (int i = 0; i < 3; i++)
                {
                    m[i, 0] = AxisX[i];
                    m[i, 1] = AxisY[i];
                    m[i, 2] = AxisZ[i];
                }
                return m;
            }
        }

        public object Clone()
        {
            // rounddecimals is not passed, so the copy keeps the current component values without
            // rounding them again.
            return new CoordinateSystem((Vector3)this.Origin.Clone(),(Vector3)this.AxisX.Clone(),(Vector3)this.AxisY.Clone(),(Vector3)this.AxisZ.Clone());
        }
    }
}
