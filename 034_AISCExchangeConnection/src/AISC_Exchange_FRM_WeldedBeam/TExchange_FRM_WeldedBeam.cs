/*
 * Builds a welded beam-to-column moment connection model from a connection's bars and checks it
 * under every load combination, returning the largest usage ratio. ExtractData reads section
 * sizes, material strengths, column orientation and welds from metric input and stores them in
 * inches and ksi on the WeldedBeamConnection field. Calculate first calls ExtractData, so the
 * model is rebuilt on each call. It then sets the force, moment and column axial load for each
 * combination, runs the LRFD or ASD check, and keeps the highest ratio.
 */
using System;
using PwCLibraryExchange.Extensions;
using PwCLibraryExchange.Extensions.Units;
using GalreTia.UBSM.General;
using System.Collections;
using AISC_CommonClasses;
using AISC_Exchange_Connection;
using AISC_FRM_WeldedBeam;
using Galretia.PowerConnect;
using Galretia.Units;
using GalreTia;
using System.Linq;

namespace AISC_Exchange_FRM_WeldedBeam;

public class TExchange_FRM_WeldedBeam : TExchangeConnection
{
  /// <summary>
  /// Model filled by ExtractData and then reused by Calculate for every load combination.
  /// </summary>
  internal TWeldedBeamToColumn_FRM WeldedBeamConnection;

  public TExchange_FRM_WeldedBeam(ArrayList matList, ArrayList sectionList) : base(matList, sectionList)
  {
  }

  protected internal override bool ExtractData(TDLL_Connection ExcConnection)
  {
    // A new model on each extraction keeps no values from an earlier connection.
    WeldedBeamConnection = new TWeldedBeamToColumn_FRM();

    TDLL_Bar BeamItem = null;
    TDLL_Bar ColumnItem = null;
    // A bar of type 3 becomes the column and every other bar becomes the beam, with the last match
    // of each winning. The connection must hold at least one of each, since both are read below
    // without a null check.
    for (int I = 0; I <= ExcConnection.Get_NumberOfBars() - 1; I++)
    {
      if (ExcConnection.Get_Bar(I).Get_BarType() == 3)
      {
        ColumnItem = ExcConnection.Get_Bar(I);
      }
      else
      {
        BeamItem = ExcConnection.Get_Bar(I);
      }
    }

    // Section dimensions are keyed B, H, tw, tf and r in millimetres and are converted to inches
    // before being passed to SetGeometry.
    var BeamSection = GetParametricSection(BeamItem.SectionID);
    WeldedBeamConnection.Beam.Section.SetGeometry(
      PCDecl.Basic.UnitConversion.MMToInch(BeamSection["B"]),
      PCDecl.Basic.UnitConversion.MMToInch(BeamSection["H"]),
      PCDecl.Basic.UnitConversion.MMToInch(BeamSection["tw"]),
      PCDecl.Basic.UnitConversion.MMToInch(BeamSection["tf"]),
      PCDecl.Basic.UnitConversion.MMToInch(BeamSection["r"])
    );



    var BeamMaterial = GetMaterial(BeamItem.MaterialID);
    // Strengths are looked up by the thickness of the part they apply to, web by tw and flange by
    // tf. N/mm² is converted to ksi, so 345 N/mm² gives about 50 ksi.
    WeldedBeamConnection.Beam.Section.WebProperties.Fy = PCDecl.Basic.UnitConversion.NPermm2ToKsi(BeamMaterial.Getfy(Standards.AISC,
      BeamSection["tw"]));
    WeldedBeamConnection.Beam.Section.WebProperties.Fu = PCDecl.Basic.UnitConversion.NPermm2ToKsi(BeamMaterial.Getfu(Standards.AISC,
      BeamSection["tw"]));
    WeldedBeamConnection.Beam.Section.FlangeProperties.Fy = PCDecl.Basic.UnitConversion.NPermm2ToKsi(BeamMaterial.Getfy(Standards.AISC,
      BeamSection["tf"]));
    WeldedBeamConnection.Beam.Section.FlangeProperties.Fu = PCDecl.Basic.UnitConversion.NPermm2ToKsi(BeamMaterial.Getfu(Standards.AISC,
      BeamSection["tf"]));

    var ColumnSection = GetParametricSection(ColumnItem.SectionID);
    WeldedBeamConnection.Column.Section.SetGeometry(
      PCDecl.Basic.UnitConversion.MMToInch(ColumnSection["B"]),
      PCDecl.Basic.UnitConversion.MMToInch(ColumnSection["H"]),
      PCDecl.Basic.UnitConversion.MMToInch(ColumnSection["tw"]),
      PCDecl.Basic.UnitConversion.MMToInch(ColumnSection["tf"]),
      PCDecl.Basic.UnitConversion.MMToInch(ColumnSection["r"])
    );

    var ColumnMaterial = GetMaterial(ColumnItem.MaterialID);
    
    WeldedBeamConnection.Column.Section.WebProperties.Fy = PCDecl.Basic.UnitConversion.NPermm2ToKsi(ColumnMaterial.Getfy(Standards.AISC,
      ColumnSection["tw"]));
    WeldedBeamConnection.Column.Section.WebProperties.Fu = PCDecl.Basic.UnitConversion.NPermm2ToKsi(ColumnMaterial.Getfu(Standards.AISC,
      ColumnSection["tw"]));
    // Only the column web receives an elastic modulus, taken from the material's AISC indexer.
    WeldedBeamConnection.Column.Section.WebProperties.E = PCDecl.Basic.UnitConversion.NPermm2ToKsi(ColumnMaterial[Standards.AISC]);
    WeldedBeamConnection.Column.Section.FlangeProperties.Fy = PCDecl.Basic.UnitConversion.NPermm2ToKsi(ColumnMaterial.Getfy(Standards.AISC,
      ColumnSection["tf"]));
    WeldedBeamConnection.Column.Section.FlangeProperties.Fu = PCDecl.Basic.UnitConversion.NPermm2ToKsi(ColumnMaterial.Getfu(Standards.AISC,
      ColumnSection["tf"]));

    if (ColumnItem.Get_WeakAxis())
    {
      WeldedBeamConnection.Column.Orientation = Enumerators.EColumnOrientation.Weak;
    }
    else
    {
      WeldedBeamConnection.Column.Orientation = Enumerators.EColumnOrientation.Strong;
    }

    // Weld records are read by index: 1 and 3 feed the upper flange, 8 and 7 the lower flange, and
    // 4 the web.
    WeldedBeamConnection.UpperFlangeWelds.ElectrodeStrength = BeamItem.GetWelds().GetElectrodeStrength(1);
    WeldedBeamConnection.UpperFlangeWelds.EffectiveThroat = PCDecl.Basic.UnitConversion.MMToInch(BeamItem.GetWelds().GetThroat(1));
    WeldedBeamConnection.UpperFlangeWelds.WeldType = (Enumerators.EWeldType)BeamItem.GetWelds().GetWeldTypeInt(1);
    WeldedBeamConnection.UpperFlangeWelds.set_Longitude(1, PCDecl.Basic.UnitConversion.MMToInch(BeamItem.GetWelds().GetWeldLength(1)));
    WeldedBeamConnection.UpperFlangeWelds.set_Longitude(2,
      PCDecl.Basic.UnitConversion.MMToInch(BeamItem.GetWelds().GetWeldLength(3)));
    WeldedBeamConnection.UpperFlangeWelds.set_Longitude(3,
      PCDecl.Basic.UnitConversion.MMToInch(BeamItem.GetWelds().GetDistanceEnd(3)));
    // The smaller of two mm distances is converted to inches. With an upper length of 1000, a
    // distance to top of 800, beam H of 400 and a bar length of 3000, this gives min(1000−200,
    // 3000+200) = 800 mm, about 31.5 in.
    WeldedBeamConnection.UpperFlangeWelds.DistanceToColumnEnd = Math.Min(
      PCDecl.Basic.UnitConversion.MMToInch(Math.Max(ColumnItem.Get_UpperBarLength(), PwCLibraryExchange.Extensions.Units.Bar.DistanceFromConnectionCenterToTop(this, ExcConnection, null))
        - PwCLibraryExchange.Extensions.Units.Bar.GetBarContactDimension(this, BeamItem, "H") / 2),
      PCDecl.Basic.UnitConversion.MMToInch(ColumnItem.Get_BarLength() + PwCLibraryExchange.Extensions.Units.Bar.GetBarContactDimension(this, BeamItem, "H") / 2));

    WeldedBeamConnection.LowerFlangeWelds.ElectrodeStrength = BeamItem.GetWelds().GetElectrodeStrength(8);
    WeldedBeamConnection.LowerFlangeWelds.EffectiveThroat = PCDecl.Basic.UnitConversion.MMToInch(BeamItem.GetWelds().GetThroat(8));
    WeldedBeamConnection.LowerFlangeWelds.WeldType = (Enumerators.EWeldType)BeamItem.GetWelds().GetWeldTypeInt(8);
    WeldedBeamConnection.LowerFlangeWelds.set_Longitude(1,
      PCDecl.Basic.UnitConversion.MMToInch(BeamItem.GetWelds().GetWeldLength(8)));
    WeldedBeamConnection.LowerFlangeWelds.set_Longitude(2,
      PCDecl.Basic.UnitConversion.MMToInch(BeamItem.GetWelds().GetWeldLength(7)));
    WeldedBeamConnection.LowerFlangeWelds.set_Longitude(3,
      PCDecl.Basic.UnitConversion.MMToInch(BeamItem.GetWelds().GetDistanceEnd(7)));
    // This mirrors the upper flange with the half-depth signs swapped. The same numbers give
    // min(1000+200, 3000−200) = 1200 mm, about 47.2 in.
    WeldedBeamConnection.LowerFlangeWelds.DistanceToColumnEnd = Math.Min(
      PCDecl.Basic.UnitConversion.MMToInch(Math.Max(ColumnItem.Get_UpperBarLength(), PwCLibraryExchange.Extensions.Units.Bar.DistanceFromConnectionCenterToTop(this, ExcConnection, null))
        + PwCLibraryExchange.Extensions.Units.Bar.GetBarContactDimension(this, BeamItem, "H") / 2),
      PCDecl.Basic.UnitConversion.MMToInch(ColumnItem.Get_BarLength() - PwCLibraryExchange.Extensions.Units.Bar.GetBarContactDimension(this, BeamItem, "H") / 2));

    WeldedBeamConnection.WebWelds.ElectrodeStrength = BeamItem.GetWelds().GetElectrodeStrength(4);
    WeldedBeamConnection.WebWelds.EffectiveThroat = PCDecl.Basic.UnitConversion.MMToInch(BeamItem.GetWelds().GetThroat(4));
    WeldedBeamConnection.WebWelds.WeldType = (Enumerators.EWeldType)BeamItem.GetWelds().GetWeldTypeInt(4);
    WeldedBeamConnection.WebWelds.set_Longitude(1, PCDecl.Basic.UnitConversion.MMToInch(BeamItem.GetWelds().GetWeldLength(4)));

    // Extraction reports success unconditionally, so Calculate's check on it always passes.
    return true;
  }

  public override double Calculate(TDLL_Connection ExcConnection, int SubCodeIndex)
  {
    // Starting at −1 means a connection with no bars, or a beam with no combinations, returns −1.
    double MaxRattio = -1;
    if (ExcConnection.Get_NumberOfBars() > 0)
    {
      if (ExtractData(ExcConnection))
      {
        TDLL_Bar BeamItem = null;
        TDLL_Bar ColumnItem = null;

        // This search keeps the first bar of type 1 or 2 as the beam and the first bar of type 3
        // as the column, stopping once both are found. ExtractData keeps the last match and treats
        // any non-3 type as beam, so with repeated bar types the two methods can choose different
        // bars.
        for (int I = 0; ((BeamItem == null) || (ColumnItem == null)) && (I < ExcConnection.Get_NumberOfBars()); I++)
        {
          switch (ExcConnection.Get_Bar(I).Get_BarType())
          {
            case 1:
            case 2:
              {
                BeamItem = ExcConnection.Get_Bar(I);
                break;
              }

            case 3:
              {
                ColumnItem = ExcConnection.Get_Bar(I);
                break;
              }
          }
        }

        // Combinations are numbered from 1 up to the count inclusive.
        for (int I = 1; I <= BeamItem.GetNumberOfCombinations(); I++)
        {
          double An = PCDecl.Basic.UnitConversion.KNToKip(BeamItem.GetN(I, false));
          double Av = PCDecl.Basic.UnitConversion.KNToKip(BeamItem.GetV(I, false));
          // Beam axial force N and shear V are rotated by Angle2 − π/2 into global components. For
          // Angle2 = π/2, Fx = N and Fy = V. For Angle2 = π, the angle is π/2, so Fx = −V and Fy =
          // N.
          double AngleInRad = BeamItem.Get_Angle2() - Math.PI / 2;
          double Fx = An * MathTools.CalcCos(AngleInRad) - Av * MathTools.CalcSin(AngleInRad);
          double Fy = Av * MathTools.CalcCos(AngleInRad) + An * MathTools.CalcSin(AngleInRad);

          TVector2D VectorToCompare = new TVector2D();
          VectorToCompare.SetCoordinates(Fx, Fy);
          WeldedBeamConnection.Force = VectorToCompare;


          // The moment is converted from kN·m to kip·in, where 1 kN·m is about 8.85 kip·in.
          double Mx = PCDecl.Basic.UnitConversion.KNmToKipIn(BeamItem.GetM(I, false));

          WeldedBeamConnection.Moment = Mx;

          // The column's axial force for the same combination is read with the flag set to true,
          // unlike the beam reads above.
          WeldedBeamConnection.Column.SetForce(PCDecl.Basic.UnitConversion.KNToKip(ColumnItem.GetN(I, true)), 0);

          // SubCodeIndex 1 selects LRFD and any other value selects ASD.
          if (SubCodeIndex == 1)
          {
            WeldedBeamConnection.Calculate("LRFD");
          }
          else
          {
            WeldedBeamConnection.Calculate("ASD");
          }

          // Only the usage ratio of the most critical check is compared, and the highest across
          // all combinations is returned.
          MaxRattio = Math.Max(MaxRattio, WeldedBeamConnection.MostCriticalCheck.UsageRatio());
        }
      }
    }

    return MaxRattio;
  }
}
