using System;
using System.Xml.Serialization;
using ObvaNia.Database;

namespace DiamondsLibrary.Results.Database
{
    /// <summary>
    /// The internal forces of the selected line element in a defined LoadCase
    /// </summary>
    [Serializable]
    public class LineInternalForces : TableDataObject
    {
        #region FIELDS

        /// <summary>
        /// The internal force N: Positive if traction
        /// </summary>
        public double N
        {
            // The slot order N, Tx, My, Mz, Vy, Vz is shared by the constructor, the array
            // constructor and the header.
            get { return base[0]; }
            set { base[0] = value; }
        }
        /// <summary>
        /// The internal force Tx
        /// </summary>
        public double Tx
        {
            get { return base[1]; }
            set { base[1] = value; }
        }
        /// <summary>
        /// The internal force My
        /// </summary>
        public double My
        {
            get { return base[2]; }
            set { base[2] = value; }
        }
        /// <summary>
        /// The internal force Mz
        /// </summary>
        public double Mz
        {
            get { return base[3]; }
            set { base[3] = value; }
        }
        /// <summary>
        /// The internal force Vy
        /// </summary>
        public double Vy
        {
            get { return base[4]; }
            set { base[4] = value; }
        }
        /// <summary>
        /// The internal force Vz
        /// </summary>
        public double Vz
        {
            get { return base[5]; }
            set { base[5] = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Standard constructor
        /// </summary>
        /// <param name="n">N</param>
        /// <param name="tx">Tx</param>
        /// <param name="my">My</param>
        /// <param name="mz">Mz</param>
        /// <param name="vy">Vy</param>
        /// <param name="vz">Vz</param>
        public LineInternalForces(double n, double tx, double my, double mz, double vy, double vz)
        {
            // The array constructor needs at least six entries and reads only the first six. A
            // shorter array throws IndexOutOfRangeException.
            _values = new[] { n, tx, my, mz, vy, vz };
        }

        /// <summary>
        /// Conversion constructor
        /// </summary>
        /// <param name="vals"></param>
        public LineInternalForces(double[] vals) : this(vals[0], vals[1], vals[2], vals[3], vals[4], vals[5])
        {
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public LineInternalForces() : this(0, 0, 0, 0, 0, 0)
        {
        }

        #endregion

        #region ICloneable members

        /// <summary>
        /// Returns copy of this instance
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // The array constructor copies the six values into a new array, so the clone shares no
            // storage.
            return new LineInternalForces(_values);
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
                // Here the line break ends the first string, so the second line starts with the ID
                // label. Tx is given in kNm like the moments, and the shear forces Vy and Vz in
                // kN.
                string head = "\tN\tTx\tMy\tMz\tVy\tVz\r\n";
                head += "ID\t[kN]\t[kNm]\t[kNm]\t[kNm]\t[kN]\t[kN]";
                return head;
            }
        }

        #endregion
    }
}
