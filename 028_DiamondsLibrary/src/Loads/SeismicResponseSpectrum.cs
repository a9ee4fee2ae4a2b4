/*
 * Defines the common settings of a seismic response spectrum, plus one spectrum that returns zero.
 * Each spectrum carries a SeismicProperties object for its horizontal directions and options, a
 * modal superposition choice, and five factor vectors that GetAdjustmentFactor picks by result
 * group. SeismicProperties stores the angles PsiU and PsiV in degrees and rebuilds its coordinate
 * system whenever one changes; with Orthogonal on, the two stay 90 degrees apart. Subclasses
 * implement Clone by passing a new instance to CopySettingsTo.
 */
using System;

using GalreTia.Math.LinAlg;
using GalreTia.Math;

using Declarations2.Math;

using DiamondsLibrary.Results;

namespace DiamondsLibrary.Loads
{
  [Serializable]
  public abstract class SeismicResponseSpectrum : ICloneable
  {
    public SeismicProperties Props;
    public ModalSuperposition SuperpositionMethod = ModalSuperposition.SQR;
    public Vector3 C_Displacement = new Vector3( 1, 1, 1 );
    public Vector3 C_InternalForces = new Vector3( 1, 1, 1 );
    public Vector3 C_Reactions = new Vector3( 1, 1, 1 );
    public Vector3 C_Stresses = new Vector3( 1, 1, 1 );
    public Vector3 C_OtherEffects = new Vector3( 1, 1, 1 );
    public abstract SeismicNorm Norm { get; }

    /// <summary>
    /// Displacement, internal force, reaction and stress groups map to their own vectors, and every
    /// other group maps to C_OtherEffects. The field itself is returned, so changing the result
    /// changes the spectrum.
    /// </summary>
    public Vector3 GetAdjustmentFactor( ResultGroup ResultGroup )
    {
      Vector3 vec;
      switch (ResultGroup)
      {
        case ResultGroup.NodalDisplacement: vec = C_Displacement; break;
        case ResultGroup.LineInternalForces:
        case ResultGroup.TriangleInternalForces: vec = C_InternalForces; break;
        case ResultGroup.NodalReaction:
        case ResultGroup.LineReaction:
        case ResultGroup.TriangleReaction: vec = C_Reactions; break;
        case ResultGroup.LineStress:
        case ResultGroup.TriangleStress: vec = C_Stresses; break;
        default: vec = C_OtherEffects; break;
      }
      return vec;
    }


    public abstract double ResponseSpectrum( double Period, SeismicDirection SeismicDirection, params double[] Parameters );
    public abstract object Clone();

    /// <summary>
    /// Copies the seismic properties, the superposition method and the adjustment factors of this
    /// spectrum into its clone srs, and returns srs.
    /// </summary>
    protected object CopySettingsTo( SeismicResponseSpectrum srs )
    {
      // Orthogonal is set first, so that with it on PsiU and PsiV stay 90 degrees apart.
      srs.Props.Orthogonal = Props.Orthogonal;
      srs.Props.PsiU = Props.PsiU;
      srs.Props.PsiV = Props.PsiV;
      srs.Props.WithVerticalComponent = Props.WithVerticalComponent;
      srs.Props.WithQuasiStaticCorrection = Props.WithQuasiStaticCorrection;
      srs.Props.SuperpositionMethod = Props.SuperpositionMethod;
      srs.SuperpositionMethod = SuperpositionMethod;
      srs.C_Displacement = (Vector3)C_Displacement.Clone();
      srs.C_InternalForces = (Vector3)C_InternalForces.Clone();
      srs.C_Reactions = (Vector3)C_Reactions.Clone();
      srs.C_Stresses = (Vector3)C_Stresses.Clone();
      srs.C_OtherEffects = (Vector3)C_OtherEffects.Clone();
      return srs;
    }
  }




  [Serializable()]
  public class SeismicProperties
  {
    public bool WithVerticalComponent;
    public bool WithQuasiStaticCorrection;
    public ModalSuperposition SuperpositionMethod = ModalSuperposition.SQR;

    private bool _Orthogonal;
    public bool Orthogonal
    {
      get { return _Orthogonal; }
      set
      {
        // PsiV is set through its property, which also rebuilds AxisY. _Orthogonal still holds its
        // old value at this point, so PsiU keeps its value.
        if ( value == true )
          PsiV = PsiU + 90;
        _Orthogonal = value;
      }
    }

    private CoordinateSystem _Directions = new CoordinateSystem();
    public CoordinateSystem Directions
    {
      get { return _Directions; }
    }

    private double _PsiU;
    public double PsiU
    {
      get { return _PsiU; }
      set
      {
        _PsiU = value;
        // Angles in degrees map to horizontal axes in the X–Z plane. Example: PsiU = 30 gives
        // AxisX = (0.866, 0, 0.5); with Orthogonal on, PsiV becomes 120 and AxisY = (−0.5, 0,
        // 0.866).
        _Directions.AxisX.X = Math.Cos( Math.PI * value / 180 );
        _Directions.AxisX.Y = 0;
        _Directions.AxisX.Z = Math.Sin( Math.PI * value / 180 );
        if ( Orthogonal == true )
        {
          _PsiV = value + 90;
          _Directions.AxisY.X = Math.Cos( Math.PI * _PsiV / 180 );
          _Directions.AxisY.Y = 0;
          _Directions.AxisY.Z = Math.Sin( Math.PI * _PsiV / 180 );
        }
      }
    }

    private double _PsiV;
    public double PsiV
    {
      get { return _PsiV; }
      set
      {
        _PsiV = value;
        _Directions.AxisY.X = Math.Cos( Math.PI * value / 180 );
        _Directions.AxisY.Y = 0;
        _Directions.AxisY.Z = Math.Sin( Math.PI * value / 180 );
        if ( Orthogonal == true )
        {
          // Keeps the pair 90 degrees apart from the V side as well; for example, PsiV = 45 sets
          // PsiU = −45.
          _PsiU = value - 90;
          _Directions.AxisX.X = Math.Cos( Math.PI * _PsiU / 180 );
          _Directions.AxisX.Y = 0;
          _Directions.AxisX.Z = Math.Sin( Math.PI * _PsiU / 180 );
        }
      }
    }

    public SeismicProperties()
    {
      // Orthogonal on with PsiU = 0 gives AxisX along global X and AxisY along global Z, up to
      // rounding of cos 90°. AxisZ is then set along global Y.
      Orthogonal = true;
      PsiU = 0;
      _Directions.AxisZ.X = 0;
      _Directions.AxisZ.Y = 1;
      _Directions.AxisZ.Z = 0;
    }
  }





  [Serializable]
  public class SRS_Undefined : SeismicResponseSpectrum
  {
    public override SeismicNorm Norm { get { return SeismicNorm.None; } }

    /// <summary>
    /// Returns 0 for every period, direction and parameter list.
    /// </summary>
    public override double ResponseSpectrum( double Period, SeismicDirection SeismicDirection, params double[] Parameters )
    {
      return 0;
    }

    public SRS_Undefined()
    {
      // Props must exist here because CopySettingsTo writes into the target's Props.
      Props = new SeismicProperties();
    }

    public override object Clone()
    {
      return CopySettingsTo( new SRS_Undefined() );
    }
  }
}
