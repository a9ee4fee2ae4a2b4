using System;
using System.Xml.Serialization;
using ObvaNia.Database;

namespace DiamondsLibrary.Results.Database
{
    /// <summary>
    /// The buckling results of the selected node for a defined LoadCase
    /// </summary>
    [Serializable]
    public class Buckling : TableDataObject
    {
        #region Methods

        /// <summary>
        /// Linear buckling displacement
        /// </summary>
        public double U 
        {
            // This is slot 0 of the stored values. Slots 0 to 3 follow the constructor argument
            // order and the column order of TableHeader.
            get { return base[0]; }
            set { base[0] = value; }
        }

        /// <summary>
        /// Non-linear buckling displacement
        /// </summary>
        public double Phi
        {
            get { return base[1]; }
            set { base[1] = value; }
        }

        /// <summary>
        /// Buckling shearing reaction
        /// </summary>
        public double V
        {
            get { return base[2]; }
            set { base[2] = value; }
        }

        /// <summary>
        /// Buckling moment reaction
        /// </summary>
        public double M
        {
            get { return base[3]; }
            set { base[3] = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Standard constructor
        /// </summary>
        /// <param name="u"> Linear buckling displacement </param>
        /// <param name="phi"> Non-linear buckling displacement </param>
        /// <param name="v"> Buckling shearing reaction </param>
        /// <param name="m"> Buckling moment reaction</param>
        public Buckling(double u, double phi, double v, double m)
        {
            // The array constructor reads exactly the first four entries. A shorter array throws
            // IndexOutOfRangeException, and extra entries are ignored.
            _values = new[] { u, phi, v, m };
        }

        /// <summary>
        /// Conversion constructor
        /// </summary>
        /// <param name="vals"></param>
        public Buckling(double[] vals) : this(vals[0], vals[1], vals[2], vals[3])
        {
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public Buckling() : this(0, 0, 0, 0)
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
            // The array constructor copies the four values into a new array, so the clone does not
            // share storage with this instance.
            return new Buckling(_values);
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
                // The first line holds the column names after a leading tab for the ID column. The
                // second line holds the units, with U given in mm.
                string head = "\tU\tPhi\tV\tM";
                head += "\r\nID\t[mm]\t[rad]\t[kN]\t[kNm]";
                return head;
            }
        }

        #endregion
    }
}
