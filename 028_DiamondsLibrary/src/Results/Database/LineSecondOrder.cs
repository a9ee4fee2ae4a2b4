using System;
using System.Xml.Serialization;
using ObvaNia.Database;

namespace DiamondsLibrary.Results.Database
{
    /// <summary>
    /// The second order results of the selected line element in a defined LoadCase
    /// </summary>
    [Serializable]
    public class LineSecondOrder : TableDataObject
    {
        #region Fields

        /// <summary>
        /// Normal force difference between 1th and 2nd order forces
        /// </summary>
        public double DeltaN
        {
            // There are three slots, in the order DeltaN, DeltaMy, DeltaMz, shared by the
            // constructors and the header.
            get { return base[0]; }
            set { base[0] = value; }
        }
        /// <summary>
        /// Strong axis moment difference between 1th and 2nd order forces
        /// </summary>
        public double DeltaMy
        {
            get { return base[1]; }
            set { base[1] = value; }
        }
        /// <summary>
        /// Weak axis moment difference between 1th and 2nd order forces
        /// </summary>
        public double DeltaMz
        {
            get { return base[2]; }
            set { base[2] = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Standard constructor
        /// </summary>
        /// <param name="dn">DeltaN</param>
        /// <param name="dmy">DeltaMy</param>
        /// <param name="dmz">DeltaMz</param>
        public LineSecondOrder(double dn, double dmy, double dmz)
        {
            // The array constructor reads exactly three entries, and a shorter array throws
            // IndexOutOfRangeException.
            _values = new[] { dn, dmy, dmz };
        }

        /// <summary>
        /// Conversion constructor
        /// </summary>
        /// <param name="Vals"></param>
        public LineSecondOrder(double[] Vals) : this(Vals[0], Vals[1], Vals[2])
        {
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public LineSecondOrder() : this(0, 0, 0)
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
            // The array constructor copies the three values into a new array, so the clone shares
            // no storage.
            return new LineSecondOrder(_values);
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
                // The normal force difference is in kN and both moment differences are in kNm.
                string head = "\tDeltaN\tDeltaMy\tDeltaMz\r\nID\t[kN]\t[kNm]\t[kNm]";
                return head;
            }
        }

        #endregion
    }
}
