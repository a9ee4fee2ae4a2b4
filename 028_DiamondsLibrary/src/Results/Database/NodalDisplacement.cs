using System;
using System.Xml.Serialization;
using GalreTia.Math.LinAlg;
using ObvaNia.Database;

namespace DiamondsLibrary.Results.Database
{
    /// <summary>
    /// The displacement of the selected node for a defined LoadCase
    /// </summary>
    [Serializable]
    public class NodalDisplacement : TableDataObject
    {
        #region FIELDS

        /// <summary>
        /// Displacement on X-axis
        /// </summary>
        public double Dx
        {
            // The slot order is Dx, Dy, Dz, Phix, Phiy, Phiz. The Vector constructor reads node
            // index n from offsets 6n to 6n+5 in the order 3, 0, 4, 1, 5, 2. For index 2, Dx comes
            // from entry 15 and Phix from entry 13.
            get { return base[0]; }
            set { base[0] = value; }
        }
        /// <summary>
        /// Displacement on Y-axis
        /// </summary>
        public double Dy
        {
            get { return base[1]; }
            set { base[1] = value; }
        }
        /// <summary>
        /// Displacement on Z-axis
        /// </summary>
        public double Dz
        {
            get { return base[2]; }
            set { base[2] = value; }
        }
        /// <summary>
        /// Rotation on X-axis
        /// </summary>
        public double Phix
        {
            get { return base[3]; }
            set { base[3] = value; }
        }
        /// <summary>
        /// Rotation on Y-axis
        /// </summary>
        public double Phiy
        {
            get { return base[4]; }
            set { base[4] = value; }
        }
        /// <summary>
        /// Rotation on Z-axis
        /// </summary>
        public double Phiz
        {
            get { return base[5]; }
            set { base[5] = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Standard constructor
        /// </summary>
        /// <param name="dx"><see cref="NodalDisplacement.Dx"/></param>
        /// <param name="dy"><see cref="NodalDisplacement.Dy"/></param>
        /// <param name="dz"><see cref="NodalDisplacement.Dz"/></param>
        /// <param name="rx"><see cref="NodalDisplacement.Phix"/></param>
        /// <param name="ry"><see cref="NodalDisplacement.Phiy"/></param>
        /// <param name="rz"><see cref="NodalDisplacement.Phiz"/></param>
        public NodalDisplacement(double dx, double dy, double dz, double rx, double ry, double rz)
        {
            // The array constructor needs at least six entries, and a shorter array throws
            // IndexOutOfRangeException.
            _values = new[] { dx, dy, dz, rx, ry, rz };
        }

        /// <summary>
        /// NodalDisplacement in vector form
        /// </summary>
        /// <param name="Delta"></param>
        public NodalDisplacement(double[] Delta) : this(Delta[0], Delta[1], Delta[2], Delta[3], Delta[4], Delta[5])
        {
        }
        /// <summary>
        /// Conversion constructor
        /// </summary>
        /// <param name="displa"></param>
        /// <param name="index"></param>
        public NodalDisplacement(Vector displa, int index) : this(displa[6 * index + 3], displa[6 * index], displa[6 * index + 4],
                                                 displa[6 * index + 1], displa[6 * index + 5], displa[6 * index + 2])
        {
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public NodalDisplacement() : this(0, 0, 0, 0, 0, 0)
        {
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Returns a copy of this instance
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // The array constructor copies the six values into a new array, so the clone shares no
            // storage.
            return new NodalDisplacement(_values);
        }

        #endregion

        #region Database Members

        /// <summary>
        /// Returns the table header for this data object model
        /// </summary>
        public override string TableHeader
        {
            get
            {
                // Translations are in m and rotations in rad, whereas Buckling reports its
                // displacement in mm.
                return "\tDx\tDy\tDz\tPhiX\tPhiY\tPhiZ\r\nID\t[m]\t[m]\t[m]\t[rad]\t[rad]\t[rad]";
            }
        }

        #endregion
    }
}
