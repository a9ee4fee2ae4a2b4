using System;
using System.Xml.Serialization;
using ObvaNia.Database;

namespace DiamondsLibrary.Results.Database
{
    /// <summary>
    /// The verification of the selected line element in a defined LoadCase
    /// </summary>
    [Serializable]
    public class LineVerification : TableDataObject
    {
        #region Fields

        /// <summary>
        /// Resistance verification result
        /// </summary>
        public double Resistance
        {
            // There are two slots, Resistance in slot 0 and Stability in slot 1, in the same order
            // as the header.
            get { return base[0]; }
            set { base[0] = value; }
        }
        /// <summary>
        /// Stability verification result
        /// </summary>
        public double Stability
        {
            get { return base[1]; }
            set { base[1] = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Standard constructor
        /// </summary>
        /// <param name="res">Resistance</param>
        /// <param name="stab">Stability</param>
        public LineVerification(double res, double stab)
        {
            // The array constructor reads the first two entries and ignores the rest.
            _values = new[] { res, stab };
        }

        /// <summary>
        /// Conversion constructor
        /// </summary>
        /// <param name="Vals"></param>
        public LineVerification(double[] Vals) : this(Vals[0], Vals[1])
        {
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public LineVerification() : this(0, 0)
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
            // Copies both values into a new array through the array constructor.
            return new LineVerification(_values);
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
                // Both results are labelled as percentages.
                return "\tResistance\tStability\r\nID\t[%]\t[%]";
            }
        }

        #endregion
    }
}
