using System;
using System.Xml.Serialization;
using ObvaNia.Database;

namespace DiamondsLibrary.Results.Database
{
    /// <summary>
    /// The reaction of the selected node for a defined LoadCase
    /// </summary>
    [Serializable]
    public class NodalReaction : TableDataObject
    {
        #region FIELDS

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
        /// <param name="rx"><see cref="NodalReaction.Rx"/></param>
        /// <param name="ry"><see cref="NodalReaction.Ry"/></param>
        /// <param name="rz"><see cref="NodalReaction.Rz"/></param>
        /// <param name="rmx"><see cref="NodalReaction.RMx"/></param>
        /// <param name="rmy"><see cref="NodalReaction.RMy"/></param>
        /// <param name="rmz"><see cref="NodalReaction.RMz"/></param>
        public NodalReaction(double rx, double ry, double rz, double rmx, double rmy, double rmz)
        {
            // The array constructor reads the first six entries, and a shorter array throws
            // IndexOutOfRangeException.
            _values = new[] { rx, ry, rz, rmx, rmy, rmz };
        }

        /// <summary>
        /// NodalReaction in vector form
        /// </summary>
        /// <param name="Reacti"></param>
        public NodalReaction(double[] Reacti) : this(Reacti[0], Reacti[1], Reacti[2], Reacti[3], Reacti[4], Reacti[5])
        {
        }
      
        /// <summary>
        /// Default Constructor
        /// </summary>
        public NodalReaction() : this(0, 0, 0, 0, 0, 0)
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
            // The array constructor copies the six values into a new array, so the clone shares no
            // storage.
            return new NodalReaction(_values);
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
                // The row label is Nodes, with forces in kN and moments in kNm. These are per
                // node, not per metre as in LineReaction.
                return "\tRx\tRy\tRz\tRMx\tRMy\tRMz\r\nNodes\t[kN]\t[kN]\t[kN]\t[kNm]\t[kNm]\t[kNm]";
            }
        }

        #endregion
    }
}
