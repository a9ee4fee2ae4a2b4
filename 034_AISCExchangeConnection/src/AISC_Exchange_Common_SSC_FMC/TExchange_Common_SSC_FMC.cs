/*
 * Maps one beam-to-support shear connection, given as PowerConnect bars plus either an angle cleat
 * or a connecting tee, into the shared TSimpleShearConnection held in FConnection. Lengths are
 * converted from millimetres to inches and stresses from N/mm² to ksi. Section dimensions come
 * from GetParametricSection, read by keys such as "B", "H", "t", "tw", "tf" and "r", and materials
 * come from GetMaterial with the AISC standard. ExtractColumn sets Column.Orientation, and
 * ExtractWebAngle and ExtractWebTee read it to place the column. ExtractColumn should therefore
 * run before either of them, or they use whatever orientation FConnection already holds.
 */
using Borland.Delphi;
using System;
using AISC_Exchange_Connection;
using AISC_SSC;
using System.Collections;
using Borland.Delphi.System;


namespace AISC_Exchange_Common_SSC_FMC
{
  /// <summary>
  /// Nothing here assigns FConnection, so it must refer to a connection object before any Extract
  /// method runs; otherwise the first member access fails.
  /// </summary>
  [Borland.Delphi.TUnitName("AISC_Exchange_Common_SSC_FMC")]
  abstract public class TExchange_Common_SSC_FMC : TExchangeConnection
  {
    /// <summary>
    /// The target model that every Extract method writes into; the methods only set its parts and
    /// never create or replace them.
    /// </summary>
    protected internal TSimpleShearConnection FConnection;
    /// <summary>
    /// Fills the web stub from an angle cleat in four steps: it picks weld or bolt per side, adds
    /// bolts or sets weld geometry, then sets material, depth, group geometry and force points, and
    /// finally places the column and the coped beam.
    /// </summary>
    protected internal void ExtractWebAngle(Galretia.PowerConnect.TDLL_Bar Beam, Galretia.PowerConnect.TDLL_Bar Column, Galretia.PowerConnect.TDLL_AngleCleat WebAngle) {
      double Width=Double.NaN;
      double Height=Double.NaN;
      double X=Double.NaN;
      double Y=Double.NaN;
      FConnection.WebConnectingStub.DoubleSided = (WebAngle.Get_DoubleSided() == 0) ? true : false;
      // The column-side (frontal) and beam-side (lateral) flags are independent, so all four
      // weld/bolt combinations are possible; the later branches test these methods rather than the
      // flags.
      if (WebAngle.WeldOnColumnSide) {
        FConnection.WebConnectingStub.FrontalGroup.ConnectionMethod = Enumerators.EConnectionMethod.cmWeld;
      }
      else {
        FConnection.WebConnectingStub.FrontalGroup.ConnectionMethod = Enumerators.EConnectionMethod.cmBolt;
      }
      if (WebAngle.WeldOnBeamSide) {
        FConnection.WebConnectingStub.LateralGroup.ConnectionMethod = Enumerators.EConnectionMethod.cmWeld;
      }
      else {
        FConnection.WebConnectingStub.LateralGroup.ConnectionMethod = Enumerators.EConnectionMethod.cmBolt;
      }
      // The stub type is stBothSides whatever DoubleSided was set to above.
      FConnection.WebConnectingStub.StubType = Enumerators.EStubType.stBothSides;
      double Distance;
      int nBolts;
      AISC_BoltGroup.TBoltGroup BoltGroup;
      TSpecialWeldGroup WeldGroup;
      double Fut, Fnv;
      Galretia.TMaterial Material;
      var WebAngleSection = GetParametricSection(WebAngle.SectionID);
      // The row count comes from the angle's single bolt group and is reused by the lateral loop
      // as well.
      int n1 = WebAngle.Get_BoltGroup().GetNumberOfBoltRows();
      if (FConnection.WebConnectingStub.FrontalGroup.ConnectionMethod == Enumerators.EConnectionMethod.cmBolt) {
        BoltGroup = (AISC_BoltGroup.TBoltGroup)FConnection.WebConnectingStub.FrontalGroup.GetGroup();
        // Adds one bolt per row, taken from bolt 1, and measures Y down from the top of the angle.
        // For example, Length 300 with row distances 40, 70 and 70 gives Y = 260, 190 and 120 mm.
        // X is the leg width B minus bolt 1's horizontal distance.
        for (int LoopEnd = n1, iLeg = 1; iLeg <= LoopEnd; iLeg++) {
          Distance = WebAngle.Get_BoltGroup().GetBoltRow(iLeg).GetHorizontalDistance(1);
          X = WebAngleSection["B"] - Distance;
          var mDistance = WebAngle.Get_BoltGroup().GetBoltRow(iLeg).Get_Distance() ;
          if (iLeg == 1) {
            Y = WebAngle.Get_Length() - (double)mDistance;
          }
          else {
            Y -= (double)mDistance;
          }
          // Bolt 1 supplies the shank diameter as Width and the hole diameter as Height; both are
          // converted to inches in AddBolt's arguments.
          Width = WebAngle.Get_BoltGroup().GetBoltRow(iLeg).GetBolt(1).Get_BoltDiameter();
          Height = WebAngle.Get_BoltGroup().GetBoltRow(iLeg).GetBolt(1).Get_HoleDiameter();
          Fut = PCDecl.Basic.UnitConversion.NPermm2ToKsi(WebAngle.Get_BoltGroup().GetBoltRow(iLeg).GetBolt(1).Get_Fnv());
          Fnv = PCDecl.Basic.UnitConversion.NPermm2ToKsi(WebAngle.Get_BoltGroup().GetBoltRow(iLeg).GetBolt(1).Get_Fnt());
          // Coordinates are kept in millimetres while they accumulate and are converted only here,
          // so the running subtraction of Y is never done in inches.
          BoltGroup.AddBolt(PCDecl.Basic.UnitConversion.MMToInch(X), PCDecl.Basic.UnitConversion.MMToInch(Y), Fut, Fnv, (double)(0.34), PCDecl.Basic.UnitConversion.MMToInch((double)Width), PCDecl.Basic.UnitConversion.MMToInch((double)Height), 0, 0, 0);
        }
      }
      if (FConnection.WebConnectingStub.LateralGroup.ConnectionMethod == Enumerators.EConnectionMethod.cmBolt) {
        BoltGroup = (AISC_BoltGroup.TBoltGroup)FConnection.WebConnectingStub.LateralGroup.GetGroup();
        // Y is rebuilt from the angle length, in the same way as in the frontal loop, because that
        // loop may not have run when the frontal side is welded.
        for (int LoopEnd1 = n1, iRow = 1; iRow <= LoopEnd1; iRow++) {
          Distance = WebAngle.Get_BoltGroup().GetBoltRow(iRow).Get_Distance();
          if (iRow == 1) {
            Y = WebAngle.Get_Length() - Distance;
          }
          else {
            Y -= Distance;
          }
          nBolts = WebAngle.Get_BoltGroup().GetBoltRow(iRow).GetNumberOfBolts();
          // Columns start at 2, so bolt 1 of each row is never added to the lateral group, and a
          // row with zero or one bolt adds nothing. X starts at leg H minus the distance of bolt 2
          // and then steps by each later distance. For example, H 100 with distances 30 and 60
          // gives X = 70 and then 10.
          for (int LoopEnd2 = nBolts, iCol = 2; iCol <= LoopEnd2; iCol++) {
            Distance = WebAngle.Get_BoltGroup().GetBoltRow(iRow).GetHorizontalDistance(iCol);
            if (iCol == 2) {
              X = WebAngleSection["H"] - Distance;
            }
            else {
              X -= Distance;
            }
            Width = WebAngle.Get_BoltGroup().GetBoltRow(iRow).GetBolt(iCol).Get_BoltDiameter();
            Height = WebAngle.Get_BoltGroup().GetBoltRow(iRow).GetBolt(iCol).Get_HoleDiameter();
            Fut = PCDecl.Basic.UnitConversion.NPermm2ToKsi(WebAngle.Get_BoltGroup().GetBoltRow(iRow).GetBolt(iCol).Get_Fnv());
            Fnv = PCDecl.Basic.UnitConversion.NPermm2ToKsi(WebAngle.Get_BoltGroup().GetBoltRow(iRow).GetBolt(iCol).Get_Fnt());
            BoltGroup.AddBolt(PCDecl.Basic.UnitConversion.MMToInch(X), PCDecl.Basic.UnitConversion.MMToInch(Y), Fut, Fnv, (double)(0.34), PCDecl.Basic.UnitConversion.MMToInch((double)Width), PCDecl.Basic.UnitConversion.MMToInch((double)Height), 0, 0, 0);
          }
        }
      }
      // The weld size is aFrontal multiplied by √2 before conversion, so aFrontal 5 mm gives 7.07
      // mm, about 0.278 in. The upper line takes weld lengths 1 and 2, and the lower line takes 4
      // then 3, in that order.
      if (FConnection.WebConnectingStub.FrontalGroup.ConnectionMethod == Enumerators.EConnectionMethod.cmWeld) {
        WeldGroup = (TSpecialWeldGroup)FConnection.WebConnectingStub.FrontalGroup.GetGroup();
        WeldGroup.ElectrodeStrength = WebAngle.Get_WeldGroup().GroupElectrodeStrength;
        WeldGroup.SetUpperGeometry(PCDecl.Basic.UnitConversion.MMToInch((double)(WebAngle.aFrontal * System.Math.Sqrt((double)(2)))), PCDecl.Basic.UnitConversion.MMToInch((double)(WebAngle.Get_WeldGroup().GetWeldLength(1))), PCDecl.Basic.UnitConversion.MMToInch((double)(WebAngle.Get_WeldGroup().GetWeldLength(2))));
        WeldGroup.SetLowerGeometry(PCDecl.Basic.UnitConversion.MMToInch((double)(WebAngle.aFrontal * System.Math.Sqrt((double)(2)))), PCDecl.Basic.UnitConversion.MMToInch((double)(WebAngle.Get_WeldGroup().GetWeldLength(4))), PCDecl.Basic.UnitConversion.MMToInch((double)(WebAngle.Get_WeldGroup().GetWeldLength(3))));
      }
      // The lateral side uses the same scheme with aLateral, lengths 5 and 6 for the upper line,
      // and 8 then 7 for the lower line.
      if (FConnection.WebConnectingStub.LateralGroup.ConnectionMethod == Enumerators.EConnectionMethod.cmWeld) {
        WeldGroup = (TSpecialWeldGroup)FConnection.WebConnectingStub.LateralGroup.GetGroup();
        WeldGroup.ElectrodeStrength = WebAngle.Get_WeldGroup().GroupElectrodeStrength;
        WeldGroup.SetUpperGeometry(PCDecl.Basic.UnitConversion.MMToInch((double)(WebAngle.aLateral * System.Math.Sqrt((double)(2)))), PCDecl.Basic.UnitConversion.MMToInch((double)(WebAngle.Get_WeldGroup().GetWeldLength(5))), PCDecl.Basic.UnitConversion.MMToInch((double)(WebAngle.Get_WeldGroup().GetWeldLength(6))));
        WeldGroup.SetLowerGeometry(PCDecl.Basic.UnitConversion.MMToInch((double)(WebAngle.aLateral * System.Math.Sqrt((double)(2)))), PCDecl.Basic.UnitConversion.MMToInch((double)(WebAngle.Get_WeldGroup().GetWeldLength(8))), PCDecl.Basic.UnitConversion.MMToInch((double)(WebAngle.Get_WeldGroup().GetWeldLength(7))));
      }
      Material = GetMaterial(WebAngle.MaterialID);
      var ColumnSection = GetParametricSection(Column.SectionID);
      var BeamSection = GetParametricSection(Beam.SectionID);
      FConnection.WebConnectingStub.Depth = PCDecl.Basic.UnitConversion.MMToInch(WebAngle.Get_Length());
      // The leg thickness t is passed with the AISC standard when reading Fy and Fu, so both
      // strengths are looked up for that plate thickness.
      FConnection.WebConnectingStub.MaterialProperties.Fy= PCDecl.Basic.UnitConversion.NPermm2ToKsi(Material.Getfy(GalreTia.UBSM.General.Standards.AISC, WebAngleSection["t"]));
      FConnection.WebConnectingStub.MaterialProperties.Fu = PCDecl.Basic.UnitConversion.NPermm2ToKsi(Material.Getfu(GalreTia.UBSM.General.Standards.AISC, WebAngleSection["t"]));
      FConnection.WebConnectingStub.MaterialProperties.E = PCDecl.Basic.UnitConversion.NPermm2ToKsi(Material[GalreTia.UBSM.General.Standards.AISC]);
      // The frontal group spans leg B and the lateral group spans leg H, both of thickness t. Both
      // force points sit at half the angle length, for example 300 mm gives 150 mm, about 5.91 in.
      // The frontal point is offset in x by minus half the beam web thickness.
      FConnection.WebConnectingStub.FrontalGroup.SetGeometry(PCDecl.Basic.UnitConversion.MMToInch(WebAngleSection["B"]), PCDecl.Basic.UnitConversion.MMToInch(WebAngleSection["t"]));
      FConnection.WebConnectingStub.FrontalGroup.SetForcePosition(PCDecl.Basic.UnitConversion.MMToInch((double)(-0.5 * BeamSection["tw"])), PCDecl.Basic.UnitConversion.MMToInch((double)(0.5 * WebAngle.Get_Length())));
      FConnection.WebConnectingStub.LateralGroup.SetGeometry(PCDecl.Basic.UnitConversion.MMToInch(WebAngleSection["H"]), PCDecl.Basic.UnitConversion.MMToInch(WebAngleSection["t"]));
      FConnection.WebConnectingStub.LateralGroup.SetForcePosition(0, PCDecl.Basic.UnitConversion.MMToInch((double)(0.5 * WebAngle.Get_Length())) );
      // For soBeam, the corner is at minus the column's upper bar length and the angle top above
      // the beam reference. For the other orientations, x is minus half the beam web minus half of
      // column H (soMinor) or of B (default). The height adds max(upper bar length, H/2) − H/2 to
      // the angle stack. For example, an upper bar length of 300 with beam H 400 adds 100 mm,
      // while any length up to 200 adds 0.
      switch (FConnection.Column.Orientation) {
        case Enumerators.EColumnOrientation.soBeam:
          FConnection.Column.SetUpperLeftCorner(PCDecl.Basic.UnitConversion.MMToInch((double)(-((Galretia.PowerConnect.TDLL_Bar)Column).Get_UpperBarLength())), PCDecl.Basic.UnitConversion.MMToInch((double)((WebAngle.Get_Length() + WebAngle.Get_UpperDistance()))));
          break;
        case Enumerators.EColumnOrientation.soMinor:
          FConnection.Column.SetUpperLeftCorner(PCDecl.Basic.UnitConversion.MMToInch((double)((-BeamSection["tw"] / 2) - ColumnSection["H"] / 2)), PCDecl.Basic.UnitConversion.MMToInch((double)(System.Math.Max(((Galretia.PowerConnect.TDLL_Bar)Column).Get_UpperBarLength(), BeamSection["H"] / 2) - BeamSection["H"] / 2 + (WebAngle.Get_Length() + WebAngle.Get_UpperDistance() + BeamSection["tf"] + BeamSection["r"]))));
          break;
        default:
          FConnection.Column.SetUpperLeftCorner(PCDecl.Basic.UnitConversion.MMToInch((double)((-BeamSection["tw"] / 2) - ColumnSection["B"] / 2)), PCDecl.Basic.UnitConversion.MMToInch((double)(System.Math.Max(((Galretia.PowerConnect.TDLL_Bar)Column).Get_UpperBarLength(), BeamSection["H"] / 2) - BeamSection["H"] / 2 + (WebAngle.Get_Length() + WebAngle.Get_UpperDistance() + BeamSection["tf"] + BeamSection["r"]))));
          // Only the default branch sets UpperLength, and that value leaves out the angle length
          // that the corner height includes.
          FConnection.Column.UpperLength = PCDecl.Basic.UnitConversion.MMToInch((double)(System.Math.Max(Column.Get_UpperBarLength(), BeamSection["H"] / 2) - BeamSection["H"] / 2 + WebAngle.Get_UpperDistance() + BeamSection["tf"] + BeamSection["r"]));
          break;
      }
      // The beam's lower-left corner sits at the gap in x and at minus the web depth left below
      // the angle stack in y. For example, H 400, upper distance 50, length 200, tf 15 and r 20
      // give −(400 − 285) = −115 mm.
      FConnection.CopedBeam.SetLowerLeftCorner(PCDecl.Basic.UnitConversion.MMToInch((double)(((Galretia.PowerConnect.TDLL_Bar)Beam).Get_Gap())), -PCDecl.Basic.UnitConversion.MMToInch((double)((BeamSection["H"] - (WebAngle.Get_UpperDistance() + WebAngle.Get_Length() + BeamSection["tf"] + BeamSection["r"])))));
    }
    /// <summary>
    /// Fills a single-sided, front-side stub from a connecting tee, with both groups always bolted.
    /// Web bolts go to the lateral group and flange bolts go to the frontal group, and placement
    /// then follows the same pattern as for angles.
    /// </summary>
    protected internal void ExtractWebTee(Galretia.PowerConnect.TDLL_Bar Beam, Galretia.PowerConnect.TDLL_Bar Column, Galretia.PowerConnect.TDLL_ConnectingTee WebTee) {
      double Width;
      double Height;
      double X;
      double Y = Double.NaN;
      FConnection.WebConnectingStub.DoubleSided = false;
      FConnection.WebConnectingStub.FrontalGroup.ConnectionMethod = Enumerators.EConnectionMethod.cmBolt;
      FConnection.WebConnectingStub.LateralGroup.ConnectionMethod = Enumerators.EConnectionMethod.cmBolt;
      FConnection.WebConnectingStub.StubType = Enumerators.EStubType.stFrontSide;
      double Distance;
      AISC_BoltGroup.TBoltGroup BoltGroup;
      double Fut, Fnv;
      Galretia.TMaterial Material;
      var WebTeeSection = GetParametricSection(WebTee.SectionID);
      BoltGroup = (AISC_BoltGroup.TBoltGroup)FConnection.WebConnectingStub.LateralGroup.GetGroup();
      // The strength and diameters of bolt 1 are used for every bolt in its row; each bolt
      // supplies only its own coordinate.
      for (int LoopEnd = WebTee.WebBoltGroup.GetNumberOfBoltRows(), iRow = 1; iRow <= LoopEnd; iRow++) {
        X = WebTee.WebBoltGroup.GetBoltRow(iRow).Origin.x;
        Width = WebTee.WebBoltGroup.GetBoltRow(iRow).GetBolt(1).Get_BoltDiameter();
        Height = WebTee.WebBoltGroup.GetBoltRow(iRow).GetBolt(1).Get_HoleDiameter();
        Fut = PCDecl.Basic.UnitConversion.NPermm2ToKsi(WebTee.WebBoltGroup.GetBoltRow(iRow).GetBolt(1).Get_Fnv());
        Fnv = PCDecl.Basic.UnitConversion.NPermm2ToKsi(WebTee.WebBoltGroup.GetBoltRow(iRow).GetBolt(1).Get_Fnt());
        for (int LoopEnd1 = WebTee.WebBoltGroup.GetBoltRow(iRow).GetNumberOfBolts(), iBolt = 1; iBolt <= LoopEnd1; iBolt++) {
          // Y is measured from the top of the tee, so a coordinate of 50 on a tee of length 250
          // gives 200 mm.
          Distance = WebTee.Length - WebTee.WebBoltGroup.GetBoltRow(iRow).GetBolt(iBolt).Coordinate;
          BoltGroup.AddBolt(PCDecl.Basic.UnitConversion.MMToInch((double)X), PCDecl.Basic.UnitConversion.MMToInch((double)Distance), Fut, Fnv, (double)(0.34), PCDecl.Basic.UnitConversion.MMToInch((double)Width), PCDecl.Basic.UnitConversion.MMToInch((double)Height), 0, 0, 0);
        }
      }
      BoltGroup = (AISC_BoltGroup.TBoltGroup)FConnection.WebConnectingStub.FrontalGroup.GetGroup();
      // The loop bound is fixed at 1, so only the first flange bolt row is read.
      for (int LoopEnd2 = 1, iRow = 1; iRow <= LoopEnd2; iRow++) {
        // Each flange bolt is added twice, mirrored across the flange width. For example, B 200
        // with origin z 40 gives X = 60 and a twin at 200 − 60 = 140.
        X = WebTeeSection["B"] / 2 - WebTee.FlangeBoltGroup.GetBoltRow(iRow).Origin.z;
        Width = WebTee.FlangeBoltGroup.GetBoltRow(iRow).GetBolt(1).Get_BoltDiameter();
        Height = WebTee.FlangeBoltGroup.GetBoltRow(iRow).GetBolt(1).Get_HoleDiameter();
        Fut = PCDecl.Basic.UnitConversion.NPermm2ToKsi(WebTee.FlangeBoltGroup.GetBoltRow(iRow).GetBolt(1).Get_Fnv());
        Fnv = PCDecl.Basic.UnitConversion.NPermm2ToKsi(WebTee.FlangeBoltGroup.GetBoltRow(iRow).GetBolt(1).Get_Fnt());
        for (int LoopEnd3 = WebTee.FlangeBoltGroup.GetBoltRow(iRow).GetNumberOfBolts(), iBolt = 1; iBolt <= LoopEnd3; iBolt++) {
          Y = WebTee.FlangeBoltGroup.GetBoltRow(iRow).GetBolt(iBolt).Coordinate;
          BoltGroup.AddBolt(PCDecl.Basic.UnitConversion.MMToInch((double)X), PCDecl.Basic.UnitConversion.MMToInch((double)Y), Fut, Fnv, (double)(0.34), PCDecl.Basic.UnitConversion.MMToInch((double)Width), PCDecl.Basic.UnitConversion.MMToInch((double)Height), 0, 0, 0);
          BoltGroup.AddBolt(PCDecl.Basic.UnitConversion.MMToInch((double)(WebTeeSection["B"] - X)), PCDecl.Basic.UnitConversion.MMToInch((double)Y), Fut, Fnv, (double)(0.34), PCDecl.Basic.UnitConversion.MMToInch((double)Width), PCDecl.Basic.UnitConversion.MMToInch((double)Height), 0, 0, 0);
        }
      }
      Material = GetMaterial(WebTee.MaterialID);
      var ColumnSection = GetParametricSection(Column.SectionID);
      var BeamSection = GetParametricSection(Beam.SectionID);
      FConnection.WebConnectingStub.Depth = PCDecl.Basic.UnitConversion.MMToInch(WebTee.Length);
      // Material strengths are read at the tee web thickness tw, even though the frontal group
      // below uses the flange thickness tf.
      FConnection.WebConnectingStub.MaterialProperties.Fy = PCDecl.Basic.UnitConversion.NPermm2ToKsi(Material.Getfy(GalreTia.UBSM.General.Standards.AISC, WebTeeSection["tw"]));
      FConnection.WebConnectingStub.MaterialProperties.Fu = PCDecl.Basic.UnitConversion.NPermm2ToKsi(Material.Getfu(GalreTia.UBSM.General.Standards.AISC, WebTeeSection["tw"]));
      FConnection.WebConnectingStub.MaterialProperties.E = PCDecl.Basic.UnitConversion.NPermm2ToKsi(Material[GalreTia.UBSM.General.Standards.AISC]);
      FConnection.WebConnectingStub.FrontalGroup.SetGeometry(PCDecl.Basic.UnitConversion.MMToInch(WebTeeSection["B"]), PCDecl.Basic.UnitConversion.MMToInch(WebTeeSection["tf"]));
      // The frontal force point lies at half of (B + tw) in x; the lateral group spans the tee's
      // Depth property at web thickness tw.
      FConnection.WebConnectingStub.FrontalGroup.SetForcePosition(PCDecl.Basic.UnitConversion.MMToInch((double)(0.5 * (WebTeeSection["B"] + WebTeeSection["tw"]))), PCDecl.Basic.UnitConversion.MMToInch((double)(0.5 * WebTee.Length)));
      FConnection.WebConnectingStub.LateralGroup.SetGeometry(PCDecl.Basic.UnitConversion.MMToInch((double)(WebTee.Depth)), PCDecl.Basic.UnitConversion.MMToInch(WebTeeSection["tw"]));
      FConnection.WebConnectingStub.LateralGroup.SetForcePosition(0, PCDecl.Basic.UnitConversion.MMToInch((double)(0.5 * WebTee.Length)));
      // The same placement as for angles, using the tee length and DistanceToUpperFlange; unlike
      // the angle case, the minor and default heights add no tf + r.
      switch (FConnection.Column.Orientation) {
        case Enumerators.EColumnOrientation.soBeam:
          FConnection.Column.SetUpperLeftCorner(PCDecl.Basic.UnitConversion.MMToInch((double)(-Column.Get_UpperBarLength())), PCDecl.Basic.UnitConversion.MMToInch((double)(WebTee.Length + WebTee.DistanceToUpperFlange)));
          break;
        case Enumerators.EColumnOrientation.soMinor:
          FConnection.Column.SetUpperLeftCorner(PCDecl.Basic.UnitConversion.MMToInch((double)((-BeamSection["tw"] / 2) - ColumnSection["H"] / 2)), PCDecl.Basic.UnitConversion.MMToInch((double)(System.Math.Max(Column.Get_UpperBarLength(), BeamSection["H"] / 2) - BeamSection["H"] / 2 + (WebTee.Length + WebTee.DistanceToUpperFlange))));
          break;
        default:
          FConnection.Column.SetUpperLeftCorner(PCDecl.Basic.UnitConversion.MMToInch((double)((-BeamSection["tw"] / 2) - ColumnSection["B"] / 2)), PCDecl.Basic.UnitConversion.MMToInch((double)(System.Math.Max(Column.Get_UpperBarLength(), BeamSection["H"] / 2) - BeamSection["H"] / 2 + (WebTee.Length + WebTee.DistanceToUpperFlange))));
          FConnection.Column.UpperLength = PCDecl.Basic.UnitConversion.MMToInch((double)(System.Math.Max(Column.Get_UpperBarLength(), BeamSection["H"] / 2) - BeamSection["H"] / 2 + WebTee.DistanceToUpperFlange));
          break;
      }
      // Here the beam corner height is −H + DistanceToUpperFlange + Length, again without tf or r.
      // For example, H 400, distance 60 and length 250 give −90 mm.
      FConnection.CopedBeam.SetLowerLeftCorner(PCDecl.Basic.UnitConversion.MMToInch((double)(Beam.Get_Gap())), PCDecl.Basic.UnitConversion.MMToInch((double)((-BeamSection["H"] + (WebTee.DistanceToUpperFlange + WebTee.Length)))));
    }
    /// <summary>
    /// Sets the beam's strengths, cope data and section geometry. Web strengths use tw and flange
    /// strengths use tf; E is not set for the beam. The upper and lower cope flags each travel with
    /// their own length and height, converted to inches.
    /// </summary>
    protected internal void ExtractCopedBeam(Galretia.PowerConnect.TDLL_Bar Beam) {
      Galretia.TMaterial Material = GetMaterial(Beam.MaterialID);
      var BeamSection = GetParametricSection(Beam.SectionID);
      FConnection.CopedBeam.Section.WebProperties.Fy = PCDecl.Basic.UnitConversion.NPermm2ToKsi(Material.Getfy(GalreTia.UBSM.General.Standards.AISC, BeamSection["tw"]));
      FConnection.CopedBeam.Section.WebProperties.Fu = PCDecl.Basic.UnitConversion.NPermm2ToKsi(Material.Getfu(GalreTia.UBSM.General.Standards.AISC, BeamSection["tw"]));
      FConnection.CopedBeam.Section.FlangeProperties.Fy = PCDecl.Basic.UnitConversion.NPermm2ToKsi(Material.Getfy(GalreTia.UBSM.General.Standards.AISC, BeamSection["tf"]));
      FConnection.CopedBeam.Section.FlangeProperties.Fu = PCDecl.Basic.UnitConversion.NPermm2ToKsi(Material.Getfu(GalreTia.UBSM.General.Standards.AISC, BeamSection["tf"]));
      FConnection.CopedBeam.Section.SetCopedFlanges(Beam.Get_WithUpperCope(), PCDecl.Basic.UnitConversion.MMToInch(Beam.Get_LengthUpperCope()), PCDecl.Basic.UnitConversion.MMToInch(Beam.Get_HeightUpperCope()), Beam.Get_WithLowerCope(), PCDecl.Basic.UnitConversion.MMToInch(Beam.Get_LengthLowerCope()), PCDecl.Basic.UnitConversion.MMToInch(Beam.Get_HeightLowerCope()));
      FConnection.CopedBeam.Section.SetGeometry(PCDecl.Basic.UnitConversion.MMToInch(BeamSection["B"]), PCDecl.Basic.UnitConversion.MMToInch(BeamSection["H"]), PCDecl.Basic.UnitConversion.MMToInch(BeamSection["tw"]), PCDecl.Basic.UnitConversion.MMToInch(BeamSection["tf"]), PCDecl.Basic.UnitConversion.MMToInch(BeamSection["r"]));
    }
    /// <summary>
    /// Sets the column section geometry and strengths, with E set only on the web properties. It
    /// then chooses the orientation that ExtractWebAngle and ExtractWebTee switch on when placing
    /// the column.
    /// </summary>
    protected internal void ExtractColumn(Galretia.PowerConnect.TDLL_Bar Column) {
      var ColumnSection = GetParametricSection(Column.SectionID);
      FConnection.Column.Section.SetGeometry(PCDecl.Basic.UnitConversion.MMToInch(ColumnSection["B"]), PCDecl.Basic.UnitConversion.MMToInch(ColumnSection["H"]), PCDecl.Basic.UnitConversion.MMToInch(ColumnSection["tw"]), PCDecl.Basic.UnitConversion.MMToInch(ColumnSection["tf"]), PCDecl.Basic.UnitConversion.MMToInch(ColumnSection["r"]));
      Galretia.TMaterial Material = GetMaterial(Column.MaterialID);
      FConnection.Column.Section.WebProperties.Fy = PCDecl.Basic.UnitConversion.NPermm2ToKsi(Material.Getfy(GalreTia.UBSM.General.Standards.AISC, ColumnSection["tw"]));
      FConnection.Column.Section.WebProperties.Fu = PCDecl.Basic.UnitConversion.NPermm2ToKsi(Material.Getfu(GalreTia.UBSM.General.Standards.AISC, ColumnSection["tw"]));
      FConnection.Column.Section.WebProperties.E = PCDecl.Basic.UnitConversion.NPermm2ToKsi(Material[GalreTia.UBSM.General.Standards.AISC]);
      FConnection.Column.Section.FlangeProperties.Fy = PCDecl.Basic.UnitConversion.NPermm2ToKsi(Material.Getfy(GalreTia.UBSM.General.Standards.AISC, ColumnSection["tf"]));
      FConnection.Column.Section.FlangeProperties.Fu = PCDecl.Basic.UnitConversion.NPermm2ToKsi(Material.Getfu(GalreTia.UBSM.General.Standards.AISC, ColumnSection["tf"]));
      // The bar-type check comes first, so a supporting beam is treated as soBeam even when its
      // weak-axis flag is set.
      // Bar types are TTypeBar's numbers plus one (4 a column base, 5 a carrier beam, 7 a secondary tube).
      if (Column.Get_BarType() == (int)Galretia.TTypeBar.CarrierBeamType + 1) {
        FConnection.Column.Orientation = Enumerators.EColumnOrientation.soBeam;
      }
      else if (Column.Get_WeakAxis()) {
        FConnection.Column.Orientation = Enumerators.EColumnOrientation.soMinor;
      }
      else {
        FConnection.Column.Orientation = Enumerators.EColumnOrientation.soMajor;
      }
    }
    /// <summary>
    /// The material and section lists go straight to TExchangeConnection; nothing else is set up
    /// here, so FConnection is still null after construction.
    /// </summary>
    public TExchange_Common_SSC_FMC(ArrayList matList, ArrayList sectionList) : base(matList, sectionList)
    {
    }
  }
}
