using System;
using DiamondsLibrary.Materials;
using GalreTia.Math.LinAlg;

namespace DiamondsLibrary.Sections
{
    /// <summary>
    /// Isotropic plate of a given thickness in mm. DxxSup and DxxInf are the distances [mm] from
    /// the mid plane to the top and bottom face; Volume is the volume per unit area [m].
    /// </summary>
    [Serializable]
    public class SectionPlate : ICloneable
    {
        public string Name;
        public double Thickness;

        public SectionPlate(double thickness = 0)
        {
            Thickness = thickness;
        }

        public double Volume
        {
            get { return Thickness / 1000; }
        }

        public double DxxSup
        {
            get { return Thickness / 2; }
        }

        public double DxxInf
        {
            get { return Thickness / 2; }
        }

        /// <summary>
        /// Poisson ratio taken from E = 2G(1 + nu).
        /// </summary>
        protected static double Poisson(Material m)
        {
            return m.ShearModulus > 0 ? m.YoungModulus / (2 * m.ShearModulus) - 1 : 0;
        }

        private static DenseMatrix Isotropic(double d, double nu)
        {
            DenseMatrix D = new DenseMatrix(3);
            D[0, 0] = d; D[0, 1] = nu * d;
            D[1, 0] = nu * d; D[1, 1] = d;
            D[2, 2] = d * (1 - nu) / 2;
            return D;
        }

        /// <summary>
        /// Bending rigidity matrix [kNm] of the plate: E t^3 / 12(1 - nu^2).
        /// </summary>
        public virtual DenseMatrix Ddkt(Material m)
        {
            double nu = Poisson(m);
            double t = Thickness / 1000;
            return Isotropic(m.YoungModulus * 1000 * t * t * t / (12 * (1 - nu * nu)), nu);
        }

        /// <summary>
        /// Membrane rigidity matrix [kN/m] of the plate: E t / (1 - nu^2).
        /// </summary>
        public DenseMatrix Dlst(Material m)
        {
            double nu = Poisson(m);
            return Isotropic(m.YoungModulus * 1000 * Thickness / 1000 / (1 - nu * nu), nu);
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>
    /// Plate that carries membrane forces only: no bending rigidity.
    /// </summary>
    [Serializable]
    public class MembranePlate : SectionPlate
    {
        public MembranePlate(double thickness = 0) : base(thickness) { }

        public override DenseMatrix Ddkt(Material m)
        {
            return new DenseMatrix(3);
        }
    }
}
