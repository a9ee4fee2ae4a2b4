using System;
using System.Xml.Serialization;
using ObvaNia.Database;

namespace DiamondsLibrary.Results.Database
{
    /// <summary>
    /// The calculated reinforcements of the selected line element in a defined LoadCase, at start and end nodes of the line element
    /// </summary>
    [Serializable]
    public class LineReinforcement : TableDataObject
    {
        #region Fields

        /// <summary>
        /// Lower strong Area
        /// </summary>
        public double AySup
        {
            // The slot order is AySup, AyInf, AzSup, AzInf, Awy, Awz, and the constructor
            // parameters and header columns follow it.
            get { return base[0]; }
            set { base[0] = value; }
        }
        /// <summary>
        /// Upper strong Area
        /// </summary>
        public double AyInf
        {
            get { return base[1]; }
            set { base[1] = value; }
        }
        /// <summary>
        /// Upper weak Area
        /// </summary>
        public double AzSup
        {
            get { return base[2]; }
            set { base[2] = value; }
        }
        /// <summary>
        /// Lower weak Area
        /// </summary>
        public double AzInf
        {
            get { return base[3]; }
            set { base[3] = value; }
        }
        /// <summary>
        /// Shear Area Strong direction
        /// </summary>
        public double Awy
        {
            get { return base[4]; }
            set { base[4] = value; }
        }
        /// <summary>
        /// Shear Area Weak direction
        /// </summary>
        public double Awz
        {
            get { return base[5]; }
            set { base[5] = value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Standard constructor
        /// </summary>
        /// <param name="aysup"></param>
        /// <param name="ayinf"></param>
        /// <param name="azsup"></param>
        /// <param name="azinf"></param>
        /// <param name="awy"></param>
        /// <param name="awz"></param>
        public LineReinforcement(double aysup, double ayinf, double azsup, double azinf, double awy, double awz)
        {
            // The array constructor reads the first six entries, and a shorter array throws
            // IndexOutOfRangeException.
            _values = new[] { aysup, ayinf, azsup, azinf, awy, awz };
        }

        /// <summary>
        /// Conversion constructor
        /// </summary>
        /// <param name="Vals"></param>
        public LineReinforcement(double[] Vals) : this(Vals[0], Vals[1], Vals[2], Vals[3], Vals[4], Vals[5])
        {
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public LineReinforcement() : this(0, 0, 0, 0, 0, 0)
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
            return new LineReinforcement(_values);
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
                // Longitudinal areas are in mm², while the shear areas Awy and Awz are in mm² per
                // metre.
                string head = "\tAySup\tAyInf\tAzSup\tAzInf\tAwy\tAwz\r\nID\t[mm²]\t[mm²]\t[mm²]\t[mm²]\t[mm²/m]\t[mm²/m]";
                return head;
            }
        }

        #endregion
    }
}
