using System;
using System.Xml.Serialization;
using ObvaNia.Database;

namespace DiamondsLibrary.Results.Database
{
    /// <summary>
    /// The modal mass informations of the calculated mode
    /// </summary>
    [Serializable]
    public class ModalInfo : TableDataObject
    {
        #region FIELDS

        /// <summary>
        /// The frequency
        /// </summary>
        public double Frequency
        {
            // There are nine slots: frequency, mass, stiffness, damping, critical damping and
            // damping ratio, then the virtual masses X, Y and Z in slots 6 to 8.
            get { return base[0]; }
            set { base[0] = value; }
        }
        /// <summary>
        /// Effective modal mass
        /// </summary>
        public double Mass
        {
            get { return base[1]; }
            set { base[1] = value; }
        }
        /// <summary>
        /// Effective modal stiffness
        /// </summary>
        public double Stiffness
        {
            get { return base[2]; }
            set { base[2] = value; }
        }
        /// <summary>
        /// Effective modal damping
        /// </summary>
        public double Damping
        {
            get { return base[3]; }
            set { base[3] = value; }
        }
        /// <summary>
        /// Critical damping
        /// </summary>
        public double CriticalDamping
        {
            get { return base[4]; }
            set { base[4] = value; }
        }
        /// <summary>
        /// Damping ratio
        /// </summary>
        public double DampingRatio
        {
            get { return base[5]; }
            set { base[5] = value; }
        }
        /// <summary>
        /// Virtual mass X (not reponse modified
        /// </summary>
        public double VirtualMassX
        {
            get { return base[6]; }
            set { base[6] = value; }
        }
        /// <summary>
        /// Virtual mass Y (not response modified
        /// </summary>
        public double VirtualMassY
        {
            get { return base[7]; }
            set { base[7] = value; }
        }
        /// <summary>
        /// Virtual mass Z (not response modified
        /// </summary>
        public double VirtualMassZ
        {
            get { return base[8]; }
            set { base[8] = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Standard Constructor
        /// </summary>
        /// <param name="fr">The frequency</param>
        /// <param name="m">Modal Mass</param>
        /// <param name="k">Modal stiffness</param>
        /// <param name="d">Modal damping</param>
        /// <param name="cd">Critical damping</param>
        /// <param name="dr">Damping ratio</param>
        /// <param name="vm_x">Virtual mass x (not response modified)</param>
        /// <param name="vm_y">Virtual mass y (not response modified)</param>
        /// <param name="vm_z">Virtual mass z (not response modified)</param>
        public ModalInfo(double fr, double m, double k, double d, double cd, double dr, double vm_x = 0, double vm_y = 0, double vm_z = 0)
        {
            // The virtual masses default to 0 here. Both array constructors still read all nine
            // entries, so their arrays must hold at least nine values or IndexOutOfRangeException
            // is thrown. The float array constructor widens each value to double.
            _values = new[] { fr, m, k, d, cd, dr, vm_x, vm_y, vm_z };
        }

        /// <summary>
        /// Conversion Constructor
        /// </summary>
        /// <param name="Vals"></param>
        public ModalInfo(float[] Vals) : this((double) Vals[0], (double) Vals[1], (double) Vals[2],
                                              (double) Vals[3], (double) Vals[4], (double) Vals[5], (double) Vals[6], (double) Vals[7], (double) Vals[8])
        {
        }

        /// <summary>
        /// Conversion Constructor
        /// </summary>
        /// <param name="Vals"></param>
        public ModalInfo(double[] Vals) : this(Vals[0], Vals[1], Vals[2], Vals[3], Vals[4], Vals[5], Vals[6], Vals[7], Vals[8])
        {
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public ModalInfo() : this(0, 0, 0, 0, 0, 0, 0,0 , 0)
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
            // Goes through the double array constructor, copying all nine slots into a new array.
            return new ModalInfo(_values);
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
                // The header covers slots 0 to 5 only, with Hz for the frequency followed by five
                // columns marked [-].
                string head = "\tFreq\tMass\tStiff\tDamp\tCritDamp\tDampRatio";
                head += "\r\nModes";
                head += "\t[Hz]";
                for (int i = 0; i < 5; i++)
                {
                    head += "\t[-]";
                }
                return head;
            }
        }

        #endregion
    }
}
