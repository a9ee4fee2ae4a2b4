using System;
using System.Xml.Serialization;
using ObvaNia.Database;

namespace DiamondsLibrary.Results.Database
{
    /// <summary>
    /// Cracking result of the selected line element in a defined LoadCase
    /// at start and end nodes of the line element
    /// </summary>
    [Serializable]
    public class LineCracking : TableDataObject
    {
        #region Methods

        /// <summary>
        /// Upper strong crack
        /// </summary>
        public double StrongWkSup
        {
            // Slots 0 to 3 hold, in order, StrongWkSup, StrongWkInf, WeakWkSup and WeakWkInf. This
            // order matches the constructor arguments and the header columns.
            get { return base[0]; }
            set { base[0] = value; }
        }

        /// <summary>
        /// Lower strong crack
        /// </summary>
        public double StrongWkInf
        {
            get { return base[1]; }
            set { base[1] = value; }
        }

        /// <summary>
        /// Upper weak crack
        /// </summary>
        public double WeakWkSup
        {
            get { return base[2]; }
            set { base[2] = value; }
        }

        /// <summary>
        /// Lower weak crack
        /// </summary>
        public double WeakWkInf
        {
            get { return base[3]; }
            set { base[3] = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Standard constructor
        /// </summary>
        /// <param name="swks">StrongWkSup</param>
        /// <param name="swki">StrongWkInf</param>
        /// <param name="wwks">WeakWkSup</param>
        /// <param name="wwki">WeakWkInf</param>
        public LineCracking(double swks, double swki, double wwks, double wwki)
        {
            // The array constructor reads only the first four entries, and an array with fewer
            // throws IndexOutOfRangeException.
            _values = new[] { swks, swki, wwks, wwki };
        }


        /// <summary>
        /// Conversion constructor
        /// </summary>
        /// <param name="vals"></param>
        public LineCracking(double[] vals) : this(vals[0], vals[1], vals[2], vals[3])
        {
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public LineCracking() : this(0, 0, 0, 0)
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
            // Builds a fresh array from the four values, so the copy does not alias this instance.
            return new LineCracking(_values);
        }

        #endregion

        #region Database members

        /// <summary>
        /// Returns the table header for this data object model
        /// </summary>
        public override string TableHeader
        {
            get
            {
                string head = "\tStrongWkSup\tStrongWkInf\tWeakWkSup\tWeakWkInf";
                head += "\r\nID";
                // Writes one [mm] unit per value column. The count 4 must follow the number of
                // names in the first line.
                for (int i = 0; i < 4; i++)
                {
                    head += "\t[mm]";
                }
                return head;
            }
        }
        #endregion
    }
}
