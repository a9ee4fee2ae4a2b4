/*
 * Builds an AISC single plate shear connection model from a host connection, checks it for each
 * load combination and returns the highest usage ratio found. ExtractData scans the bars for a
 * column and a beam carrying a fin plate. It converts bolts, sections, materials, welds and column
 * geometry from millimetres and N/mm² to inches and ksi, and stores the result in the SinglePlate
 * field. Calculate depends on that field, so it runs ExtractData first. It then rotates each
 * combination's beam forces and runs the model under LRFD or ASD.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using PCDecl.Basic;
using Galretia.PowerConnect;
using AISC_SSC_SinglePlate;
using Borland.Delphi;


namespace AISC_Exchange_SSC_SinglePlate
{
    [TUnitName("AISC_Exchange_SSC_SinglePlate")]
    public class TExchange_SSC_SinglePlate : AISC_Exchange_Connection.TExchangeConnection
    {
        /// <summary>
        /// Replaced by a new instance at the start of every ExtractData call, even when extraction
        /// fails, so values never carry over from an earlier connection.
        /// </summary>
        internal TSinglePlate_SSC SinglePlate;

        /// <summary>
        /// Returns true only when both a fin plate and a column bar were found; only then is
        /// SinglePlate fully populated and geometrically set up.
        /// </summary>
        protected internal override bool ExtractData(TDLL_Connection ExcConnection)
        {
            bool Result = default;
            SinglePlate = new TSinglePlate_SSC();

            int i = 0;
            TDLL_FinPlate FinPlate = null;
            TDLL_Bar Beam = null;
            TDLL_Bar Column = null;

            //Get FinPlate and beam and column.
            FinPlate = null;
            // Bars are indexed from 0 here, while connected elements, bolt rows, bolts and
            // combinations below are indexed from 1.
            for (int count = 0; count < ExcConnection.Get_NumberOfBars(); count++)
            {
                int GetBarType = ExcConnection.Get_Bar(count).Get_BarType();
                // Bar types 3 and 5 count as columns and types 1 and 2 as beams; if several bars
                // match, the last one scanned is kept.
                if (GetBarType == 3 || GetBarType == 5)
                {
                    Column = ExcConnection.Get_Bar(count);
                }
                else if (GetBarType >= 1 && GetBarType < 3)
                {
                    Beam = ExcConnection.Get_Bar(count);
                    // The FinPlate == null condition stops the search at the first fin plate, and
                    // later beams cannot replace it.
                    for (i = 1; i <= Beam.GetNumberOfConnectedElements() && FinPlate == null; i += 1)
                    {
                        TDLL_Element el = Beam.GetConnectedElement(i);
                        if (el is TDLL_FinPlate)
                        {
                            FinPlate = (TDLL_FinPlate)el;
                        }
                    }
                }
            }

            // Without a fin plate or a column nothing is set up and false is returned, so Calculate yields -1.
            if (FinPlate != null && Column != null)
            {
                // Rows are walked top-down, and each row's vertical coordinate is derived from the
                // one above it; e.g. plate height 300 with row distances 50, 75, 75 gives heights
                // 250, 175, 100 mm.
                int numberOfBoltRows = FinPlate.Get_BoltGroup().GetNumberOfBoltRows();
                double height = 0.0;
                for (int rowsCount = 1; rowsCount <= numberOfBoltRows; rowsCount++)
                {
                    int numberOfBoltsInRow = FinPlate.Get_BoltGroup().GetBoltRow(rowsCount).GetNumberOfBolts();
                    double distanceBetweenBolts = 0;
                    double distanceBetweenRows = FinPlate.Get_BoltGroup().GetBoltRow(rowsCount).Get_Distance();

                    // Row 1 measures from the plate's full height; every later row steps down from
                    // the previous row's height.
                    height = (rowsCount == 1) ? FinPlate.Get_Height() - distanceBetweenRows : height - distanceBetweenRows;

                    for (int columnCount = 1; columnCount <= numberOfBoltsInRow; columnCount++)
                    {
                        double distance = FinPlate.Get_BoltGroup().GetBoltRow(rowsCount).GetHorizontalDistance(columnCount);
                        // The horizontal coordinate accumulates the per-bolt distances; e.g.
                        // distances 40 then 60 place bolts at 40 and 100 mm.
                        distanceBetweenBolts = (columnCount == 1) ? distance : distanceBetweenBolts + distance;
                        double boltDiameter = FinPlate.Get_BoltGroup().GetBoltRow(rowsCount).GetBolt(columnCount).Get_BoltDiameter();
                        double holeDiameter = FinPlate.Get_BoltGroup().GetBoltRow(rowsCount).GetBolt(columnCount).Get_HoleDiameter();
                        double headHeight = PCDecl.Basic.UnitConversion.MMToInch(TUnitType.Units, FinPlate.Get_BoltGroup().GetBoltRow(rowsCount).GetBolt(columnCount).Get_HeadHeight());
                        double nutHeight = PCDecl.Basic.UnitConversion.MMToInch(TUnitType.Units, FinPlate.Get_BoltGroup().GetBoltRow(rowsCount).GetBolt(columnCount).Get_NutHeight());
                        double fnv = PCDecl.Basic.UnitConversion.NPermm2ToKsi(TUnitType.Units, FinPlate.Get_BoltGroup().GetBoltRow(rowsCount).GetBolt(columnCount).Get_Fnv());
                        double fnt = PCDecl.Basic.UnitConversion.NPermm2ToKsi(TUnitType.Units, FinPlate.Get_BoltGroup().GetBoltRow(rowsCount).GetBolt(columnCount).Get_Fnt());

                        // Coordinates and diameters are converted to inches inline here, while
                        // head height, nut height and strengths were already converted above.
                        SinglePlate.BoltGroup.AddBolt(PCDecl.Basic.UnitConversion.MMToInch(TUnitType.Units, distanceBetweenBolts), PCDecl.Basic.UnitConversion.MMToInch(TUnitType.Units, height), fnv, fnt,
                          0.34, PCDecl.Basic.UnitConversion.MMToInch(TUnitType.Units, boltDiameter), PCDecl.Basic.UnitConversion.MMToInch(TUnitType.Units, holeDiameter),
                          headHeight, nutHeight, 0);
                    }
                }

                // These settings for the bolt group's iterative calculation must be in place
                // before SinglePlate.Calculate runs.
                SinglePlate.BoltGroup.SetConvergenceCriterium(0.01);
                SinglePlate.BoltGroup.NumberOfIterations = 50;

                // Beam and Column are both set here: the fin plate was found on a beam and a column
                // bar is required above.
                Galretia.TMaterial material = GetMaterial(Beam.MaterialID);
                // Section properties are read by key ("B", "H", "tw", "tf", "r") and are in
                // millimetres until converted.
                GalreTia.TParametricSection beamSection = GetParametricSection(Beam.SectionID);
                GalreTia.TParametricSection columnSection = GetParametricSection(Column.SectionID);

                // Yield and ultimate strengths are looked up for the web thickness, since the
                // material returns thickness-dependent values.
                SinglePlate.CopedBeam.Section.WebProperties.Fy = PCDecl.Basic.UnitConversion.NPermm2ToKsi(TUnitType.Units, material.Getfy(GalreTia.UBSM.General.Standards.AISC, beamSection["tw"]));
                SinglePlate.CopedBeam.Section.WebProperties.Fu = PCDecl.Basic.UnitConversion.NPermm2ToKsi(TUnitType.Units, material.Getfu(GalreTia.UBSM.General.Standards.AISC, beamSection["tw"]));
                SinglePlate.CopedBeam.Section.WebProperties.E = PCDecl.Basic.UnitConversion.NPermm2ToKsi(TUnitType.Units, material[GalreTia.UBSM.General.Standards.AISC]);
                SinglePlate.CopedBeam.Section.SetCopedFlanges(Beam.Get_WithUpperCope(), PCDecl.Basic.UnitConversion.MMToInch(TUnitType.Units, Beam.Get_LengthUpperCope()), PCDecl.Basic.UnitConversion.MMToInch(TUnitType.Units, Beam.Get_HeightUpperCope()),
                  Beam.Get_WithLowerCope(), PCDecl.Basic.UnitConversion.MMToInch(TUnitType.Units, Beam.Get_LengthLowerCope()), PCDecl.Basic.UnitConversion.MMToInch(TUnitType.Units, Beam.Get_HeightLowerCope()));
                SinglePlate.CopedBeam.Section.SetGeometry(PCDecl.Basic.UnitConversion.MMToInch(TUnitType.Units, beamSection["B"]), PCDecl.Basic.UnitConversion.MMToInch(TUnitType.Units, beamSection["H"]),
                  PCDecl.Basic.UnitConversion.MMToInch(TUnitType.Units, beamSection["tw"]), PCDecl.Basic.UnitConversion.MMToInch(TUnitType.Units, beamSection["tf"]),
                  PCDecl.Basic.UnitConversion.MMToInch(TUnitType.Units, beamSection["r"]));
                // The beam's lower-left corner sits at the gap horizontally and below the plate by
                // lower distance plus flange thickness plus root radius; e.g. 30 + 10 + 12 = 52 mm
                // gives about -2.047 in.
                SinglePlate.CopedBeam.SetLowerLeftCorner(PCDecl.Basic.UnitConversion.MMToInch(TUnitType.Units, Beam.Get_Gap()), -PCDecl.Basic.UnitConversion.MMToInch(TUnitType.Units, FinPlate.Get_LowerDistance() + beamSection["tf"] + beamSection["r"]));
                SinglePlate.set_Dimension(Enumerators.EDimensions.Height, PCDecl.Basic.UnitConversion.MMToInch(TUnitType.Units, FinPlate.Get_Height()));
                SinglePlate.set_Dimension(Enumerators.EDimensions.Width, PCDecl.Basic.UnitConversion.MMToInch(TUnitType.Units, FinPlate.Get_Width()));
                SinglePlate.set_Dimension(Enumerators.EDimensions.Thickness, PCDecl.Basic.UnitConversion.MMToInch(TUnitType.Units, FinPlate.Get_Thickness()));

                // The material variable is reused, now holding the plate's material, with
                // strengths taken for the plate thickness.
                material = GetMaterial(FinPlate.MaterialID);
                SinglePlate.MaterialProperties.Fy = PCDecl.Basic.UnitConversion.NPermm2ToKsi(TUnitType.Units, material.Getfy(GalreTia.UBSM.General.Standards.AISC, FinPlate.Get_Thickness()));
                SinglePlate.MaterialProperties.Fu = PCDecl.Basic.UnitConversion.NPermm2ToKsi(TUnitType.Units, material.Getfu(GalreTia.UBSM.General.Standards.AISC, FinPlate.Get_Thickness()));

                // The throat comes from weld 1 only, while lengths and end distances are read from
                // welds 1 and 2 as the left and right fillets.
                SinglePlate.SetWeldThroatSize(PCDecl.Basic.UnitConversion.MMToInch(TUnitType.Units, FinPlate.Get_Welds().GetThroat(1)));
                SinglePlate.WeldLengthL = PCDecl.Basic.UnitConversion.MMToInch(TUnitType.Units, FinPlate.Get_Welds().GetWeldLength(1));
                SinglePlate.WeldLengthR = PCDecl.Basic.UnitConversion.MMToInch(TUnitType.Units, FinPlate.Get_Welds().GetWeldLength(2));
                SinglePlate.WeldBaseL = PCDecl.Basic.UnitConversion.MMToInch(TUnitType.Units, FinPlate.Get_Welds().GetDistanceEnd(1));
                SinglePlate.WeldBaseR = PCDecl.Basic.UnitConversion.MMToInch(TUnitType.Units, FinPlate.Get_Welds().GetDistanceEnd(2));
                SinglePlate.SetNumberOfFilltets(2);
                SinglePlate.SetWeldFy(FinPlate.Get_Welds().GetElectrodeStrength(1));
                SinglePlate.SetWeldType(Enumerators.EWeldType.wtDoubleFillet);

                // When the flag is off, CalculationOptions keeps whatever default the new
                // TSinglePlate_SSC has.
                if (ExcConnection.UseAxialShearInteraction)
                {
                    SinglePlate.CalculationOptions = Enumerators.TCalculationOptions.UseAxialShearInteraction;
                }

                // The force acts at x = 0 and mid-height of the plate, so this must follow the
                // Height dimension set above.
                SinglePlate.SetForcePosition(0.0, 0.5 * SinglePlate.get_Dimension(Enumerators.EDimensions.Height));

                SinglePlate.Column.Section.SetGeometry(PCDecl.Basic.UnitConversion.MMToInch(TUnitType.Units, columnSection["B"]), PCDecl.Basic.UnitConversion.MMToInch(TUnitType.Units, columnSection["H"]),
                  PCDecl.Basic.UnitConversion.MMToInch(TUnitType.Units, columnSection["tw"]), PCDecl.Basic.UnitConversion.MMToInch(TUnitType.Units, columnSection["tf"]),
                  PCDecl.Basic.UnitConversion.MMToInch(TUnitType.Units, columnSection["r"]));
                material = GetMaterial(Column.MaterialID);
                SinglePlate.Column.Section.WebProperties.Fy = PCDecl.Basic.UnitConversion.NPermm2ToKsi(TUnitType.Units, material.Getfy(GalreTia.UBSM.General.Standards.AISC, columnSection["tw"]));
                SinglePlate.Column.Section.WebProperties.Fu = PCDecl.Basic.UnitConversion.NPermm2ToKsi(TUnitType.Units, material.Getfu(GalreTia.UBSM.General.Standards.AISC, columnSection["tw"]));
                SinglePlate.Column.Section.WebProperties.E = PCDecl.Basic.UnitConversion.NPermm2ToKsi(TUnitType.Units, material[GalreTia.UBSM.General.Standards.AISC]);
                SinglePlate.Column.Section.FlangeProperties.Fy = PCDecl.Basic.UnitConversion.NPermm2ToKsi(TUnitType.Units, material.Getfy(GalreTia.UBSM.General.Standards.AISC, columnSection["tf"]));
                SinglePlate.Column.Section.FlangeProperties.Fu = PCDecl.Basic.UnitConversion.NPermm2ToKsi(TUnitType.Units, material.Getfu(GalreTia.UBSM.General.Standards.AISC, columnSection["tf"]));
                SinglePlate.Column.Section.FlangeProperties.E = PCDecl.Basic.UnitConversion.NPermm2ToKsi(TUnitType.Units, material[GalreTia.UBSM.General.Standards.AISC]);

                // Type 5 is treated as a slab edge whatever its weak-axis flag; other columns
                // choose strong or weak axis from that flag.
                if (Column.Get_BarType() == 5)
                    SinglePlate.Column.Orientation = Enumerators.EColumnOrientation.coSlabEdge;
                else if (Column.Get_WeakAxis() == false)
                    SinglePlate.Column.Orientation = Enumerators.EColumnOrientation.coStrongAxis;
                else
                    SinglePlate.Column.Orientation = Enumerators.EColumnOrientation.coWeakAxis;

                // The Max clamps the part above mid-beam at zero, then the plate's upper distance,
                // flange and radius are added; e.g. H = 400 with upper length 150 gives 0 + 40 +
                // 10 + 12 = 62 mm, and upper length 500 gives 300 + 62 = 362 mm.
                SinglePlate.Column.UpperLength = PCDecl.Basic.UnitConversion.MMToInch(TUnitType.Units, System.Math.Max(Column.Get_UpperBarLength(), beamSection["H"] / 2.0) - beamSection["H"] / 2.0 + FinPlate.Get_UpperDistance() + beamSection["tf"] + beamSection["r"]);


                // Called last because it depends on all the geometry, material and weld inputs set
                // above.
                SinglePlate.SetUpGeometricEntities();
                Result = true;
            }
            return Result;
        }

        /// <summary>
        /// Returns -1 when there are no bars, extraction fails or the beam has no combinations;
        /// otherwise it returns the largest usage ratio over all combinations and checks.
        /// </summary>
        public override double Calculate(TDLL_Connection ExcConnection, int SubCodeIndex)
        {
            double Result = -1.0;

            if (ExcConnection.Get_NumberOfBars() > 0 && ExtractData(ExcConnection))
            {
                int i = 0;
                TDLL_Bar Beam = null;
                // Buscamos la viga
                for (i = 0; Beam == null && i < ExcConnection.Get_NumberOfBars(); i += 1)
                {
                    // A beam-type bar must exist here, because ExtractData only succeeds after
                    // finding the fin plate on one, so Beam is not null after the loop.
                    int GetBarType = ExcConnection.Get_Bar(i).Get_BarType();
                    if (GetBarType >= 1 && GetBarType < 3)
                    {
                        Beam = ExcConnection.Get_Bar(i);
                    }
                }

                int combinationsLength = Beam.GetNumberOfCombinations();
                double globalAngle, normalValue, shearTValue;
                for (int combinationsCount = 1; combinationsCount <= combinationsLength; combinationsCount++)
                {
                    // Axial and shear forces are converted from kN to kips before being rotated.
                    double normalForce = PCDecl.Basic.UnitConversion.KNToKip(TUnitType.Units, Beam.GetN(combinationsCount, false));
                    double shearForce = PCDecl.Basic.UnitConversion.KNToKip(TUnitType.Units, Beam.GetV(combinationsCount, false));

                    // The beam angle is shifted by -π/2 before the rotation; e.g. Angle2 = π/2
                    // leaves the forces unchanged, while Angle2 = 0 gives normal = V and shear =
                    // -N.
                    globalAngle = Beam.Get_Angle2() + -1.5707963267948966;
                    normalValue = normalForce * Galretia.Units.MathTools.CalcCos(globalAngle) - shearForce * Galretia.Units.MathTools.CalcSin(globalAngle);
                    shearTValue = shearForce * Galretia.Units.MathTools.CalcCos(globalAngle) + normalForce * Galretia.Units.MathTools.CalcSin(globalAngle);

                    SinglePlate.SetForce(normalValue, shearTValue);

                    // SubCodeIndex 1 selects LRFD, and any other value falls through to ASD.
                    if (SubCodeIndex == 1)
                    {
                        SinglePlate.Calculate("LRFD");
                    }
                    else
                    {
                        SinglePlate.Calculate("ASD");
                    }

                    // Result is a running maximum across the coped beam, plate, bolt group, weld
                    // group and column checks for every combination.
                    Result = Math.Max(Result, SinglePlate.CopedBeam.CriticalCheck.UsageRatio());
                    Result = Math.Max(Result, SinglePlate.CriticalCheck.UsageRatio());
                    Result = Math.Max(Result, SinglePlate.BoltGroup.CriticalCheck.UsageRatio());
                    Result = Math.Max(Result, SinglePlate.WeldGroup.CriticalCheck.UsageRatio());
                    Result = Math.Max(Result, SinglePlate.Column.CriticalCheck.UsageRatio());
                }
            }

            return Result;
        }

        /// <summary>
        /// Hands the material and section lists to the base class, from which GetMaterial and
        /// GetParametricSection resolve the IDs used in ExtractData.
        /// </summary>
        public TExchange_SSC_SinglePlate(ArrayList matList, ArrayList sectionList) :
            base(matList, sectionList)
        {
        }

        /// <summary>
        /// Forces the class constructor of the matching Units type to run before this class is
        /// first used.
        /// </summary>
        static TExchange_SSC_SinglePlate()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.AISC_Exchange_SSC_SinglePlate).TypeHandle);
        }
    }
}
