/*
 * Translates a moment end-plate beam-to-column connection from the PowerConnect exchange model
 * into an AISC_FRM_EndPlate design object and runs its check. ExtractData walks the connection's
 * bars and their connected elements and sorts them into end plate, haunches, gusset flags, web
 * doubler and stiffeners. It then fills EndPlate_FRM, converting geometry from millimetres to
 * inches and stresses from N/mm² to ksi, with HaunchFlangeThickness supplying the haunch flange
 * depth seen along the plate. Calculate must run ExtractData first. It then rotates the beam
 * forces for every load combination, applies them to the same EndPlate_FRM and keeps the largest
 * usage ratio.
 */
namespace AISC_Exchange_FRM_EndPlate {
    using System;

    [Borland.Delphi.TUnitNameAttribute("AISC_Exchange_FRM_EndPlate")]
    public class TExchange_FRM_EndPlate : AISC_Exchange_Connection.TExchangeConnection {
        /// <summary>
        /// Design model built fresh by every ExtractData call and then reused by Calculate for each
        /// load combination; it is null until ExtractData has run.
        /// </summary>
        internal AISC_FRM_EndPlate.TEndPlate_FRM EndPlate_FRM;

        /// <summary>
        /// Returns the haunch flange thickness measured along the haunch's height side, tf /
        /// cos(beta), in the units of the section's tf; the caller converts the result from
        /// millimetres. Beta comes from the triangle formed by the haunch height, the haunch length
        /// and the angle between them. One of four variants is chosen, depending on which end cuts
        /// are deep enough to clear the flange.
        /// </summary>
        internal double HaunchFlangeThickness(Galretia.PowerConnect.TDLL_Haunch Haunch, Galretia.PowerConnect.TDLL_Bar Beam)
        {
            double RealAngle;
            double HaunchHeight;
            double HaunchLength;
            double diagonal;
            double HaunchAngle;
            bool CutAtHeight;
            bool CutAtLength;
            double Calpha;
            double Cibeta;
            double Ciibeta;
            double Cgbeta;
            double Ckbeta;
            double RealBeta;
            GalreTia.TParametricSection HaunchSection;
            // Only tf of this section is read in this method.
            HaunchSection = GetParametricSection(Haunch.SectionID);
            // Interior angle between the height side and the length side, in radians since it is
            // combined with Math.PI; position 1 mirrors the beam angle to pi minus it, other
            // positions use it directly.
            if ( Haunch.Get_Position() == 1 )
                RealAngle = Math.PI - Beam.Get_Angle2();
            else
                RealAngle = Beam.Get_Angle2();
            // No-cut case (Calpha): the law of cosines gives the diagonal from height, length and
            // RealAngle, and the law of sines gives the angle opposite the height. Example:
            // RealAngle = pi/2, height 300 and length 600 give a diagonal of 670.8,
            // asin(300/670.8) = 26.57° and a remaining angle of 63.43°, so Calpha = 26.57°.
            HaunchHeight = Haunch.Get_height();
            HaunchLength = Haunch.Get_length();
            diagonal = Math.Sqrt(HaunchHeight * HaunchHeight + HaunchLength * HaunchLength - 2 * HaunchHeight * HaunchLength * Galretia.Units.MathTools.CalcCos(RealAngle));
            HaunchAngle = Galretia.Units.MathTools.asin(Galretia.Units.MathTools.CalcSin(RealAngle) * HaunchHeight / diagonal);
            Calpha = Math.PI - RealAngle - HaunchAngle;
            // Complement of the triangle angle at the height side, i.e. the flange's tilt from the
            // normal to the height side; dividing tf by its cosine gives the depth along that
            // side.
            Calpha = Math.PI / 2f - Calpha;
            // Cut at the end of the length (Cibeta): the height grows by the cut distance times
            // tan(RealAngle - pi/2) and loses the plate thickness on the height-end cut. The
            // length shrinks by the cut distance divided by cos(RealAngle - pi/2). With RealAngle
            // = pi/2 the tangent is 0 and the cosine 1, so the height loses only the plate
            // thickness and the length only the cut distance.
            HaunchHeight = Haunch.Get_height() + Haunch.Get_CutDistanceAtTheEndOfLength() * Galretia.Units.MathTools.CalcTan(RealAngle - Math.PI / 2f) - Haunch.Get_ThicknessPlateOnCutAtTheEndOfHeight();
            HaunchLength = Haunch.Get_length() - Haunch.Get_CutDistanceAtTheEndOfLength() / Galretia.Units.MathTools.CalcCos(RealAngle - Math.PI / 2f);
            diagonal = Math.Sqrt(HaunchHeight * HaunchHeight + HaunchLength * HaunchLength - 2 * HaunchHeight * HaunchLength * Galretia.Units.MathTools.CalcCos(RealAngle));
            HaunchAngle = Galretia.Units.MathTools.asin(Galretia.Units.MathTools.CalcSin(RealAngle) * HaunchHeight / diagonal);
            Cibeta = Math.PI - RealAngle - HaunchAngle;
            Cibeta = Math.PI / 2f - Cibeta;
            // Cut at the end of the height (Ciibeta): the height loses the cut distance, and the
            // length loses the plate thickness on the length-end cut scaled by 1 / cos(RealAngle -
            // pi/2).
            HaunchHeight = Haunch.Get_height() - Haunch.Get_CutDistanceAtTheEndOfHeight();
            HaunchLength = Haunch.Get_length() - Haunch.Get_ThicknessPlateOnCutAtTheEndOfLength() / Galretia.Units.MathTools.CalcCos(RealAngle - Math.PI / 2f);
            diagonal = Math.Sqrt(HaunchHeight * HaunchHeight + HaunchLength * HaunchLength - 2 * HaunchHeight * HaunchLength * Galretia.Units.MathTools.CalcCos(RealAngle));
            HaunchAngle = Galretia.Units.MathTools.asin(Galretia.Units.MathTools.CalcSin(RealAngle) * HaunchHeight / diagonal);
            Ciibeta = Math.PI - RealAngle - HaunchAngle;
            Ciibeta = Math.PI / 2f - Ciibeta;
            // Both cuts at once (Cgbeta): the adjustments of the two single-cut variants are
            // combined, so height and length each lose both the cut-distance and the
            // plate-thickness terms.
            HaunchHeight = Haunch.Get_height() + Haunch.Get_CutDistanceAtTheEndOfLength() * Galretia.Units.MathTools.CalcTan(RealAngle - Math.PI / 2f) - Haunch.Get_ThicknessPlateOnCutAtTheEndOfHeight() - Haunch.Get_CutDistanceAtTheEndOfHeight();
            HaunchLength = Haunch.Get_length() - (Haunch.Get_CutDistanceAtTheEndOfLength() + Haunch.Get_ThicknessPlateOnCutAtTheEndOfLength()) / Galretia.Units.MathTools.CalcCos(RealAngle - Math.PI / 2f);
            diagonal = Math.Sqrt(HaunchHeight * HaunchHeight + HaunchLength * HaunchLength - 2 * HaunchHeight * HaunchLength * Galretia.Units.MathTools.CalcCos(RealAngle));
            HaunchAngle = Galretia.Units.MathTools.asin(Galretia.Units.MathTools.CalcSin(RealAngle) * HaunchHeight / diagonal);
            Cgbeta = Math.PI - RealAngle - HaunchAngle;
            Cgbeta = Math.PI / 2f - Cgbeta;
            // Both flags start false, so without a cut that clears the flange the uncut Calpha
            // applies.
            CutAtLength = false;
            CutAtHeight = false;
            // Both cuts count only when each cut distance is positive and exceeds the flange's
            // extent along its edge, and Cgbeta is positive. The extents are tf / |cos Cgbeta| on
            // the height and tf / |sin Cgbeta| on the length. Example: tf = 10 and Cgbeta = 30°
            // need a height cut above 11.55 and a length cut above 20.
            if ( Haunch.Get_CutDistanceAtTheEndOfHeight() > System.Math.Abs(HaunchSection["tf"] / Galretia.Units.MathTools.CalcCos(Cgbeta)) && Haunch.Get_CutDistanceAtTheEndOfHeight() > 0 && Haunch.Get_CutDistanceAtTheEndOfLength() > System.Math.Abs(HaunchSection["tf"] / Galretia.Units.MathTools.CalcSin(Cgbeta)) && Haunch.Get_CutDistanceAtTheEndOfLength() > 0 && Cgbeta > 0 ) {
                CutAtLength = true;
                CutAtHeight = true;
            }
            else if ( (Haunch.Get_CutDistanceAtTheEndOfHeight() > System.Math.Abs(HaunchSection["tf"] / Galretia.Units.MathTools.CalcCos(Ciibeta))) && Haunch.Get_CutDistanceAtTheEndOfHeight() > 0) {
                CutAtHeight = true;
            }
            else if ( (Haunch.Get_CutDistanceAtTheEndOfLength() > System.Math.Abs(HaunchSection["tf"] / Galretia.Units.MathTools.CalcSin(Cibeta))) && Haunch.Get_CutDistanceAtTheEndOfLength() > 0 && Cibeta > 0) {
                CutAtLength = true;
            }
            // Maps the two flags to the matching angle; the four flag combinations cover every
            // case.
            if ( CutAtLength && CutAtHeight ) {
                RealBeta = Cgbeta;
            }
            else if ( CutAtLength && (!CutAtHeight) ) {
                RealBeta = Cibeta;
            }
            else if ( (!CutAtLength) && CutAtHeight ) {
                RealBeta = Ciibeta;
            }
            else if ( (!CutAtLength) && (!CutAtHeight) ) {
                RealBeta = Calpha;
            }
            else {
                RealBeta = 0;
            }
            // Depth of the tilted flange along the height side. Example: tf = 10 and RealBeta =
            // 26.57° give 10 / 0.894 = 11.18.
            Ckbeta = HaunchSection["tf"] / Galretia.Units.MathTools.CalcCos(RealBeta);
            return Ckbeta;
        }

        /// <summary>
        /// Fills a new EndPlate_FRM from the exchange connection and returns true; no path returns
        /// false. It locates the members first, then copies plate, bolts, haunches, beam, column,
        /// stiffeners and welds in that order, because the beam flange positions read the haunch
        /// heights and the stiffener positions read the lower haunch height. A connection without
        /// an end plate or without a type 3 bar throws a NullReferenceException when that object is
        /// first dereferenced.
        /// </summary>
        protected internal override bool ExtractData(Galretia.PowerConnect.TDLL_Connection ExcConnection) {
            bool result = false;
            int i;
            AISC_Stiffener.TStiffener Stiffener;
            Galretia.PowerConnect.TDLL_Element Member;
            Galretia.TMaterial mat;
            // Replacing the object on every call discards an earlier extraction, including the
            // bolts and stiffeners that are added through Add calls.
            EndPlate_FRM = new AISC_FRM_EndPlate.TEndPlate_FRM();
            int j;
            Galretia.PowerConnect.TDLL_EndPlate EndPlate;
            Galretia.PowerConnect.TDLL_Haunch UpperHaunch, LowerHaunch;
            Galretia.PowerConnect.TDLL_Bar Beam = null;
            Galretia.PowerConnect.TDLL_Bar Column = null;
            UpperHaunch = null;
            LowerHaunch = null;
            Galretia.PowerConnect.TDLL_WebPlate WebDoubler = null;
            EndPlate = null;
            // Both stiffener arrays start empty and grow by one slot per match through
            // Array.Resize; a connection without stiffeners leaves the loops below with nothing to
            // do.
            Galretia.PowerConnect.TDLL_Stiffener[] LowerStiffeners = new Galretia.PowerConnect.TDLL_Stiffener[0];
            Galretia.PowerConnect.TDLL_Stiffener[] UpperStiffeners = new Galretia.PowerConnect.TDLL_Stiffener[0];
            // Gusset flags, set when an end-plate stiffener is found at position 1 or 2; other
            // positions are ignored.
            bool Upper = false;
            bool Lower = false;
            // Bars are indexed from 0, but connected elements from 1.
            for (i = 0; i <= ExcConnection.Get_NumberOfBars() - 1; i++) {
                // A bar of type 3 becomes the column; with several such bars the last one wins.
                if ( (ExcConnection.Get_Bar(i)).Get_BarType() == 3 )
                    Column = ExcConnection.Get_Bar(i);
                for (j = 1; j <= (ExcConnection.Get_Bar(i)).GetNumberOfConnectedElements(); j++) {
                    Member = (ExcConnection.Get_Bar(i)).GetConnectedElement(j);
                    // The bar owning the end plate becomes the beam; every later match overwrites
                    // both EndPlate and Beam, so the last end plate found is used.
                    if ( (Member) is Galretia.PowerConnect.TDLL_EndPlate ) {
                        EndPlate = (Galretia.PowerConnect.TDLL_EndPlate)Member;
                        Beam = ExcConnection.Get_Bar(i);
                    }
                    else if ( (Member) is Galretia.PowerConnect.TDLL_Haunch ) {
                        // Position 1 means upper haunch; any other position is treated as lower.
                        if ( Member.Get_Position() == 1 )
                            UpperHaunch = (Galretia.PowerConnect.TDLL_Haunch)Member;
                        else
                            LowerHaunch = (Galretia.PowerConnect.TDLL_Haunch)Member;
                    }
                    else if ( (Member) is Galretia.PowerConnect.TDLL_EndPlateStiffener ) {
                        switch (Member.Get_Position()) {
                            case 1:
                                Upper = true;
                                break;
                            case 2:
                                Lower = true;
                                break;
                        }
                    }
                    else if ( (Member) is Galretia.PowerConnect.TDLL_WebPlate ) {
                        WebDoubler = (Galretia.PowerConnect.TDLL_WebPlate)Member;
                    }
                    else if ( (Member) is Galretia.PowerConnect.TDLL_Stiffener ) {
                        // Stiffeners on the column bar go to LowerStiffeners and later become
                        // column stiffeners; those on any other bar go to UpperStiffeners and
                        // become end-plate stiffeners.
                        if ( (ExcConnection.Get_Bar(i)).Get_BarType() == 3 ) {
                            System.Array.Resize(ref LowerStiffeners, LowerStiffeners.Length + 1);
                            LowerStiffeners[LowerStiffeners.Length - 1] = (Galretia.PowerConnect.TDLL_Stiffener)Member;
                        }
                        else {
                            System.Array.Resize(ref UpperStiffeners, UpperStiffeners.Length + 1);
                            UpperStiffeners[UpperStiffeners.Length - 1] = (Galretia.PowerConnect.TDLL_Stiffener)Member;
                        }
                    }
                }
            }
            // Plate width, height and thickness are converted from millimetres to inches.
            EndPlate_FRM.set_Dimension(Enumerators.EDimensions.edWidth, PCDecl.Basic.UnitConversion.MMToInch(EndPlate.Get_Width()));
            EndPlate_FRM.set_Dimension(Enumerators.EDimensions.edHeight, PCDecl.Basic.UnitConversion.MMToInch(EndPlate.Get_Height()));
            EndPlate_FRM.set_Dimension(Enumerators.EDimensions.edDepth, PCDecl.Basic.UnitConversion.MMToInch(EndPlate.Get_Thickness()));
            mat = GetMaterial(EndPlate.MaterialID);
            // Fy and Fu are looked up under the AISC standard for the plate thickness and then
            // converted from N/mm² to ksi.
            EndPlate_FRM.MaterialProperties.Fy = PCDecl.Basic.UnitConversion.NPermm2ToKsi(mat.Getfy(GalreTia.UBSM.General.Standards.AISC, EndPlate.Get_Thickness()));
            EndPlate_FRM.MaterialProperties.Fu = PCDecl.Basic.UnitConversion.NPermm2ToKsi(mat.Getfu(GalreTia.UBSM.General.Standards.AISC, EndPlate.Get_Thickness()));
            EndPlate_FRM.MaterialProperties.E = PCDecl.Basic.UnitConversion.NPermm2ToKsi(mat[GalreTia.UBSM.General.Standards.AISC]);
            EndPlate_FRM.MaterialProperties.v = PCDecl.Basic.UnitConversion.NPermm2ToKsi(mat.get_PoissonRatio(GalreTia.UBSM.General.Standards.AISC));
            // Upper and lower plate extensions in inches; the flange positions below are measured
            // from the plate's bottom edge using them.
            double UpperDistance = PCDecl.Basic.UnitConversion.MMToInch(EndPlate.Get_UpperDistance());
            double LowerDistance = PCDecl.Basic.UnitConversion.MMToInch(EndPlate.Get_LowerDistance());
            // Bolt rows are numbered from 1, and each row adds a mirrored pair of bolts.
            int NRows = EndPlate.GetBoltGroup().GetNumberOfBoltRows();
            // Running vertical position in millimetres, starting at the plate top. Each row's
            // Get_Distance is subtracted, so it acts as the spacing from the previous row, or from
            // the top for the first row. Example: a plate 500 high with row distances 60 and 100
            // puts the rows at 440 and 340 from the bottom.
            double HrePos = EndPlate.Get_Height();
            for (i = 1; i <= NRows; i++) {
                double xPos = EndPlate.GetBoltGroup().GetBoltRow(i).GetHorizontalDistance(1);
                double HrePosRow = EndPlate.GetBoltGroup().GetBoltRow(i).Get_Distance();
                HrePos -= HrePosRow;
                // Only the first bolt of each row is read; its properties are used for both bolts
                // of the pair.
                double Diameter = EndPlate.GetBoltGroup().GetBoltRow(i).GetBolt(1).Get_BoltDiameter();
                double Hole = EndPlate.GetBoltGroup().GetBoltRow(i).GetBolt(1).Get_HoleDiameter();
                double HeadheightStr = PCDecl.Basic.UnitConversion.MMToInch(EndPlate.GetBoltGroup().GetBoltRow(i).GetBolt(1).Get_HeadHeight());
                double NutHeightStr = PCDecl.Basic.UnitConversion.MMToInch(EndPlate.GetBoltGroup().GetBoltRow(i).GetBolt(1).Get_NutHeight());
                double Fnv = PCDecl.Basic.UnitConversion.NPermm2ToKsi(EndPlate.GetBoltGroup().GetBoltRow(i).GetBolt(1).Get_Fnv());
                double Fnt = PCDecl.Basic.UnitConversion.NPermm2ToKsi(EndPlate.GetBoltGroup().GetBoltRow(i).GetBolt(1).Get_Fnt());
                // Two bolts per row at +xPos and -xPos, symmetric about x = 0, with lengths in
                // inches and strengths in ksi.
                EndPlate_FRM.BoltGroup.AddBolt(PCDecl.Basic.UnitConversion.MMToInch(xPos), PCDecl.Basic.UnitConversion.MMToInch(HrePos), Fnv, Fnt, 0.34, PCDecl.Basic.UnitConversion.MMToInch(Diameter), PCDecl.Basic.UnitConversion.MMToInch(Hole), HeadheightStr, NutHeightStr, 0);
                EndPlate_FRM.BoltGroup.AddBolt(PCDecl.Basic.UnitConversion.MMToInch(-xPos), PCDecl.Basic.UnitConversion.MMToInch(HrePos), Fnv, Fnt, 0.34, PCDecl.Basic.UnitConversion.MMToInch(Diameter), PCDecl.Basic.UnitConversion.MMToInch(Hole), HeadheightStr, NutHeightStr, 0);
            }
            // One value reused for every flange slot; Pos and Size are overwritten before each
            // set_Flange call. Pos is the flange centre measured from the plate bottom in inches,
            // and the slots are 3 for the upper haunch, 2 for the upper beam flange, 1 for the
            // lower beam flange and 0 for the lower haunch.
            AISC_CommonClasses.TVerticalDimension EndPlateFlange = default(AISC_CommonClasses.TVerticalDimension);
            GalreTia.TParametricSection HaunchSection;
            // Upper haunch data goes to UHaunch and flange slot 3; without an upper haunch, slot 3
            // is not set here.
            if ( UpperHaunch != null ) {
                mat = GetMaterial(UpperHaunch.MaterialID);
                HaunchSection = GetParametricSection(UpperHaunch.SectionID);
                EndPlate_FRM.UHaunch.Active = true;
                EndPlate_FRM.UHaunch.set_Dimension(Enumerators.EDimensions.edWidth, PCDecl.Basic.UnitConversion.MMToInch(HaunchSection["B"]));
                EndPlate_FRM.UHaunch.set_Dimension(Enumerators.EDimensions.edHeight, PCDecl.Basic.UnitConversion.MMToInch(UpperHaunch.Get_height()));
                EndPlate_FRM.UHaunch.set_Dimension(Enumerators.EDimensions.edLength, PCDecl.Basic.UnitConversion.MMToInch(UpperHaunch.Get_length()));
                EndPlate_FRM.UHaunch.set_Dimension(Enumerators.EDimensions.edWebThickness, PCDecl.Basic.UnitConversion.MMToInch(HaunchSection["tw"]));
                EndPlate_FRM.UHaunch.set_Dimension(Enumerators.EDimensions.edFlangeThickness, PCDecl.Basic.UnitConversion.MMToInch(HaunchSection["tf"]));
                EndPlate_FRM.UHaunch.set_Dimension(Enumerators.EDimensions.edKDistance, PCDecl.Basic.UnitConversion.MMToInch(HaunchSection["r"]));
                // HaunchFlangeThickness returns millimetres, so its result is converted like the
                // other dimensions.
                EndPlate_FRM.UHaunch.FlangeThicknAtColumn = PCDecl.Basic.UnitConversion.MMToInch(HaunchFlangeThickness(UpperHaunch, Beam));
                EndPlate_FRM.UHaunch.MaterialProperties.Fy = PCDecl.Basic.UnitConversion.NPermm2ToKsi(mat.Getfy(GalreTia.UBSM.General.Standards.AISC, HaunchSection["tf"]));
                EndPlate_FRM.UHaunch.MaterialProperties.Fu = PCDecl.Basic.UnitConversion.NPermm2ToKsi(mat.Getfu(GalreTia.UBSM.General.Standards.AISC, HaunchSection["tf"]));
                // Centre of the upper haunch flange is the plate height less the upper extension
                // less half the flange depth. Example: height 30 in, UpperDistance 2 in and depth
                // 0.5 in give 27.75 in.
                EndPlateFlange.Pos = EndPlate_FRM.get_Dimension(Enumerators.EDimensions.edHeight) - UpperDistance - EndPlate_FRM.UHaunch.FlangeThicknAtColumn / 2f;
                EndPlateFlange.Size = EndPlate_FRM.UHaunch.FlangeThicknAtColumn;
                EndPlate_FRM.set_Flange(3, EndPlateFlange);
            }
            // The lower haunch mirrors the upper one, but it measures up from the plate bottom and
            // fills flange slot 0.
            if ( LowerHaunch != null ) {
                mat = GetMaterial(LowerHaunch.MaterialID);
                HaunchSection = GetParametricSection(LowerHaunch.SectionID);
                EndPlate_FRM.LHaunch.Active = true;
                EndPlate_FRM.LHaunch.set_Dimension(Enumerators.EDimensions.edWidth, PCDecl.Basic.UnitConversion.MMToInch(HaunchSection["B"]));
                EndPlate_FRM.LHaunch.set_Dimension(Enumerators.EDimensions.edHeight, PCDecl.Basic.UnitConversion.MMToInch(LowerHaunch.Get_height()));
                EndPlate_FRM.LHaunch.set_Dimension(Enumerators.EDimensions.edLength, PCDecl.Basic.UnitConversion.MMToInch(LowerHaunch.Get_length()));
                EndPlate_FRM.LHaunch.set_Dimension(Enumerators.EDimensions.edWebThickness, PCDecl.Basic.UnitConversion.MMToInch(HaunchSection["tw"]));
                EndPlate_FRM.LHaunch.set_Dimension(Enumerators.EDimensions.edFlangeThickness, PCDecl.Basic.UnitConversion.MMToInch(HaunchSection["tf"]));
                EndPlate_FRM.LHaunch.set_Dimension(Enumerators.EDimensions.edKDistance, PCDecl.Basic.UnitConversion.MMToInch(HaunchSection["r"]));
                EndPlate_FRM.LHaunch.FlangeThicknAtColumn = PCDecl.Basic.UnitConversion.MMToInch(HaunchFlangeThickness(LowerHaunch, Beam));
                EndPlate_FRM.LHaunch.MaterialProperties.Fy = PCDecl.Basic.UnitConversion.NPermm2ToKsi(mat.Getfy(GalreTia.UBSM.General.Standards.AISC, HaunchSection["tf"]));
                EndPlate_FRM.LHaunch.MaterialProperties.Fu = PCDecl.Basic.UnitConversion.NPermm2ToKsi(mat.Getfu(GalreTia.UBSM.General.Standards.AISC, HaunchSection["tf"]));
                EndPlateFlange.Pos = LowerDistance + EndPlate_FRM.LHaunch.FlangeThicknAtColumn / 2f;
                EndPlateFlange.Size = EndPlate_FRM.LHaunch.FlangeThicknAtColumn;
                EndPlate_FRM.set_Flange(0, EndPlateFlange);
            }
            // Gusset flags from the element scan switch the upper and lower gussets on or off.
            EndPlate_FRM.UGusset.Active = Upper;
            EndPlate_FRM.LGusset.Active = Lower;
            GalreTia.TParametricSection BeamSection;
            BeamSection = GetParametricSection(Beam.SectionID);
            // Beam section geometry B, H, tw, tf and r, converted to inches.
            EndPlate_FRM.Beam.Section.SetGeometry(PCDecl.Basic.UnitConversion.MMToInch(BeamSection["B"]), PCDecl.Basic.UnitConversion.MMToInch(BeamSection["H"]), PCDecl.Basic.UnitConversion.MMToInch(BeamSection["tw"]), PCDecl.Basic.UnitConversion.MMToInch(BeamSection["tf"]), PCDecl.Basic.UnitConversion.MMToInch(BeamSection["r"]));
            double normalInclination;
            double BeamFlangeThickness;
            // Cosine of Angle2 - pi/2, the same tilt later stored as AngleOfInclination; it is 1
            // when Angle2 is pi/2.
            normalInclination = Galretia.Units.MathTools.CalcCos(Beam.Get_Angle2() - Math.PI / 2);
            // A cosine within 0.001 of zero keeps the plain tf instead of dividing by it;
            // otherwise the flange depth along the plate is tf / cosine. Example: a tilt of 10°
            // and tf = 15 mm give 15 / 0.985 = 15.23 mm.
            if ( Galretia.Units.GeneralTools.CompareReal(normalInclination, 0, 0.001) )
                BeamFlangeThickness = PCDecl.Basic.UnitConversion.MMToInch(BeamSection["tf"]);
            else
                BeamFlangeThickness = PCDecl.Basic.UnitConversion.MMToInch(BeamSection["tf"] / normalInclination);
            // The upper beam flange (slot 2) sits below the upper haunch and reads UHaunch's
            // height, so this step must stay after the haunch block that sets that height.
            EndPlateFlange.Pos = EndPlate_FRM.get_Dimension(Enumerators.EDimensions.edHeight) - UpperDistance - EndPlate_FRM.UHaunch.get_Dimension(Enumerators.EDimensions.edHeight) - BeamFlangeThickness / 2f;
            EndPlateFlange.Size = BeamFlangeThickness;
            EndPlate_FRM.set_Flange(2, EndPlateFlange);
            // The lower beam flange (slot 1) sits above the lower extension plus LHaunch's height.
            EndPlateFlange.Pos = LowerDistance + EndPlate_FRM.LHaunch.get_Dimension(Enumerators.EDimensions.edHeight) + BeamFlangeThickness / 2f;
            EndPlateFlange.Size = BeamFlangeThickness;
            EndPlate_FRM.set_Flange(1, EndPlateFlange);
            mat = GetMaterial(Beam.MaterialID);
            // Web properties use the web thickness and flange properties use the flange thickness
            // for the thickness-dependent Fy and Fu; E and v come from the same material.
            EndPlate_FRM.Beam.Section.WebProperties.Fy = PCDecl.Basic.UnitConversion.NPermm2ToKsi(mat.Getfy(GalreTia.UBSM.General.Standards.AISC, BeamSection["tw"]));
            EndPlate_FRM.Beam.Section.WebProperties.Fu = PCDecl.Basic.UnitConversion.NPermm2ToKsi(mat.Getfu(GalreTia.UBSM.General.Standards.AISC, BeamSection["tw"]));
            EndPlate_FRM.Beam.Section.WebProperties.E = PCDecl.Basic.UnitConversion.NPermm2ToKsi(mat[GalreTia.UBSM.General.Standards.AISC]);
            EndPlate_FRM.Beam.Section.WebProperties.v = PCDecl.Basic.UnitConversion.NPermm2ToKsi(mat.get_PoissonRatio(GalreTia.UBSM.General.Standards.AISC));
            EndPlate_FRM.Beam.Section.FlangeProperties.Fy = PCDecl.Basic.UnitConversion.NPermm2ToKsi(mat.Getfy(GalreTia.UBSM.General.Standards.AISC, BeamSection["tf"]));
            EndPlate_FRM.Beam.Section.FlangeProperties.Fu = PCDecl.Basic.UnitConversion.NPermm2ToKsi(mat.Getfu(GalreTia.UBSM.General.Standards.AISC, BeamSection["tf"]));
            EndPlate_FRM.Beam.Section.FlangeProperties.E = PCDecl.Basic.UnitConversion.NPermm2ToKsi(mat[GalreTia.UBSM.General.Standards.AISC]);
            EndPlate_FRM.Beam.Section.FlangeProperties.v = PCDecl.Basic.UnitConversion.NPermm2ToKsi(mat.get_PoissonRatio(GalreTia.UBSM.General.Standards.AISC));
            // The beam inclination is stored as Angle2 - pi/2, the same angle Calculate uses to
            // rotate the forces.
            EndPlate_FRM.Beam.AngleOfInclination = Beam.Get_Angle2() - Math.PI / 2;
            // Places the beam with its lower-left corner at x = 0 and at the height of the lower
            // plate extension.
            EndPlate_FRM.Beam.SetLowerLeftCorner(0, LowerDistance);
            GalreTia.TParametricSection ColumnSection;
            // Column section and material follow the same pattern as the beam.
            ColumnSection = GetParametricSection(Column.SectionID);
            EndPlate_FRM.Column.Section.SetGeometry(PCDecl.Basic.UnitConversion.MMToInch(ColumnSection["B"]), PCDecl.Basic.UnitConversion.MMToInch(ColumnSection["H"]), PCDecl.Basic.UnitConversion.MMToInch(ColumnSection["tw"]), PCDecl.Basic.UnitConversion.MMToInch(ColumnSection["tf"]), PCDecl.Basic.UnitConversion.MMToInch(ColumnSection["r"]));
            mat = GetMaterial(Column.MaterialID);
            EndPlate_FRM.Column.Section.WebProperties.Fy = PCDecl.Basic.UnitConversion.NPermm2ToKsi(mat.Getfy(GalreTia.UBSM.General.Standards.AISC, ColumnSection["tw"]));
            EndPlate_FRM.Column.Section.WebProperties.Fu = PCDecl.Basic.UnitConversion.NPermm2ToKsi(mat.Getfu(GalreTia.UBSM.General.Standards.AISC, ColumnSection["tw"]));
            EndPlate_FRM.Column.Section.WebProperties.E = PCDecl.Basic.UnitConversion.NPermm2ToKsi(mat[GalreTia.UBSM.General.Standards.AISC]);
            EndPlate_FRM.Column.Section.WebProperties.v = PCDecl.Basic.UnitConversion.NPermm2ToKsi(mat.get_PoissonRatio(GalreTia.UBSM.General.Standards.AISC));
            EndPlate_FRM.Column.Section.FlangeProperties.Fy = PCDecl.Basic.UnitConversion.NPermm2ToKsi(mat.Getfy(GalreTia.UBSM.General.Standards.AISC, ColumnSection["tf"]));
            EndPlate_FRM.Column.Section.FlangeProperties.Fu = PCDecl.Basic.UnitConversion.NPermm2ToKsi(mat.Getfu(GalreTia.UBSM.General.Standards.AISC, ColumnSection["tf"]));
            EndPlate_FRM.Column.Section.FlangeProperties.E = PCDecl.Basic.UnitConversion.NPermm2ToKsi(mat[GalreTia.UBSM.General.Standards.AISC]);
            EndPlate_FRM.Column.Section.FlangeProperties.v = PCDecl.Basic.UnitConversion.NPermm2ToKsi(mat.get_PoissonRatio(GalreTia.UBSM.General.Standards.AISC));
            // A doubler plate is set only when a web plate element was found; a Get_DoubleSided
            // value of 0 maps to double-sided.
            if ( WebDoubler != null ) {
                EndPlate_FRM.Column.WebDoublerPlate.Present = true;
                EndPlate_FRM.Column.WebDoublerPlate.Thickness = PCDecl.Basic.UnitConversion.MMToInch(WebDoubler.Get_Thickness());
                EndPlate_FRM.Column.WebDoublerPlate.DoubleSided = WebDoubler.Get_DoubleSided() == 0;
            }
            // A weak-axis column gets the transverse orientation, otherwise longitudinal.
            if ( Column.Get_WeakAxis() )
                EndPlate_FRM.Column.Orientation = Enumerators.EColumnOrientation.ecoTransverse;
            else
                EndPlate_FRM.Column.Orientation = Enumerators.EColumnOrientation.ecoLongitudinal;
            // Column length above the beam's mid-depth, in millimetres. It is at least the
            // column's upper bar length, and enough to reach the upper extension plus the upper
            // haunch plus half the beam depth divided by normalInclination. Example: upper bar
            // length 400, UpperDistance 50, no haunch, H = 400 and a cosine of 1 give max(400,
            // 250) = 400.
            double ColumnUpperLength;
            if ( UpperHaunch != null )
                ColumnUpperLength = System.Math.Max(Column.Get_UpperBarLength(), EndPlate.Get_UpperDistance() + UpperHaunch.Get_height() + (BeamSection["H"] / normalInclination) / 2);
            else
                ColumnUpperLength = System.Math.Max(Column.Get_UpperBarLength(), EndPlate.Get_UpperDistance() + (BeamSection["H"] / normalInclination) / 2);
            // Adds the part below mid-depth (half the beam depth, the lower haunch and the lower
            // extension) and converts to inches. Continuing the example with LowerDistance 50
            // gives 400 + 200 + 50 = 650 mm, about 25.6 in.
            if ( LowerHaunch != null )
                EndPlate_FRM.ColumnUpperLength = PCDecl.Basic.UnitConversion.MMToInch(ColumnUpperLength + (BeamSection["H"] / normalInclination) / 2 + LowerHaunch.Get_height() + EndPlate.Get_LowerDistance());
            else
                EndPlate_FRM.ColumnUpperLength = PCDecl.Basic.UnitConversion.MMToInch(ColumnUpperLength + (BeamSection["H"] / normalInclination) / 2 + EndPlate.Get_LowerDistance());
            double ColumnHeight;
            // Reference height in inches for the stiffener positions: the lower extension plus
            // half the beam depth, without the inclination correction, plus the lower haunch
            // height. Each stiffener's DistFromCenter is added to it.
            ColumnHeight = LowerDistance + PCDecl.Basic.UnitConversion.MMToInch(BeamSection["H"] / 2) + (EndPlate_FRM.LHaunch.get_Dimension(Enumerators.EDimensions.edHeight));
            // Column stiffeners: material, plate dimensions and height difference are copied, and
            // each one is linked to the shared Beam and Column objects of EndPlate_FRM before
            // AddColStiffener.
            for (i = 0; i <= LowerStiffeners.Length - 1; i++) {
                mat = GetMaterial(LowerStiffeners[i].MaterialID);
                Stiffener = new AISC_Stiffener.TStiffener();
                Stiffener.Position = ColumnHeight + PCDecl.Basic.UnitConversion.MMToInch(LowerStiffeners[i].Get_DistFromCenter());
                Stiffener.MaterialProperties.Fy = PCDecl.Basic.UnitConversion.NPermm2ToKsi(mat.Getfy(GalreTia.UBSM.General.Standards.AISC, LowerStiffeners[i].Get_Thickness()));
                Stiffener.MaterialProperties.Fu = PCDecl.Basic.UnitConversion.NPermm2ToKsi(mat.Getfu(GalreTia.UBSM.General.Standards.AISC, LowerStiffeners[i].Get_Thickness()));
                Stiffener.MaterialProperties.E = PCDecl.Basic.UnitConversion.NPermm2ToKsi(mat[GalreTia.UBSM.General.Standards.AISC]);
                Stiffener.set_Dimension(Enumerators.EDimensions.edDepth, PCDecl.Basic.UnitConversion.MMToInch(LowerStiffeners[i].Get_Thickness()));
                Stiffener.set_Dimension(Enumerators.EDimensions.edLength, PCDecl.Basic.UnitConversion.MMToInch(LowerStiffeners[i].Get_HorizontalLength()));
                Stiffener.set_Dimension(Enumerators.EDimensions.edHeight, PCDecl.Basic.UnitConversion.MMToInch(LowerStiffeners[i].Get_Width()));
                Stiffener.set_Dimension(Enumerators.EDimensions.edAnchorGap, PCDecl.Basic.UnitConversion.MMToInch(LowerStiffeners[i].Get_GapOnWidth()));
                Stiffener.set_Dimension(Enumerators.EDimensions.edCorner, PCDecl.Basic.UnitConversion.MMToInch(LowerStiffeners[i].Get_GapOnLength()));
                Stiffener.HeightDiff = PCDecl.Basic.UnitConversion.MMToInch(LowerStiffeners[i].Get_HeightDifference());
                Stiffener.Beam = EndPlate_FRM.Beam;
                Stiffener.Column = EndPlate_FRM.Column;
                EndPlate_FRM.AddColStiffener(Stiffener);
            }
            // End-plate stiffeners go through the same copying steps but are registered with
            // AddEPStiffener.
            for (i = 0; i <= UpperStiffeners.Length - 1; i++) {
                mat = GetMaterial(UpperStiffeners[i].MaterialID);
                Stiffener = new AISC_Stiffener.TStiffener();
                Stiffener.Position = ColumnHeight + PCDecl.Basic.UnitConversion.MMToInch(UpperStiffeners[i].Get_DistFromCenter());
                Stiffener.MaterialProperties.Fy = PCDecl.Basic.UnitConversion.NPermm2ToKsi(mat.Getfy(GalreTia.UBSM.General.Standards.AISC, UpperStiffeners[i].Get_Thickness()));
                Stiffener.MaterialProperties.Fu = PCDecl.Basic.UnitConversion.NPermm2ToKsi(mat.Getfu(GalreTia.UBSM.General.Standards.AISC, UpperStiffeners[i].Get_Thickness()));
                Stiffener.set_Dimension(Enumerators.EDimensions.edDepth, PCDecl.Basic.UnitConversion.MMToInch(UpperStiffeners[i].Get_Thickness()));
                Stiffener.set_Dimension(Enumerators.EDimensions.edLength, PCDecl.Basic.UnitConversion.MMToInch(UpperStiffeners[i].Get_HorizontalLength()));
                Stiffener.set_Dimension(Enumerators.EDimensions.edHeight, PCDecl.Basic.UnitConversion.MMToInch(UpperStiffeners[i].Get_Width()));
                Stiffener.set_Dimension(Enumerators.EDimensions.edAnchorGap, PCDecl.Basic.UnitConversion.MMToInch(UpperStiffeners[i].Get_GapOnWidth()));
                Stiffener.set_Dimension(Enumerators.EDimensions.edCorner, PCDecl.Basic.UnitConversion.MMToInch(UpperStiffeners[i].Get_GapOnLength()));
                Stiffener.HeightDiff = PCDecl.Basic.UnitConversion.MMToInch(UpperStiffeners[i].Get_HeightDifference());
                Stiffener.Beam = EndPlate_FRM.Beam;
                Stiffener.Column = EndPlate_FRM.Column;
                EndPlate_FRM.AddEPStiffener(Stiffener);
            }
            // Upper flange weld strength and type always come from beam weld 1, whether or not a
            // haunch exists.
            EndPlate_FRM.UpperFlangeWelds.ElectrodeStrength = Beam.GetWelds().GetElectrodeStrength(1);
            EndPlate_FRM.UpperFlangeWelds.WeldType = (Enumerators.EWeldType)Beam.GetWelds().GetWeldTypeInt(1);
            // With an upper haunch, the flange weld throat and first length come from haunch weld
            // 5, and the second length and end distance from haunch weld 4. The haunch web weld
            // takes throat, length and end distance from haunch weld 1, but strength and type from
            // beam weld 4.
            if ( UpperHaunch != null ) {
                EndPlate_FRM.UpperFlangeWelds.EffectiveThroat = PCDecl.Basic.UnitConversion.MMToInch(UpperHaunch.Get_Welds().GetThroat(5));
                EndPlate_FRM.UpperFlangeWelds.set_Longitude(1, PCDecl.Basic.UnitConversion.MMToInch(UpperHaunch.Get_Welds().GetWeldLength(5)));
                EndPlate_FRM.UpperFlangeWelds.set_Longitude(2, PCDecl.Basic.UnitConversion.MMToInch(UpperHaunch.Get_Welds().GetWeldLength(4)));
                EndPlate_FRM.UpperFlangeWelds.set_Longitude(3, PCDecl.Basic.UnitConversion.MMToInch(UpperHaunch.Get_Welds().GetDistanceEnd(4)));
                EndPlate_FRM.UHaunch.WebWelds.ElectrodeStrength = Beam.GetWelds().GetElectrodeStrength(4);
                EndPlate_FRM.UHaunch.WebWelds.EffectiveThroat = PCDecl.Basic.UnitConversion.MMToInch(UpperHaunch.Get_Welds().GetThroat(1));
                EndPlate_FRM.UHaunch.WebWelds.WeldType = (Enumerators.EWeldType)Beam.GetWelds().GetWeldTypeInt(4);
                EndPlate_FRM.UHaunch.WebWelds.set_Longitude(1, PCDecl.Basic.UnitConversion.MMToInch(UpperHaunch.Get_Welds().GetWeldLength(1)));
                EndPlate_FRM.UHaunch.WebWelds.set_Longitude(3, PCDecl.Basic.UnitConversion.MMToInch(UpperHaunch.Get_Welds().GetDistanceEnd(1)));
            }
            else {
                // Without an upper haunch, the beam's own welds 1 and 3 supply the throat, lengths
                // and end distance.
                EndPlate_FRM.UpperFlangeWelds.EffectiveThroat = PCDecl.Basic.UnitConversion.MMToInch(Beam.GetWelds().GetThroat(1));
                EndPlate_FRM.UpperFlangeWelds.set_Longitude(1, PCDecl.Basic.UnitConversion.MMToInch(Beam.GetWelds().GetWeldLength(1)));
                EndPlate_FRM.UpperFlangeWelds.set_Longitude(2, PCDecl.Basic.UnitConversion.MMToInch(Beam.GetWelds().GetWeldLength(3)));
                EndPlate_FRM.UpperFlangeWelds.set_Longitude(3, PCDecl.Basic.UnitConversion.MMToInch(Beam.GetWelds().GetDistanceEnd(3)));
            }
            // Lower flange welds repeat the pattern: beam weld 8 gives strength and type, and
            // either haunch welds 5 and 4 or beam welds 8 and 7 give the rest.
            EndPlate_FRM.LowerFlangeWelds.ElectrodeStrength = Beam.GetWelds().GetElectrodeStrength(8);
            EndPlate_FRM.LowerFlangeWelds.WeldType = (Enumerators.EWeldType)Beam.GetWelds().GetWeldTypeInt(8);
            if ( LowerHaunch != null ) {
                EndPlate_FRM.LowerFlangeWelds.EffectiveThroat = PCDecl.Basic.UnitConversion.MMToInch(LowerHaunch.Get_Welds().GetThroat(5));
                EndPlate_FRM.LowerFlangeWelds.set_Longitude(1, PCDecl.Basic.UnitConversion.MMToInch(LowerHaunch.Get_Welds().GetWeldLength(5)));
                EndPlate_FRM.LowerFlangeWelds.set_Longitude(2, PCDecl.Basic.UnitConversion.MMToInch(LowerHaunch.Get_Welds().GetWeldLength(4)));
                EndPlate_FRM.LowerFlangeWelds.set_Longitude(3, PCDecl.Basic.UnitConversion.MMToInch(LowerHaunch.Get_Welds().GetDistanceEnd(4)));
                EndPlate_FRM.LHaunch.WebWelds.ElectrodeStrength = Beam.GetWelds().GetElectrodeStrength(4);
                EndPlate_FRM.LHaunch.WebWelds.EffectiveThroat = PCDecl.Basic.UnitConversion.MMToInch(LowerHaunch.Get_Welds().GetThroat(1));
                EndPlate_FRM.LHaunch.WebWelds.WeldType = (Enumerators.EWeldType)Beam.GetWelds().GetWeldTypeInt(4);
                EndPlate_FRM.LHaunch.WebWelds.set_Longitude(1, PCDecl.Basic.UnitConversion.MMToInch(LowerHaunch.Get_Welds().GetWeldLength(1)));
                EndPlate_FRM.LHaunch.WebWelds.set_Longitude(3, PCDecl.Basic.UnitConversion.MMToInch(LowerHaunch.Get_Welds().GetDistanceEnd(1)));
            }
            else {
                EndPlate_FRM.LowerFlangeWelds.EffectiveThroat = PCDecl.Basic.UnitConversion.MMToInch(Beam.GetWelds().GetThroat(8));
                EndPlate_FRM.LowerFlangeWelds.set_Longitude(1, PCDecl.Basic.UnitConversion.MMToInch(Beam.GetWelds().GetWeldLength(8)));
                EndPlate_FRM.LowerFlangeWelds.set_Longitude(2, PCDecl.Basic.UnitConversion.MMToInch(Beam.GetWelds().GetWeldLength(7)));
                EndPlate_FRM.LowerFlangeWelds.set_Longitude(3, PCDecl.Basic.UnitConversion.MMToInch(Beam.GetWelds().GetDistanceEnd(7)));
            }
            // Beam web welds all come from beam weld 4; only longitude 1 is set.
            EndPlate_FRM.WebWelds.ElectrodeStrength = Beam.GetWelds().GetElectrodeStrength(4);
            EndPlate_FRM.WebWelds.EffectiveThroat = PCDecl.Basic.UnitConversion.MMToInch(Beam.GetWelds().GetThroat(4));
            EndPlate_FRM.WebWelds.WeldType = (Enumerators.EWeldType)Beam.GetWelds().GetWeldTypeInt(4);
            EndPlate_FRM.WebWelds.set_Longitude(1, PCDecl.Basic.UnitConversion.MMToInch(Beam.GetWelds().GetWeldLength(4)));
            result = true;
            return result;
        }

        /// <summary>
        /// Returns the largest usage ratio over all load combinations of the beam, or -1 when the
        /// connection has no bars or the beam has no combinations. SubCodeIndex 1 selects LRFD; any
        /// other value selects ASD.
        /// </summary>
        public override double Calculate(Galretia.PowerConnect.TDLL_Connection ExcConnection, int SubCodeIndex)
        {
            double result;
            Galretia.PowerConnect.TDLL_Bar TheBeam;
            Galretia.PowerConnect.TDLL_Bar TheColumn;
            double N;
            double V;
            double Angle;
            double NResult;
            double VResult;
            double M;
            result = -1;
            int i;
            // Short-circuit order makes ExtractData run only when bars exist, and it rebuilds
            // EndPlate_FRM before any forces are applied.
            if ( ((ExcConnection.Get_NumberOfBars() > 0)) && ExtractData(ExcConnection) ) {
                TheBeam = null;
                TheColumn = null;
                // The scan stops once a beam (type 1 or 2) and a column (type 3) are both found;
                // until then a later bar of either kind overwrites an earlier one. Without a type
                // 1 or 2 bar, TheBeam stays null and the loop below throws.
                for (i = 0; i <= ExcConnection.Get_NumberOfBars() - 1 && ((TheBeam == null) || (TheColumn == null)); i++) {
                    switch ((ExcConnection.Get_Bar(i)).Get_BarType()) {
                        case 1:
                        case 2:
                            TheBeam = ExcConnection.Get_Bar(i);
                            break;
                        case 3:
                            TheColumn = ExcConnection.Get_Bar(i);
                            break;
                    }
                }
                int j;
                // Combinations are numbered from 1, and each pass overwrites the forces on the
                // same EndPlate_FRM before running its check.
                for (j = 1; j <= TheBeam.GetNumberOfCombinations(); j++) {
                    // Beam forces are read with the second argument false and the column force
                    // with true; values are converted from kN and kN·m to kip and kip·in.
                    N = PCDecl.Basic.UnitConversion.KNToKip(TheBeam.GetN(j, false));
                    V = PCDecl.Basic.UnitConversion.KNToKip(TheBeam.GetV(j, false));
                    M = PCDecl.Basic.UnitConversion.KNmToKipIn(TheBeam.GetM(j, false));
                    Angle = TheBeam.Get_Angle2() - Math.PI / 2f;
                    // Rotates axial and shear forces by Angle = Angle2 - pi/2. Example: Angle =
                    // 30°, N = 10 and V = 20 give NResult = 8.66 - 10 = -1.34 and VResult = 17.32
                    // + 5 = 22.32; a zero angle leaves the forces unchanged.
                    NResult = N * Galretia.Units.MathTools.CalcCos(Angle) - V * Galretia.Units.MathTools.CalcSin(Angle);
                    VResult = V * Galretia.Units.MathTools.CalcCos(Angle) + N * Galretia.Units.MathTools.CalcSin(Angle);
                    EndPlate_FRM.SetForce(NResult, VResult);
                    EndPlate_FRM.SetAppliedMoment(M);
                    // The column receives only an axial force; its second force argument is 0.
                    EndPlate_FRM.Column.SetForce(PCDecl.Basic.UnitConversion.KNToKip(TheColumn.GetN(j, true)), 0);
                    if ( SubCodeIndex == 1 )
                        EndPlate_FRM.Calculate("LRFD");
                    else
                        EndPlate_FRM.Calculate("ASD");
                    // Keeps the worst ratio; starting from -1 means the first computed ratio
                    // replaces it.
                    result = Math.Max(result, EndPlate_FRM.CriticalCheck.UsageRatio());
                }
            }
            return result;
        }

        /// <summary>
        /// Runs the type initializer of Units.AISC_Exchange_FRM_EndPlate before this class is first
        /// used, so that class's static setup has been done.
        /// </summary>
        static TExchange_FRM_EndPlate() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AISC_Exchange_FRM_EndPlate.Units.AISC_Exchange_FRM_EndPlate).TypeHandle);
        }

        /// <summary>
        /// Passes the material and section lists to the base constructor.
        /// </summary>
        public TExchange_FRM_EndPlate(System.Collections.ArrayList matList, System.Collections.ArrayList sectionList) 
            : base(matList, sectionList) {
        }
    }
}
