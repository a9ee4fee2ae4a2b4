/*
 * Holds a force triple and a moment triple acting at relative position Alpha along a line, with
 * copying, accumulation and scaling.
 */
using System;

namespace DiamondsLibrary.Loads
{
  [Serializable]
  public class PointLoadOnLine : ICloneable
  {
    public double Fx;
    public double Fy;
    public double Fz;

    public double Mx;
    public double My;
    public double Mz;

    public double Alpha;

    public object Clone()
    {
      PointLoadOnLine pol = new PointLoadOnLine();
      pol.Fx = Fx;
      pol.Fy = Fy;
      pol.Fz = Fz;
      pol.Mx = Mx;
      pol.My = My;
      pol.Mz = Mz;
      pol.Alpha = Alpha;
      return pol;
    }

    public bool ContainsLoads()
    {
      // Needs at least one non-zero component and Alpha within [0, 1], allowing 1e-12 past either
      // end; Alpha = 1.0000000000005 still counts.
      return Math.Abs(Fx) + Math.Abs(Fy) + Math.Abs(Fz) +
        Math.Abs(Mx) + Math.Abs(My) + Math.Abs(Mz) > 1e-30
        && Alpha + 1e-12 >= 0 && Alpha - 1e-12 <= 1;
    }

    /// <summary>
    /// Alpha is left unchanged, so the sum stays at this load's position whatever plol's Alpha is.
    /// </summary>
    public void Add( PointLoadOnLine plol )
    {
      Fx += plol.Fx;
      Fy += plol.Fy;
      Fz += plol.Fz;
      Mx += plol.Mx;
      My += plol.My;
      Mz += plol.Mz;
    }

    /// <summary>
    /// Both multiplication orders return a new load with scaled components and the same Alpha.
    /// </summary>
    public static PointLoadOnLine operator *( double a, PointLoadOnLine p )
    {
      PointLoadOnLine plnew = new PointLoadOnLine();
      plnew.Alpha = p.Alpha;
      plnew.Fx = a * p.Fx;
      plnew.Fy = a * p.Fy;
      plnew.Fz = a * p.Fz;
      plnew.Mx = a * p.Mx;
      plnew.My = a * p.My;
      plnew.Mz = a * p.Mz;
      return plnew;
    }

    public static PointLoadOnLine operator *( PointLoadOnLine p, double a )
    {
      PointLoadOnLine plnew = new PointLoadOnLine();
      plnew.Alpha = p.Alpha;
      plnew.Fx = a * p.Fx;
      plnew.Fy = a * p.Fy;
      plnew.Fz = a * p.Fz;
      plnew.Mx = a * p.Mx;
      plnew.My = a * p.My;
      plnew.Mz = a * p.Mz;
      return plnew;
    }
  }
}
