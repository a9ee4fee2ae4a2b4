using System;

namespace DiamondsLibrary.Loads
{
    /// <summary>
    /// Linear load or thermal load applied on a triangular element along its 3 computation nodes
    /// </summary>
    [Serializable]
    public class TriangleLoad : IFELoad, ICloneable
    {
        #region Fields

        /// <summary>
        /// Surface load on node 1:  component in local X (kN/m²)
        /// </summary>
        public double Px1;

        /// <summary>
        /// Surface load on node 2 : component in local X (kN/m²)
        /// </summary>
        public double Px2;

        /// <summary>
        /// Surface load on node 3 :  component in local X (kN/m²)
        /// </summary>
        public double Px3;

        /// <summary>
        /// Surface load on node 1:  component in local Y (kN/m²)
        /// </summary>
        public double Py1;

        /// <summary>
        /// Surface load on node 2 : component in local Y (kN/m²)
        /// </summary>
        public double Py2;

        /// <summary>
        /// Surface load on node 3 :  component in local Y (kN/m²)
        /// </summary>
        public double Py3;

        /// <summary>
        /// Surface load on node 1:  component in local Z (kN/m²)
        /// </summary>
        public double Pz1;

        /// <summary>
        /// Surface load on node 2 : component in local Z (kN/m²)
        /// </summary>
        public double Pz2;

        /// <summary>
        /// Surface load on node 3 :  component in local Z (kN/m²)
        /// </summary>
        public double Pz3;

        /// <summary>
        /// Uniform temperature variation on node 1 (°C)
        /// </summary>
        public double DTempUni1;

        /// <summary>
        /// Uniform temperature variation on node 2 (°C)
        /// </summary>
        public double DTempUni2;

        /// <summary>
        /// Uniform temperature variation on node 3 (°C)
        /// </summary>
        public double DTempUni3;

        /// <summary>
        /// Gradient temperature variation on node 1 (°C)
        /// </summary>
        public double DTempGrad1;

        /// <summary>
        /// Gradient temperature variation on node 2 (°C)
        /// </summary>
        public double DTempGrad2;

        /// <summary>
        /// Gradient temperature variation on node 3 (°C)
        /// </summary>
        public double DTempGrad3;
        #endregion

        #region Constructors

        /// <summary>
        /// Constructeur avec paramètres
        /// </summary>
        public TriangleLoad(double px = 0, double py = 0, double pz = 0, double tu = 0, double tg = 0)
        {
            // Each argument is applied equally to all three nodes, giving a uniform load. Per-node
            // values are set through the fields afterwards.
            Px1 = px;
            Px2 = px;
            Px3 = px;

            Py1 = py;
            Py2 = py;
            Py3 = py;

            Pz1 = pz;
            Pz2 = pz;
            Pz3 = pz;

            DTempUni1 = tu;
            DTempUni2 = tu;
            DTempUni3 = tu;

            DTempGrad1 = tg;
            DTempGrad2 = tg;
            DTempGrad3 = tg;
        }

        #endregion

        #region ICloneable Membres

        /// <summary>
        /// Returns a copy of this instance
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Node 1 values go through the constructor, which also writes them to nodes 2 and 3.
            // Those are then overwritten with their own values, so the copy matches field for
            // field.
            TriangleLoad load = new TriangleLoad(Px1, Py1, Pz1, DTempUni1, DTempGrad1);
            load.Px2 = Px2;
            load.Px3 = Px3;
            load.Py2 = Py2;
            load.Py3 = Py3;
            load.Pz2 = Pz2;
            load.Pz3 = Pz3;

            load.DTempUni2 = DTempUni2;
            load.DTempUni3 = DTempUni3;

            load.DTempGrad2 = DTempGrad2;
            load.DTempGrad3 = DTempGrad3;
            return load;
        }

        #endregion


        #region Methods

        /// <summary>
        /// Adds the specified load scaled by the specified factor to this instance
        /// </summary>
        /// <param name="l"></param>
        /// <param name="coeff"></param>
        public void Add(IFELoad l, double coeff)
        {
            // The argument must be a TriangleLoad. Any other IFELoad type fails the cast with an
            // InvalidCastException, and null fails at the first field read. This instance is
            // changed in place, component by component and node by node. With Px1 = 2, other Px1 =
            // 3 and coeff = -1 the result is Px1 = -1.
            TriangleLoad TriLoad = (TriangleLoad)l;
            Px1 = Px1 + coeff * TriLoad.Px1;
            Py1 = Py1 + coeff * TriLoad.Py1;
            Pz1 = Pz1 + coeff * TriLoad.Pz1;
            Px2 = Px2 + coeff * TriLoad.Px2;
            Py2 = Py2 + coeff * TriLoad.Py2;
            Pz2 = Pz2 + coeff * TriLoad.Pz2;
            Px3 = Px3 + coeff * TriLoad.Px3;
            Py3 = Py3 + coeff * TriLoad.Py3;
            Pz3 = Pz3 + coeff * TriLoad.Pz3;

            DTempUni1 = DTempUni1 + (coeff) * TriLoad.DTempUni1;
            DTempGrad1 = DTempGrad1 + coeff * TriLoad.DTempGrad1;
            DTempUni2 = DTempUni2 + coeff * TriLoad.DTempUni2;
            DTempGrad2 = DTempGrad2 + coeff * TriLoad.DTempGrad2;
            DTempUni3 = DTempUni3 + coeff * TriLoad.DTempUni3;
            DTempGrad3 = DTempGrad3 + coeff * TriLoad.DTempGrad3;
        }

        /// <summary>
        /// Tests if the load contains surface or thermal loads
        /// </summary>
        /// <returns></returns>
        public bool ContainsLoads()
        {
            // < 1e-30 for all  components is equivalent to no-load
            return  ( Math.Abs(Px1) + Math.Abs(Px2) + Math.Abs(Px3) + 
                Math.Abs(Py1) + Math.Abs(Py2) + Math.Abs(Py3) + 
                Math.Abs(Pz1) + Math.Abs(Pz2) + Math.Abs(Pz3) + 
                Math.Abs(DTempUni1) + Math.Abs(DTempUni2) + Math.Abs(DTempUni3) +
                Math.Abs(DTempGrad1) + Math.Abs(DTempGrad2) + Math.Abs(DTempGrad3)
                ) > 1e-30;
        }

        /// <summary>
        /// Tests if the load contains thermal loads
        /// </summary>
        /// <returns></returns>
        public bool ContainsThermalLoads()
        {
            // Uses the same 1e-30 threshold as ContainsLoads, but over the six temperature fields
            // only. A load with surface components and no temperature change returns false.
            return Math.Abs(DTempUni1) + Math.Abs(DTempUni2) + Math.Abs(DTempUni3) + 
                Math.Abs(DTempGrad1) + Math.Abs(DTempGrad2) + Math.Abs(DTempGrad3) > 1e-30;
        }

        #endregion

        #region Overloading methods

        /// <summary>
        /// Returns a load scaled by the specified factor
        /// </summary>
        /// <param name="tl"></param>
        /// <param name="a"></param>
        /// <returns></returns>
        public static TriangleLoad operator *(TriangleLoad tl, double a)
        {
            // Builds a new load and leaves the operand unchanged. Only the TriangleLoad * double
            // operand order is declared in this class.
            TriangleLoad TL = new TriangleLoad(0, 0, 0, 0, 0);
            TL.Px1 = a * tl.Px1;
            TL.Px2 = a * tl.Px2;
            TL.Px3 = a * tl.Px3;
            TL.Py1 = a * tl.Py1;
            TL.Py2 = a * tl.Py2;
            TL.Py3 = a * tl.Py3;
            TL.Pz1 = a * tl.Pz1;
            TL.Pz2 = a * tl.Pz2;
            TL.Pz3 = a * tl.Pz3;
            TL.DTempGrad1 = a * tl.DTempGrad1;
            TL.DTempGrad2 = a * tl.DTempGrad2;
            TL.DTempGrad3 = a * tl.DTempGrad3;
            TL.DTempUni1 = a * tl.DTempUni1;
            TL.DTempUni2 = a * tl.DTempUni2;
            TL.DTempUni3 = a * tl.DTempUni3;
            return TL;
        }

        #endregion
    }
}
