using System;
using System.Xml.Serialization;
using ObvaNia.Database;

namespace DiamondsLibrary.Results.Database
{
    /// <summary>
    /// The stress of the selected line element in a defined LoadCase, at start and end nodes of the line element
    /// </summary>
    [Serializable]
    public class LineStress : TableDataObject
    {
        #region Fields

        /// <summary>
        /// Lower Stress Strong direction
        /// </summary>
        public double StrongBottom
        {
            // The slot order StrongBottom, StrongTop, WeakBottom, WeakTop is shared by the
            // constructors and the header columns.
            get { return base[0]; }
            set { base[0] = value; }
        }
        /// <summary>
        /// Upper Stress Strong direction
        /// </summary>
        public double StrongTop
        {
            get { return base[1]; }
            set { base[1] = value; }
        }
        /// <summary>
        /// Lower Stress Weak direction
        /// </summary>
        public double WeakBottom
        {
            get { return base[2]; }
            set { base[2] = value; }
        }
        /// <summary>
        /// Upper Stress Weak direction
        /// </summary>
        public double WeakTop
        {
            get { return base[3]; }
            set { base[3] = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Standard constructor
        /// </summary>
        /// <param name="sb">Stress Bottom in Strong direction</param>
        /// <param name="st">Stress Top in Strong direction</param>
        /// <param name="wb">Stress Bottom in Weak direction</param>
        /// <param name="wt">Stress Top in Weak direction</param>
        public LineStress(double sb, double st, double wb, double wt)
        {
            // The array constructor reads the first four entries, and a shorter array throws
            // IndexOutOfRangeException.
            _values = new[] { sb, st, wb, wt };
        }

        /// <summary>
        /// Conversion constructor
        /// </summary>
        /// <param name="Vals"></param>
        public LineStress(double[] Vals) : this(Vals[0], Vals[1], Vals[2], Vals[3])
        {
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public LineStress() : this(0, 0, 0, 0)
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
            // The array constructor copies the four values into a new array, so the clone shares
            // no storage.
            return new LineStress(_values);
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
                // All four stresses are given in N/mm².
                string head = "\tStrongBottom\tStrongTop\tWeakBottom\tWeakTop\r\nID\t[N/mm²]\t[N/mm²]\t[N/mm²]\t[N/mm²]";
                return head;
            }
        }

        #endregion
    }
}
