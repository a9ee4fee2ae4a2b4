/*
 * Holds twelve scalar components for one node: three forces, three moments and the six values Dx
 * to Phiz. Supports copying, scaled accumulation, scaling and rotation. Loads combine only with
 * other NodeLoad instances.
 */
using System;

using GalreTia.Math.LinAlg;

using DiamondsLibrary.FEM;

namespace DiamondsLibrary.Loads
{
  [Serializable]
  public class NodeLoad : IFELoad, ICloneable
  {
    public double Px;
    public double Py;
    public double Pz;
    public double Mx;
    public double My;
    public double Mz;
    public double Dx;
    public double Dy;
    public double Dz;
    public double Phix;
    public double Phiy;
    public double Phiz;

    public NodeLoad( double Px = 0, double Py = 0, double Pz = 0, double Mx = 0, double My = 0, double Mz = 0, double Dx = 0, double Dy = 0, double Dz = 0, double Phix = 0, double Phiy = 0, double Phiz = 0 )
    {
      this.Px = Px;
      this.Py = Py;
      this.Pz = Pz;
      this.Mx = Mx;
      this.My = My;
      this.Mz = Mz;
      this.Dx = Dx;
      this.Dy = Dy;
      this.Dz = Dz;
      this.Phix = Phix;
      this.Phiy = Phiy;
      this.Phiz = Phiz;
    }

    public object Clone()
    {
      return new NodeLoad( Px, Py, Pz, Mx, My, Mz, Dx, Dy, Dz, Phix, Phiy, Phiz );
    }

    /// <summary>
    /// Adds coeff times each of the twelve components. l must be a NodeLoad, or the cast throws
    /// InvalidCastException.
    /// </summary>
    public void Add( IFELoad l, double coeff )
    {
      NodeLoad nl = (NodeLoad)l;
      Px += coeff * nl.Px;
      Py += coeff * nl.Py;
      Pz += coeff * nl.Pz;
      Mx += coeff * nl.Mx;
      My += coeff * nl.My;
      Mz += coeff * nl.Mz;
      Dx += coeff * nl.Dx;
      Dy += coeff * nl.Dy;
      Dz += coeff * nl.Dz;
      Phix += coeff * nl.Phix;
      Phiy += coeff * nl.Phiy;
      Phiz += coeff * nl.Phiz;
    }

    /// <summary>
    /// Rotates the force triple and the moment triple separately by the same 3×3 matrix T; Dx to
    /// Phiz are left unchanged.
    /// </summary>
    public void Transform( DenseMatrix T )
    {
      Vector V = new Vector( 3 );
      V[0] = Px;
      V[1] = Py;
      V[2] = Pz;
      V = T * V;
      Px = V[0];
      Py = V[1];
      Pz = V[2];

      V[0] = Mx;
      V[1] = My;
      V[2] = Mz;
      V = T * V;
      Mx = V[0];
      My = V[1];
      Mz = V[2];
    }

    /// <summary>
    /// Returns a new instance and leaves nl unchanged.
    /// </summary>
    public static NodeLoad operator *( NodeLoad nl, double a )
    {
      return new NodeLoad( a * nl.Px, a * nl.Py, a * nl.Pz, a * nl.Mx, a * nl.My, a * nl.Mz, a * nl.Dx, a * nl.Dy, a * nl.Dz, a * nl.Phix, a * nl.Phiy, a * nl.Phiz );
    }
    public bool ContainsLoads()
    {
      // True when the sum of all twelve absolute values exceeds 1e-30, so a load made only of
      // zeros counts as empty.
      return Math.Abs(Px) + Math.Abs(Py) + Math.Abs(Pz) + Math.Abs(Mx) + Math.Abs(My) + Math.Abs(Mz) + Math.Abs(Dx) + Math.Abs(Dy) + Math.Abs(Dz) + Math.Abs(Phix) + Math.Abs(Phiy) + Math.Abs(Phiz) > 1e-30;
    }

    public bool ContainsThermalLoads()
    {
      return false;
    }
  }
}
