/*
 * Converts a connection from a host model, given in millimetres, newtons and kilonewtons, into an
 * AISC beam splice bolted through the web and optionally the flanges, in inches, kips and ksi, and
 * rates it against each load combination. ExtractData scans the connection's bars for the beam and
 * its bolted plates. It then fills a fresh TBeamSplice_FMC with plate sizes, material strengths,
 * bolt positions, the beam section and the flange welds. Calculate calls ExtractData first, then
 * for each combination rotates the bar's axial and shear forces, passes them with the moment to
 * the splice, runs the check and keeps the highest usage ratio. The splice lives in a field, so
 * Calculate relies on ExtractData having just rebuilt it from the same connection.
 */
namespace AISC_Exchange_FMC_BeamSplice {

using System;

using Galretia;
using GalreTia;
using Galretia.Units;
using Galretia.PowerConnect;
using PCDecl.Basic;
using AISC_Exchange_Connection;
using Enumerators;
using AISC_CommonClasses;
using AISC_BoltGroup;
using AISC_FMC_BeamSplice;

[Borland.Delphi.TUnitNameAttribute("AISC_Exchange_FMC_BeamSplice")]
public class TExchange_FMC_BeamSplice
  : TExchangeConnection {
  /// <summary>
  /// Replaced on every ExtractData call; Calculate reads it only after extraction has returned
  /// true.
  /// </summary>
  internal TBeamSplice_FMC BeamSpliceConnection;
  /// <summary>
  /// Returns false when no bar of type 1 or 2 or no web bolted plate is found; otherwise fills the
  /// splice's plates, bolts, beam section and welds and returns true.
  /// </summary>
  protected internal override bool ExtractData(TDLL_Connection ExcConnection) {
    int i, j;
    TDLL_WebBoltedPlate web_bolted_plate;
    double edge_distance;
    bool extract_successful = false;
    // Created before the early return, so even a failed extraction leaves a new, unfilled splice
    // in the field.
    BeamSpliceConnection = new TBeamSplice_FMC();
    TDLL_Element connected_element;
    TDLL_FlangeBoltedPlate upper_flange_bolted_plate = null;
    TDLL_FlangeBoltedPlate lower_flange_bolted_plate = null;
    web_bolted_plate = null;
    TDLL_Bar data_beam = null;
    // Only bars of type 1 or 2 are read. Elements from all such bars are collected, and a later
    // element of the same kind replaces an earlier one, so data_beam ends as the last qualifying
    // bar.
    for (i = 0; i <= ExcConnection.Get_NumberOfBars() - 1; i++) {
      if (ExcConnection.Get_Bar(i).Get_BarType() < 1 || ExcConnection.Get_Bar(i).Get_BarType() >= 3) {
        continue;
      }
      data_beam = (TDLL_Bar)ExcConnection.Get_Bar(i);
      // Connected elements are indexed from 1, unlike bars, which start at 0.
      for (j = 1; j <= data_beam.GetNumberOfConnectedElements(); j++) {
        connected_element = data_beam.GetConnectedElement(j);
        if (connected_element is TDLL_WebBoltedPlate) {
          web_bolted_plate = (TDLL_WebBoltedPlate)connected_element;
        }
        else if (connected_element is TDLL_FlangeBoltedPlate) {
          // Position 1 marks the upper flange plate; any other position value is taken as the
          // lower one.
          if (connected_element.Get_Position() == 1) {
            upper_flange_bolted_plate = (TDLL_FlangeBoltedPlate)connected_element;
          }
          else {
            lower_flange_bolted_plate = (TDLL_FlangeBoltedPlate)connected_element;
          }
        }
      }
    }

    // Flange plates are optional at this point; only the beam and the web plate are required.
    if ((TDLL_Bar)data_beam == null || (TDLL_WebBoltedPlate)web_bolted_plate == null) {
      //They aren't present then we just jump out of the extraction subroutine
      return extract_successful;
    }

    TMaterial material;

    material = GetMaterial(web_bolted_plate.MaterialID);
    // Lengths go from millimetres to inches, and only half of the plate length is stored under
    // dimension 4.
    BeamSpliceConnection.WebPlate.set_Dimension((EDimensions)1, UnitConversion.MMToInch(web_bolted_plate.Get_Width()));
    BeamSpliceConnection.WebPlate.set_Dimension((EDimensions)4, UnitConversion.MMToInch(0.5 * web_bolted_plate.Get_Length()));
    BeamSpliceConnection.WebPlate.set_Dimension((EDimensions)5, UnitConversion.MMToInch(web_bolted_plate.Get_Thickness()));
    // Yield and tensile strengths are looked up under the AISC standard for the plate's own
    // thickness and converted from N/mm² to ksi.
    BeamSpliceConnection.WebPlate.MaterialProperties.Fy = UnitConversion.NPermm2ToKsi(material.Getfy(GalreTia.UBSM.General.Standards.AISC, web_bolted_plate.Get_Thickness()));
    BeamSpliceConnection.WebPlate.MaterialProperties.Fu = UnitConversion.NPermm2ToKsi(material.Getfu(GalreTia.UBSM.General.Standards.AISC, web_bolted_plate.Get_Thickness()));
    BeamSpliceConnection.WebPlate.SetUpBoundary();
    BeamSpliceConnection.BeamGap = UnitConversion.MMToInch(data_beam.Get_Gap());

    //Major data for the web plate bolts:
    double Fnv, Fnt, BoltDiameter, HoleDiameter, horizontal_distance, accumulate_distance, vertical_distance;
    TBoltGroup bolt_group;

    bolt_group = BeamSpliceConnection.WebPlate.BoltGroup;
    // Rows are positioned by summing each row's distance, so rows with distances of 40 and 70 mm
    // sit at 40 and 110 mm.
    accumulate_distance = 0;
    for (i = 1; i <= web_bolted_plate.Get_BoltGroup().GetNumberOfBoltRows(); i++) {
      vertical_distance = web_bolted_plate.Get_BoltGroup().GetBoltRow(i).Get_Distance();
      accumulate_distance = accumulate_distance + vertical_distance;
      // The horizontal position restarts at the plate width for each row, and each bolt's
      // horizontal distance is subtracted in turn. A width of 200 with distances of 50 and 70
      // places bolts at 150 and 80 mm.
      horizontal_distance = web_bolted_plate.Get_Width();
      for (j = 1; j <= web_bolted_plate.Get_BoltGroup().GetBoltRow(i).GetNumberOfBolts(); j++) {
        edge_distance = web_bolted_plate.Get_BoltGroup().GetBoltRow(i).GetHorizontalDistance(j);
        horizontal_distance = horizontal_distance - edge_distance;
        BoltDiameter = web_bolted_plate.Get_BoltGroup().GetBoltRow(i).GetBolt(j).Get_BoltDiameter();
        HoleDiameter = web_bolted_plate.Get_BoltGroup().GetBoltRow(i).GetBolt(j).Get_HoleDiameter();
        Fnv = UnitConversion.NPermm2ToKsi(web_bolted_plate.Get_BoltGroup().GetBoltRow(i).GetBolt(j).Get_Fnv());
        Fnt = UnitConversion.NPermm2ToKsi(web_bolted_plate.Get_BoltGroup().GetBoltRow(i).GetBolt(j).Get_Fnt());
        // Every bolt gets the constant 0.34 and three trailing zeros; diameters are converted to
        // inches and Fnv and Fnt to ksi.
        bolt_group.AddBolt(UnitConversion.MMToInch(accumulate_distance), UnitConversion.MMToInch(horizontal_distance), Fnv, Fnt, 0.34, UnitConversion.MMToInch(BoltDiameter), UnitConversion.MMToInch(HoleDiameter), 0.0, 0.0, 0.0);
      }
    }

    // Flange plates count only when both the upper and lower plates are present. With just one,
    // the splice is handled as web-only and neither flange plate is filled.
    if ((TDLL_FlangeBoltedPlate)upper_flange_bolted_plate != null && (TDLL_FlangeBoltedPlate)lower_flange_bolted_plate != null) {
      BeamSpliceConnection.BoltedToFlanges = true;
    }
    else {
      BeamSpliceConnection.BoltedToFlanges = false;
    }

    //Now extracting the data for the upper flange
    TBoltGroup PlBolts;
    if (BeamSpliceConnection.BoltedToFlanges) {
      material = GetMaterial(upper_flange_bolted_plate.MaterialID);
      BeamSpliceConnection.UpperPlate.set_Dimension((EDimensions)1, UnitConversion.MMToInch(upper_flange_bolted_plate.Get_Width()));
      BeamSpliceConnection.UpperPlate.set_Dimension((EDimensions)4, UnitConversion.MMToInch(0.5 * upper_flange_bolted_plate.Get_Length()));
      BeamSpliceConnection.UpperPlate.set_Dimension((EDimensions)5, UnitConversion.MMToInch(upper_flange_bolted_plate.Get_Thickness()));      
      BeamSpliceConnection.UpperPlate.MaterialProperties.Fy = UnitConversion.NPermm2ToKsi(material.Getfy(GalreTia.UBSM.General.Standards.AISC, upper_flange_bolted_plate.Get_Thickness()));
      BeamSpliceConnection.UpperPlate.MaterialProperties.Fu = UnitConversion.NPermm2ToKsi(material.Getfu(GalreTia.UBSM.General.Standards.AISC, upper_flange_bolted_plate.Get_Thickness()));
      BeamSpliceConnection.UpperPlate.SetUpBoundary();
      material = GetMaterial(lower_flange_bolted_plate.MaterialID);
      BeamSpliceConnection.LowerPlate.set_Dimension((EDimensions)1, UnitConversion.MMToInch(lower_flange_bolted_plate.Get_Width()));
      BeamSpliceConnection.LowerPlate.set_Dimension((EDimensions)4, UnitConversion.MMToInch(0.5 * lower_flange_bolted_plate.Get_Length()));
      BeamSpliceConnection.LowerPlate.set_Dimension((EDimensions)5, UnitConversion.MMToInch(lower_flange_bolted_plate.Get_Thickness()));
      BeamSpliceConnection.LowerPlate.MaterialProperties.Fy = UnitConversion.NPermm2ToKsi(material.Getfy(GalreTia.UBSM.General.Standards.AISC, lower_flange_bolted_plate.Get_Thickness()));
      BeamSpliceConnection.LowerPlate.MaterialProperties.Fu = UnitConversion.NPermm2ToKsi(material.Getfu(GalreTia.UBSM.General.Standards.AISC, lower_flange_bolted_plate.Get_Thickness()));
      BeamSpliceConnection.LowerPlate.SetUpBoundary();
      PlBolts = BeamSpliceConnection.UpperPlate.BoltGroup;
      accumulate_distance = 0;
      // Each flange row yields two bolts, read as bolts 1 and 2, placed symmetrically about the
      // plate's centre line using half of the row's first horizontal distance.
      for (i = 1; i <= upper_flange_bolted_plate.Get_BoltGroup().GetNumberOfBoltRows(); i++) {
        vertical_distance = upper_flange_bolted_plate.Get_BoltGroup().GetBoltRow(i).Get_Distance();
        edge_distance = upper_flange_bolted_plate.Get_BoltGroup().GetBoltRow(i).GetHorizontalDistance(1);
        accumulate_distance = accumulate_distance + vertical_distance;
        //Adding the far bolts
        horizontal_distance = 0.5 * upper_flange_bolted_plate.Get_Width() + 0.5 * edge_distance;
        BoltDiameter = upper_flange_bolted_plate.Get_BoltGroup().GetBoltRow(i).GetBolt(1).Get_BoltDiameter();
        HoleDiameter = upper_flange_bolted_plate.Get_BoltGroup().GetBoltRow(i).GetBolt(1).Get_HoleDiameter();
        Fnv = UnitConversion.NPermm2ToKsi(upper_flange_bolted_plate.Get_BoltGroup().GetBoltRow(i).GetBolt(1).Get_Fnv());
        Fnt = UnitConversion.NPermm2ToKsi(upper_flange_bolted_plate.Get_BoltGroup().GetBoltRow(i).GetBolt(1).Get_Fnt());
        PlBolts.AddBolt(UnitConversion.MMToInch(accumulate_distance), UnitConversion.MMToInch(horizontal_distance), Fnv, Fnt, 0.34, UnitConversion.MMToInch(BoltDiameter), UnitConversion.MMToInch(HoleDiameter), 0.0, 0.0, 0.0);
        BoltDiameter = upper_flange_bolted_plate.Get_BoltGroup().GetBoltRow(i).GetBolt(2).Get_BoltDiameter();
        HoleDiameter = upper_flange_bolted_plate.Get_BoltGroup().GetBoltRow(i).GetBolt(2).Get_HoleDiameter();
        Fnv = UnitConversion.NPermm2ToKsi(upper_flange_bolted_plate.Get_BoltGroup().GetBoltRow(i).GetBolt(2).Get_Fnv());
        Fnt = UnitConversion.NPermm2ToKsi(upper_flange_bolted_plate.Get_BoltGroup().GetBoltRow(i).GetBolt(2).Get_Fnt());
        //Adding the original near bolts
        horizontal_distance = 0.5 * upper_flange_bolted_plate.Get_Width() - 0.5 * edge_distance;
        PlBolts.AddBolt(UnitConversion.MMToInch(accumulate_distance), UnitConversion.MMToInch(horizontal_distance), Fnv, Fnt, 0.34, UnitConversion.MMToInch(BoltDiameter), UnitConversion.MMToInch(HoleDiameter), 0.0, 0.0, 0.0);
      }
      // The lower plate repeats the same pattern with its own rows, and its vertical sum restarts
      // at zero.
      PlBolts = BeamSpliceConnection.LowerPlate.BoltGroup;
      accumulate_distance = 0;
      for (i = 1; i <= lower_flange_bolted_plate.Get_BoltGroup().GetNumberOfBoltRows(); i++) {
        vertical_distance = lower_flange_bolted_plate.Get_BoltGroup().GetBoltRow(i).Get_Distance();
        edge_distance = lower_flange_bolted_plate.Get_BoltGroup().GetBoltRow(i).GetHorizontalDistance(1);
        accumulate_distance = accumulate_distance + vertical_distance;
        //Adding the far bolts
        horizontal_distance = 0.5 * lower_flange_bolted_plate.Get_Width() + 0.5 * edge_distance;
        BoltDiameter = lower_flange_bolted_plate.Get_BoltGroup().GetBoltRow(i).GetBolt(1).Get_BoltDiameter();
        HoleDiameter = lower_flange_bolted_plate.Get_BoltGroup().GetBoltRow(i).GetBolt(1).Get_HoleDiameter();
        Fnv = UnitConversion.NPermm2ToKsi(lower_flange_bolted_plate.Get_BoltGroup().GetBoltRow(i).GetBolt(1).Get_Fnv());
        Fnt = UnitConversion.NPermm2ToKsi(lower_flange_bolted_plate.Get_BoltGroup().GetBoltRow(i).GetBolt(1).Get_Fnt());
        PlBolts.AddBolt(UnitConversion.MMToInch(accumulate_distance), UnitConversion.MMToInch(horizontal_distance), Fnv, Fnt, 0.34, UnitConversion.MMToInch(BoltDiameter), UnitConversion.MMToInch(HoleDiameter), 0.0, 0.0, 0.0);
        BoltDiameter = lower_flange_bolted_plate.Get_BoltGroup().GetBoltRow(i).GetBolt(2).Get_BoltDiameter();
        HoleDiameter = lower_flange_bolted_plate.Get_BoltGroup().GetBoltRow(i).GetBolt(2).Get_HoleDiameter();
        Fnv = UnitConversion.NPermm2ToKsi(lower_flange_bolted_plate.Get_BoltGroup().GetBoltRow(i).GetBolt(2).Get_Fnv());
        Fnt = UnitConversion.NPermm2ToKsi(lower_flange_bolted_plate.Get_BoltGroup().GetBoltRow(i).GetBolt(2).Get_Fnt());
        //Adding the original near bolts
        horizontal_distance = 0.5 * lower_flange_bolted_plate.Get_Width() - 0.5 * edge_distance;
        PlBolts.AddBolt(UnitConversion.MMToInch(accumulate_distance), UnitConversion.MMToInch(horizontal_distance), Fnv, Fnt, 0.34, UnitConversion.MMToInch(BoltDiameter), UnitConversion.MMToInch(HoleDiameter), 0.0, 0.0, 0.0);
      }
    }

    //Now extracting the parameters for the beam
    TParametricSection parametric_section;
    // The five section values are converted to inches and passed in the order of keys B, H, tw, tf
    // and r.
    parametric_section = GetParametricSection(data_beam.SectionID);
    BeamSpliceConnection.Beam.Section.SetGeometry( 
      UnitConversion.MMToInch((double)parametric_section["B"]),
      UnitConversion.MMToInch((double)parametric_section["H"]),
      UnitConversion.MMToInch((double)parametric_section["tw"]),
      UnitConversion.MMToInch((double)parametric_section["tf"]),
      UnitConversion.MMToInch((double)parametric_section["r"]));
    material = GetMaterial(data_beam.MaterialID);
    // Web and flange strengths are looked up separately because the material lookup takes a
    // thickness, and tw and tf can differ.
    BeamSpliceConnection.Beam.Section.WebProperties.Fy = UnitConversion.NPermm2ToKsi(material.Getfy(GalreTia.UBSM.General.Standards.AISC, parametric_section["tw"]));
    BeamSpliceConnection.Beam.Section.WebProperties.Fu = UnitConversion.NPermm2ToKsi(material.Getfu(GalreTia.UBSM.General.Standards.AISC, parametric_section["tw"]));
    BeamSpliceConnection.Beam.Section.FlangeProperties.Fy = UnitConversion.NPermm2ToKsi(material.Getfy(GalreTia.UBSM.General.Standards.AISC, parametric_section["tf"]));
    BeamSpliceConnection.Beam.Section.FlangeProperties.Fu = UnitConversion.NPermm2ToKsi(material.Getfu(GalreTia.UBSM.General.Standards.AISC, parametric_section["tf"]));
    // And the fillets
    BeamSpliceConnection.UpperFlangeWelds.ElectrodeStrength = data_beam.GetWelds().GetElectrodeStrength(1);
    // Throat and length are converted to inches, while the electrode strength above is copied as
    // given. Weld index 1 supplies the upper flange welds and index 8 the lower.
    BeamSpliceConnection.UpperFlangeWelds.EffectiveThroat = UnitConversion.MMToInch(data_beam.GetWelds().GetThroat(1));
    BeamSpliceConnection.UpperFlangeWelds.WeldType = (EWeldType)data_beam.GetWelds().GetWeldTypeInt(1);
    BeamSpliceConnection.UpperFlangeWelds.set_Longitude(1, UnitConversion.MMToInch(data_beam.GetWelds().GetWeldLength(1)));

    BeamSpliceConnection.LowerFlangeWelds.ElectrodeStrength = data_beam.GetWelds().GetElectrodeStrength(8);
    BeamSpliceConnection.LowerFlangeWelds.EffectiveThroat = UnitConversion.MMToInch(data_beam.GetWelds().GetThroat(8));
    BeamSpliceConnection.LowerFlangeWelds.WeldType = (EWeldType)data_beam.GetWelds().GetWeldTypeInt(8);
    BeamSpliceConnection.LowerFlangeWelds.set_Longitude(1, UnitConversion.MMToInch(data_beam.GetWelds().GetWeldLength(8)));

    extract_successful = true;

    return extract_successful;
  }

  /// <summary>
  /// Returns the largest usage ratio over all load combinations, or -1.0 when there are no bars,
  /// extraction fails or the bar has no combinations.
  /// </summary>
  public override double Calculate(TDLL_Connection ExcConnection, int SubCodeIndex) {
    int i;
    TDLL_Bar data_bar;
    double N, V, M;
    double angle, Nh, Ne;
    double result = -1.0;
    if (ExcConnection.Get_NumberOfBars() > 0 && ExtractData(ExcConnection)) {
      data_bar = null;
      // Stops at the first bar of type 1 or 2.
      for (i = 0; (TDLL_Bar)data_bar == null && i < ExcConnection.Get_NumberOfBars(); i++) {
        if (ExcConnection.Get_Bar(i).Get_BarType() < 1 || ExcConnection.Get_Bar(i).Get_BarType() >= 3) {
          continue;
        }
        data_bar = (TDLL_Bar)ExcConnection.Get_Bar(i);
      }

      // Combinations are numbered from 1; forces arrive in kN and kN·m and are converted to kips
      // and kip-inches.
      for (i = 1; i <= data_bar.GetNumberOfCombinations(); i++) {
        N = UnitConversion.KNToKip(data_bar.GetN(i, false));
        V = UnitConversion.KNToKip(data_bar.GetV(i, false));

        // Forces are rotated by the bar's second angle less a right angle. At π/2 the angle is 0,
        // giving Nh = N and Ne = V; at π it is π/2, giving Nh = -V and Ne = N.
        angle = data_bar.Get_Angle2() - Math.PI / 2;
        Nh = N * MathTools.CalcCos(angle) - V * MathTools.CalcSin(angle);
        Ne = V * MathTools.CalcCos(angle) + N * MathTools.CalcSin(angle);
        M = UnitConversion.KNmToKipIn(data_bar.GetM(i, false));

        BeamSpliceConnection.SetForce(Nh, Ne, M);
        // SubCodeIndex 1 selects check mode 1; any other value selects mode 2.
        if (SubCodeIndex == 1) {
          BeamSpliceConnection.Calculate((short)1);
        }
        else {
          BeamSpliceConnection.Calculate((short)2);
        }

        // Math.Max starting from -1.0 keeps the worst ratio across combinations, so each new
        // combination can only raise the result.
        result = Math.Max(result, BeamSpliceConnection.MostCriticalCheck.UsageRatio());
      }
    }
    return result;
  }

  /// <summary>
  /// Both lists are handed unchanged to the base constructor.
  /// </summary>
  public TExchange_FMC_BeamSplice(System.Collections.ArrayList matList, System.Collections.ArrayList sectionList)
    : base(matList, sectionList) {
  }

  /// <summary>
  /// Forces the type initializer of the unit class to run before this class is first used.
  /// </summary>
  static TExchange_FMC_BeamSplice() {
    global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AISC_Exchange_FMC_BeamSplice.Units.AISC_Exchange_FMC_BeamSplice).TypeHandle);
  }

}
}
