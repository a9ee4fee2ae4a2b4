/*
 * Holds two result rows of a triangle element, each made of six doubles kept in the base class's
 * _values array and read by index through named properties. TriangleInternalForces holds membrane
 * forces and moments per metre, and TriangleStress derives face stresses from such a row and a
 * plate thickness. Each TableHeader gives two tab-separated header lines, names then units, each
 * starting with a column under which ID stands.
 */
using System;
using ObvaNia.Database;

namespace DiamondsLibrary.Results.Database
{
    /// <summary>
    /// Membrane forces and moments of a triangle (mean of its corners) for a defined LoadCase
    /// </summary>
    [Serializable]
    public class TriangleInternalForces : TableDataObject
    {
        /// <summary>
        /// Indices 0 to 2 are the membrane forces and 3 to 5 the moments; the constructor, Clone
        /// and the TriangleStress constructor all rely on this order.
        /// </summary>
        public double Nxx { get { return base[0]; } set { base[0] = value; } }
        public double Nzz { get { return base[1]; } set { base[1] = value; } }
        public double Nxz { get { return base[2]; } set { base[2] = value; } }
        public double Mxx { get { return base[3]; } set { base[3] = value; } }
        public double Mzz { get { return base[4]; } set { base[4] = value; } }
        public double Mxz { get { return base[5]; } set { base[5] = value; } }

        public TriangleInternalForces(double nxx, double nzz, double nxz, double mxx, double mzz, double mxz)
        {
            _values = new[] { nxx, nzz, nxz, mxx, mzz, mxz };
        }

        public TriangleInternalForces() : this(0, 0, 0, 0, 0, 0) { }

        public override object Clone()
        {
            // A fresh array, so the copy shares no values with this row.
            return new TriangleInternalForces(_values[0], _values[1], _values[2], _values[3], _values[4], _values[5]);
        }

        public override string TableHeader
        {
            get { return "\tNxx\tNzz\tNxz\tMxx\tMzz\tMxz\r\nID\t[kN/m]\t[kN/m]\t[kN/m]\t[kNm/m]\t[kNm/m]\t[kNm/m]"; }
        }
    }
}

namespace DiamondsLibrary.Results.Database
{
    /// <summary>
    /// Stresses at the top (Sup) and bottom (Inf) face of a triangle from its membrane forces and
    /// moments: N/t + 6M/t^2 and N/t - 6M/t^2.
    /// </summary>
    [Serializable]
    public class TriangleStress : TableDataObject
    {
        public double SigmaXXSup { get { return base[0]; } set { base[0] = value; } }
        public double SigmaZZSup { get { return base[1]; } set { base[1] = value; } }
        public double SigmaXZSup { get { return base[2]; } set { base[2] = value; } }
        public double SigmaXXInf { get { return base[3]; } set { base[3] = value; } }
        public double SigmaZZInf { get { return base[4]; } set { base[4] = value; } }
        public double SigmaXZInf { get { return base[5]; } set { base[5] = value; } }

        /// <summary>
        /// From the forces of a plate of thickness t [mm]; stresses in N/mm2.
        /// </summary>
        public TriangleStress(TriangleInternalForces f, double t)
        {
            // m is the thickness in metres; n turns kN/m over m into N/mm2, and b does the same
            // for 6M/t^2. For example, t 200 mm gives m 0.2, n 0.005 and b 0.15, so Nxx 100 kN/m
            // and Mxx 10 kNm/m give 0.5 + 1.5 = 2 N/mm2 on top and -1 N/mm2 below.
            double m = t / 1000, n = 1e-3 / m, b = 6e-3 / (m * m);
            _values = new[] { f.Nxx * n + f.Mxx * b, f.Nzz * n + f.Mzz * b, f.Nxz * n + f.Mxz * b,
                f.Nxx * n - f.Mxx * b, f.Nzz * n - f.Mzz * b, f.Nxz * n - f.Mxz * b };
        }

        public TriangleStress()
        {
            // Sized to six so Clone can copy into it and the properties can index 0 to 5.
            _values = new double[6];
        }

        public override object Clone()
        {
            TriangleStress ts = new TriangleStress();
            _values.CopyTo(ts._values, 0);
            return ts;
        }

        public override string TableHeader
        {
            get { return "\tSigmaXXSup\tSigmaZZSup\tSigmaXZSup\tSigmaXXInf\tSigmaZZInf\tSigmaXZInf\r\nID\t[N/mm2]\t[N/mm2]\t[N/mm2]\t[N/mm2]\t[N/mm2]\t[N/mm2]"; }
        }
    }
}
