using System;
using System.Collections.Generic;

namespace DiamondsLibrary.Loads
{
    /// <summary>
    /// Distributed load on part of a line, in the line's local axes [kN/m, kNm/m]: linear from
    /// (Px1, Py1, Pz1, Mx1) to (Px2, Py2, Pz2, Mx2); Alpha and Beta are the unloaded fractions
    /// at the start and at the end of the line.
    /// </summary>
    [Serializable]
    public class LineLoadOnLine : ICloneable
    {
        public double Px1, Px2, Py1, Py2, Pz1, Pz2, Mx1, Mx2;
        public double Alpha;
        public double Beta;

        public object Clone()
        {
            return MemberwiseClone();
        }

        public bool ContainsLoads()
        {
            return Math.Abs(Px1) + Math.Abs(Px2) + Math.Abs(Py1) + Math.Abs(Py2) +
                Math.Abs(Pz1) + Math.Abs(Pz2) + Math.Abs(Mx1) + Math.Abs(Mx2) > 1e-30;
        }

        public static LineLoadOnLine operator *(LineLoadOnLine l, double a)
        {
            LineLoadOnLine r = (LineLoadOnLine)l.Clone();
            r.Px1 *= a; r.Px2 *= a; r.Py1 *= a; r.Py2 *= a;
            r.Pz1 *= a; r.Pz2 *= a; r.Mx1 *= a; r.Mx2 *= a;
            return r;
        }
    }

    /// <summary>
    /// All loads on one line: distributed and point loads in local axes and the temperature
    /// changes at both ends (uniform X, gradients Y and Z).
    /// </summary>
    [Serializable]
    public class LineLoad : IFELoad, ICloneable
    {
        public LineLoadOnLine[] InternalLineLoads = new LineLoadOnLine[0];
        public PointLoadOnLine[] InternalPointLoads = new PointLoadOnLine[0];
        public double DTempX1, DTempX2, DTempY1, DTempY2, DTempZ1, DTempZ2;

        public object Clone()
        {
            LineLoad ll = (LineLoad)MemberwiseClone();
            ll.InternalLineLoads = Array.ConvertAll(InternalLineLoads, l => (LineLoadOnLine)l.Clone());
            ll.InternalPointLoads = Array.ConvertAll(InternalPointLoads, p => (PointLoadOnLine)p.Clone());
            return ll;
        }

        /// <summary>
        /// Appends the other line's loads scaled by coeff; temperatures are summed.
        /// </summary>
        public void Add(IFELoad l, double coeff = 1.0)
        {
            LineLoad o = (LineLoad)l;
            List<LineLoadOnLine> lls = new List<LineLoadOnLine>(InternalLineLoads);
            foreach (LineLoadOnLine x in o.InternalLineLoads) lls.Add(x * coeff);
            InternalLineLoads = lls.ToArray();
            List<PointLoadOnLine> pls = new List<PointLoadOnLine>(InternalPointLoads);
            foreach (PointLoadOnLine x in o.InternalPointLoads)
            {
                PointLoadOnLine p = x * coeff;
                p.Alpha = x.Alpha;
                pls.Add(p);
            }
            InternalPointLoads = pls.ToArray();
            DTempX1 += coeff * o.DTempX1; DTempX2 += coeff * o.DTempX2;
            DTempY1 += coeff * o.DTempY1; DTempY2 += coeff * o.DTempY2;
            DTempZ1 += coeff * o.DTempZ1; DTempZ2 += coeff * o.DTempZ2;
        }

        public bool ContainsLoads()
        {
            foreach (LineLoadOnLine l in InternalLineLoads) if (l.ContainsLoads()) return true;
            foreach (PointLoadOnLine p in InternalPointLoads) if (p.ContainsLoads()) return true;
            return ContainsThermalLoads();
        }

        public bool ContainsThermalLoads()
        {
            return Math.Abs(DTempX1) + Math.Abs(DTempX2) + Math.Abs(DTempY1) + Math.Abs(DTempY2) +
                Math.Abs(DTempZ1) + Math.Abs(DTempZ2) > 1e-30;
        }

        public static LineLoad operator *(LineLoad ll, double a)
        {
            LineLoad r = new LineLoad();
            r.Add(ll, a);
            return r;
        }
    }
}
