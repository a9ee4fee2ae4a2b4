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
            return new TriangleInternalForces(_values[0], _values[1], _values[2], _values[3], _values[4], _values[5]);
        }

        public override string TableHeader
        {
            get { return "\tNxx\tNzz\tNxz\tMxx\tMzz\tMxz\r\nID\t[kN/m]\t[kN/m]\t[kN/m]\t[kNm/m]\t[kNm/m]\t[kNm/m]"; }
        }
    }
}
