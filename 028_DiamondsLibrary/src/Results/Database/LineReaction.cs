using System;
using System.Xml.Serialization;
using ObvaNia.Database;

namespace DiamondsLibrary.Results.Database
{
    /// <summary>
    /// The reaction of the selected line element in a defined LoadCase, at start and end nodes of the line element
    /// </summary>
    [Serializable]
    public class LineReaction : TableDataObject
    {
        #region Fields

        /// <summary>
        /// Reaction on X-axis
        /// </summary>
        public double Rx
        {
            // The slot order Rx, Ry, Rz, RMx, RMy, RMz is shared by both constructors and the
            // header columns.
            get { return base[0]; }
            set { base[0] = value; }
        }
        /// <summary>
        /// Reaction on Y-axis
        /// </summary>
        public double Ry
        {
            get { return base[1]; }
            set { base[1] = value; }
        }
        /// <summary>
        /// Reaction on Z-axis
        /// </summary>
        public double Rz
        {
            get { return base[2]; }
            set { base[2] = value; }
        }
        /// <summary>
        /// Reaction moment on X-axis
        /// </summary>
        public double RMx
        {
            get { return base[3]; }
            set { base[3] = value; }
        }
        /// <summary>
        /// Reaction moment on Y-axis
        /// </summary>
        public double RMy
        {
            get { return base[4]; }
            set { base[4] = value; }
        }
        /// <summary>
        /// Reaction moment on Z-axis
        /// </summary>
        public double RMz
        {
            get { return base[5]; }
            set { base[5] = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Standard constructor
        /// </summary>
        /// <param name="rx"> Rx </param>
        /// <param name="ry"> Ry </param>
        /// <param name="rz"> Rz </param>
        /// <param name="rmx">RMx </param>
        /// <param name="rmy">RMy </param>
        /// <param name="rmz">RMz </param>
        public LineReaction(double rx, double ry, double rz, double rmx, double rmy, double rmz)
        {
            // The array constructor needs at least six entries, and a shorter array throws
            // IndexOutOfRangeException.
            _values = new[] { rx, ry, rz, rmx, rmy, rmz };
        }

        /// <summary>
        /// Conversion constructor
        /// </summary>
        /// <param name="Reacti"></param>
        public LineReaction(double[] Reacti) : this(Reacti[0], Reacti[1], Reacti[2], Reacti[3], Reacti[4], Reacti[5])
        {
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public LineReaction() : this(0, 0, 0, 0, 0, 0)
        {
        }

        #endregion

        #region ICloneable members

        /// <summary>
        /// Returns a copy of this instance
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Goes through the array constructor, which builds a new array, so the copy does not
            // alias this instance.
            return new LineReaction(_values);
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
                // The row label is Nodes and the units are per metre, kN/m for forces and kNm/m
                // for moments. NodalReaction uses kN and kNm instead.
                string head = "\tRx\tRy\tRz\tRMx\tRMy\tRMz\r\nNodes\t[kN/m]\t[kN/m]\t[kN/m]\t[kNm/m]\t[kNm/m]\t[kNm/m]";
                return head;
            }
        }

        #endregion
    }
}
