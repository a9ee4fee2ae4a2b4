/*
 * Decides whether a parametric section's measurements describe a usable shape. HasValidParameters
 * first runs CheckIfParametersAreDefinedAndPositive on the measurement list, and only if that
 * passes does it apply inequalities chosen by the section type. Each inequality is folded into one
 * flag with &=, so a single failing check makes the result false while the remaining checks still
 * run. Measurements are fetched by key through GetMeasurement, using either literal keys or the
 * class's named key constants. Tolerant comparisons go through MathTools.IsGreaterThanOrEqual with
 * _TOL, and a section type without a case keeps the result of the first check.
 */
using System;
using System.Collections.Generic;
using GalreTia.Math;
using GalreTia.UBSM.Physical;

namespace GalreTia.UBSM.Tools
{
    /// <summary>
    /// A class containing tools to resolve questions regarding a section object.
    /// </summary>
    public static partial class Sections
    {
        /// <summary>
        /// Returns true only when the defined-and-positive check passes and every inequality listed
        /// for the section's type holds. Strict checks use &gt; or &lt;, and tolerant ones use
        /// MathTools.IsGreaterThanOrEqual with _TOL. Angles are passed straight to System.Math
        /// trigonometric functions, so they are read as radians.
        /// </summary>
        private static bool HasValidParameters(ParametricSection section)
        {
            ParametricSectionType sectionType = section.SectionType;
            List<Measurement> parameters = section.Measurements;
            // The switch below is reached only when this returns true, so a section with a failing
            // basic check is rejected before any geometric inequality is evaluated.
            bool isValid = CheckIfParametersAreDefinedAndPositive(parameters, sectionType);
            if (isValid) // continue only if validity has not been disproven yet
            {
                // other local variables
                double H, t, d, r, TO, s;
                #region validity tests
                // Each case reads its own keys from the list; the checks for one type have no
                // effect on another type.
                switch (sectionType)
                {
                    // For user-defined sections, s is the multiplier in the lower bound on the "s"
                    // measurement. The beta values scale one dimension against another in the
                    // branch checks below.
                    case ParametricSectionType.UserDefined:
                        H = 0;
                        t = 0;
                        d = 0;
                        TO = 0;
                        r = 0;
                        s = 8;
                        double csl1beta1 = 2.5;
                        double csl1beta2 = 9;
                        double csl36beta1 = 2.5;
                        double csl36beta2 = 5;
                        double csl2beta1 = 2.5;
                        double csl2beta2 = 1.5;
                        double csl45beta1 = 2.5;
                        // The shape predicates are tried in the order written and the first match
                        // decides which group of checks runs. If no predicate matches, no further
                        // constraint is added and isValid keeps the result of the basic check.
                        if (UserDefinedSection.ParametricUserDefined.IsCSL1(section, out H, out t, out d)
                            || UserDefinedSection.ParametricUserDefined.IsOSL1(section, out H, out t, out d)
                            ) // CSL1 + OSL1
                        {
                            // Together with the next line this bounds "s" to the interval (π/8,
                            // π/2.5], about 0.393 to 1.257. For example, s = 1.0 passes both
                            // checks, s = 0.3 fails this one and s = 1.3 fails the next.
                            isValid &= s * GetMeasurement(parameters, "s").Value > System.Math.PI;
                            isValid &= csl1beta1 * GetMeasurement(parameters, "s").Value <= System.Math.PI;
                            // H must be at least nine times the web thickness; for example, a web
                            // thickness of 10 needs H of 90 or more.
                            isValid &= csl1beta2 * GetMeasurement(parameters, _TW_WEB_THICKNESS).Value <=
                                       GetMeasurement(parameters, "H");
                        }
                        else if (UserDefinedSection.ParametricUserDefined.IsCSL3(section, out H, out t, out d, out TO, out r)
                                 || UserDefinedSection.ParametricUserDefined.IsCSL5(section, out H, out t, out d, out TO, out r)
                                 || UserDefinedSection.ParametricUserDefined.IsOSL3(section, out H, out t, out d, out TO, out r)
                                 || UserDefinedSection.ParametricUserDefined.IsOSL5(section, out H, out t, out d, out TO, out r)
                            ) // CSL3 + CSL5 + OSL3 + OSL5
                        {
                            // Starts with the same three checks as the CSL1/OSL1 branch, then adds
                            // limits linking t, d, H and the web thickness.
                            isValid &= s * GetMeasurement(parameters, "s").Value > System.Math.PI;
                            isValid &= csl1beta1 * GetMeasurement(parameters, "s").Value <= System.Math.PI;
                            isValid &= csl1beta2 * GetMeasurement(parameters, _TW_WEB_THICKNESS).Value <=
                                       GetMeasurement(parameters, "H");
                            // The three checks from here chain as t ≤ d/2.5, d ≤ H/5 and t ≤ web
                            // thickness. For example, H = 100 allows d up to 20, which then allows
                            // t up to 8.
                            isValid &= csl36beta1 * GetMeasurement(parameters, "t").Value <=
                                       GetMeasurement(parameters, "d");
                            isValid &= csl36beta2 * GetMeasurement(parameters, "d").Value <=
                                       GetMeasurement(parameters, "H");
                            isValid &= GetMeasurement(parameters, "t").Value <=
                                       GetMeasurement(parameters, _TW_WEB_THICKNESS);
                        }
                        else if (UserDefinedSection.ParametricUserDefined.IsCSL2(section, out H, out t, out d, out TO, out r)
                                 || UserDefinedSection.ParametricUserDefined.IsOSL2(section, out H, out t, out d, out TO, out r)
                            ) // CSL2 + OSL2
                        {
                            // Shares the "s" interval and the nine-times web rule. It then ties d
                            // to H with factor 2.5 and requires the web thickness to fit 2.5 times
                            // into d.
                            isValid &= s * GetMeasurement(parameters, "s").Value > System.Math.PI;
                            isValid &= csl1beta1 * GetMeasurement(parameters, "s").Value <= System.Math.PI;
                            isValid &= csl1beta2 * GetMeasurement(parameters, _TW_WEB_THICKNESS).Value <=
                                       GetMeasurement(parameters, "H");
                            isValid &= csl36beta1 * GetMeasurement(parameters, "t").Value <=
                                       GetMeasurement(parameters, "d");
                            // csl2beta1 = 2.5, so d may reach 40% of H; for example, H = 100
                            // allows d = 40.
                            isValid &=
                                csl2beta1 * GetMeasurement(parameters, "d").Value <= GetMeasurement(parameters, "H");
                            // 2.5 × web thickness ≤ d; for example, d = 40 allows a web thickness
                            // of up to 16.
                            isValid &=
                                csl45beta1 * GetMeasurement(parameters, _TW_WEB_THICKNESS).Value <= GetMeasurement(parameters, "d");
                            isValid &=
                                GetMeasurement(parameters, "t").Value <= GetMeasurement(parameters, _TW_WEB_THICKNESS);
                        }
                        else if (UserDefinedSection.ParametricUserDefined.IsCSL4(section, out H, out t, out d, out TO, out r)
                                 || UserDefinedSection.ParametricUserDefined.IsOSL4(section, out H, out t, out d, out TO, out r)
                            ) // CSL4 + OSL4
                        {
                            // Same checks as the CSL2/OSL2 branch except that d is limited by
                            // csl2beta2 = 1.5 instead of 2.5.
                            isValid &= s * GetMeasurement(parameters, "s").Value > System.Math.PI;
                            isValid &= csl1beta1 * GetMeasurement(parameters, "s").Value <= System.Math.PI;
                            isValid &= csl1beta2 * GetMeasurement(parameters, _TW_WEB_THICKNESS).Value <=
                                       GetMeasurement(parameters, "H");
                            isValid &= csl36beta1 * GetMeasurement(parameters, "t").Value <=
                                       GetMeasurement(parameters, "d");
                            // d ≤ H/1.5; for example, H = 90 allows d up to 60, which is looser
                            // than the 36 allowed by the 2.5 factor.
                            isValid &=
                                csl2beta2 * GetMeasurement(parameters, "d").Value <= GetMeasurement(parameters, "H");
                            isValid &=
                                csl45beta1 * GetMeasurement(parameters, _TW_WEB_THICKNESS).Value <= GetMeasurement(parameters, "d");
                            isValid &=
                                GetMeasurement(parameters, "t").Value <= GetMeasurement(parameters, _TW_WEB_THICKNESS);
                        }
                        else if (UserDefinedSection.ParametricUserDefined.IsCSL6(section, out H, out t, out d, out r)
                                 || UserDefinedSection.ParametricUserDefined.IsOSL6(section, out H, out t, out d, out r)
                            ) // CSL6 + OSL6
                        {
                            // Keeps only the "s" interval and a combined fit: web thickness plus t
                            // must not exceed H. The nine-times web rule is not applied in this
                            // branch.
                            isValid &= s * GetMeasurement(parameters, "s").Value > System.Math.PI;
                            isValid &= csl1beta1 * GetMeasurement(parameters, "s").Value <= System.Math.PI;
                            isValid &= GetMeasurement(parameters, _TW_WEB_THICKNESS).Value + GetMeasurement(parameters, "t") <=
                                       GetMeasurement(parameters, "H");
                        }
                        // If none of the user-defined predicates matched, control reaches this
                        // break with isValid unchanged.
                        break;
                    // Both lip types share one rule: each lip must be strictly longer than the
                    // thickness t.
                    case ParametricSectionType.CLIPSLIP:
                    case ParametricSectionType.OSLIP:
                        isValid &= GetMeasurement(parameters, _CT_TOP_LIP).Value > GetMeasurement(parameters, "t").Value;
                        isValid &= GetMeasurement(parameters, _CB_BOTTOM_LIP).Value > GetMeasurement(parameters, "t").Value;
                        break;
                    // The width must exceed the web thickness and the height must exceed the
                    // flange thickness, both strictly.
                    case ParametricSectionType.ISection:
                        isValid &= GetMeasurement(parameters, "B").Value > GetMeasurement(parameters, _TW_WEB_THICKNESS).Value;
                        isValid &= GetMeasurement(parameters, "H").Value > GetMeasurement(parameters, _TF_FLANGE_THICKNESS).Value;
                        break;
                    // The width must exceed the web plus a fillet on each side, and the height
                    // must exceed twice the flange-plus-two-fillets amount. For example, tf = 10
                    // and r = 5 need H > 2 × (10 + 10) = 40.
                    case ParametricSectionType.IRollSection:
                        isValid &= GetMeasurement(parameters, "B").Value >
                                   GetMeasurement(parameters, _TW_WEB_THICKNESS).Value + 2 * GetMeasurement(parameters, "r").Value;
                        isValid &= GetMeasurement(parameters, "H").Value >
                                   2 * (GetMeasurement(parameters, _TF_FLANGE_THICKNESS).Value + 2 * GetMeasurement(parameters, "r").Value);
                        break;
                    // On each side, the top and bottom bulge heights together must stay strictly
                    // below H. The left pair and the right pair are checked separately.
                    case ParametricSectionType.ElementaryIBeamBothFlangesBulged:
                        isValid &= GetMeasurement(parameters, "H").Value >
                                   GetMeasurement(parameters, _BTL_TOP_FLANGE_LEFT_BULGE_HEIGHT).Value +
                                   GetMeasurement(parameters, _BBL_BOTTOM_FLANGE_LEFT_BULGE_HEIGHT).Value;
                        isValid &= GetMeasurement(parameters, "H").Value >
                                   GetMeasurement(parameters, _BTR_TOP_FLANGE_RIGHT_BULGE_HEIGHT).Value +
                                   GetMeasurement(parameters, _BBR_BOTTOM_FLANGE_RIGHT_BULGE_HEIGHT).Value;
                        break;
                    // Both B and H must exceed t + R1 + R2, and t must be at least R2.
                    case ParametricSectionType.CSection:
                        isValid &= GetMeasurement(parameters, "B").Value >
                                   GetMeasurement(parameters, "t").Value + GetMeasurement(parameters, _R1_FILLET_RADIUS).Value +
                                   GetMeasurement(parameters, _R2_FILLET_RADIUS).Value;
                        isValid &= GetMeasurement(parameters, "H").Value >
                                   GetMeasurement(parameters, "t").Value + GetMeasurement(parameters, _R1_FILLET_RADIUS).Value +
                                   GetMeasurement(parameters, _R2_FILLET_RADIUS).Value;
                        // This uses MathTools.IsGreaterThanOrEqual with _TOL instead of a plain >=
                        // on the two doubles.
                        isValid &= MathTools.IsGreaterThanOrEqual(GetMeasurement(parameters, "t").Value,
                                                                  GetMeasurement(parameters, _R2_FILLET_RADIUS).Value, _TOL);
                        break;
                    // Each bulge height on its own must stay below H; unlike the both-bulged case,
                    // the two heights are not added.
                    case ParametricSectionType.ElementaryIBeamTopFlangeBulged:
                        isValid &= GetMeasurement(parameters, "H").Value > GetMeasurement(parameters, _BT_TOP_FLANGE_BULGE_HEIGHT).Value;
                        isValid &= GetMeasurement(parameters, "H").Value > GetMeasurement(parameters, _BB_BOTTOM_FLANGE_BULGE_HEIGHT).Value;
                        break;
                    // The width must exceed web thickness plus one fillet, which is half the
                    // fillet allowance used for IRollSection. The height rule is the same as for
                    // IRollSection.
                    case ParametricSectionType.Channel:
                        isValid &= GetMeasurement(parameters, "B").Value >
                                   GetMeasurement(parameters, _TW_WEB_THICKNESS).Value + GetMeasurement(parameters, "r").Value;
                        isValid &= GetMeasurement(parameters, "H").Value >
                                   2 * (GetMeasurement(parameters, _TF_FLANGE_THICKNESS).Value + 2 * GetMeasurement(parameters, "r").Value);
                        break;
                    // The width must exceed two web thicknesses and the height must exceed two
                    // flange thicknesses, so some inner space remains.
                    case ParametricSectionType.BoxSection:
                        isValid &= GetMeasurement(parameters, "B").Value > 2 * GetMeasurement(parameters, _TW_WEB_THICKNESS).Value;
                        isValid &= GetMeasurement(parameters, "H").Value > 2 * GetMeasurement(parameters, _TF_FLANGE_THICKNESS).Value;
                        break;
                    // H must exceed twice the wall thickness, so the bore diameter H − 2·tw stays
                    // positive.
                    case ParametricSectionType.CHSPipe:
                        isValid &= GetMeasurement(parameters, "H").Value > 2 * GetMeasurement(parameters, _TW_WEB_THICKNESS).Value;
                        break;
                    // p10 is H divided by 2·tan(π/3), minus the wall thickness, and r must stay
                    // below two thirds of p10. For example, H = 100 and tw = 5 give 100/3.464 − 5
                    // ≈ 23.87, so r must be below about 15.91.
                    case ParametricSectionType.TriangleHollowSection:
                        // local variables, not declared globally
                        double r10 = GetMeasurement(parameters, "r").Value;
                        double tw10 = GetMeasurement(parameters, _TW_WEB_THICKNESS).Value;
                        double H10 = GetMeasurement(parameters, "H").Value;
                        double p10 = H10 / (2 * System.Math.Tan(_PI / 3)) - tw10;
                        isValid &= r10 < 2 * p10 / 3;
                        break;
                    // Same scheme with tan(π/6) ≈ 0.5774. For example, H = 100 and tw = 5 give
                    // 100/1.1547 − 5 ≈ 81.60, so r must be below about 54.40.
                    case ParametricSectionType.HexagonHollowSection:
                        // local variables, not declared globally
                        double r12 = GetMeasurement(parameters, "r").Value;
                        double tw12 = GetMeasurement(parameters, _TW_WEB_THICKNESS).Value;
                        double H12 = GetMeasurement(parameters, "H").Value;
                        double p12 = H12 / (2 * System.Math.Tan(_PI / 6)) - tw12;
                        isValid &= r12 < 2 * p12 / 3;
                        break;
                    // Uses exactly the expression of the hexagon case, including the angle π/6, so
                    // equal H, tw and r give the same outcome for both types.
                    case ParametricSectionType.OctagonHollowSection:
                        // local variables, not declared globally
                        double r14 = GetMeasurement(parameters, "r").Value;
                        double tw14 = GetMeasurement(parameters, _TW_WEB_THICKNESS).Value;
                        double H14 = GetMeasurement(parameters, "H").Value;
                        double p14 = H14 / (2 * System.Math.Tan(_PI / 6)) - tw14;
                        isValid &= r14 < 2 * p14 / 3;
                        break;
                    // Each outer dimension must hold two wall thicknesses plus two inner radii,
                    // with _TOL of slack. For example, tw = 5 and IR = 10 need B ≥ 30 − _TOL.
                    case ParametricSectionType.RHSTubeRounded:
                        isValid &= GetMeasurement(parameters, "B").Value + _TOL >=
                                   2 * (GetMeasurement(parameters, _TW_WEB_THICKNESS).Value + GetMeasurement(parameters, _IR_INNER_RADIUS).Value);
                        isValid &= GetMeasurement(parameters, "H").Value + _TOL >=
                                   2 * (GetMeasurement(parameters, _TF_FLANGE_THICKNESS).Value + GetMeasurement(parameters, _IR_INNER_RADIUS).Value);
                        // local variables, not declared globally
                        double outerRadius = GetMeasurement(parameters, _OR_OUTER_RADIUS).Value;
                        double innerRadius = GetMeasurement(parameters, _IR_INNER_RADIUS).Value;
                        double tw2 = GetMeasurement(parameters, _TW_WEB_THICKNESS).Value;
                        double tf2 = GetMeasurement(parameters, _TF_FLANGE_THICKNESS).Value;
                        // dx and dy are how far the outer radius reaches past the web and the
                        // flange thickness respectively.
                        double dx = outerRadius - tw2;
                        double dy = outerRadius - tf2;
                        // The corner check runs only when the outer radius exceeds both
                        // thicknesses; otherwise no corner constraint is added.
                        if (dx > 0 && dy > 0)
                        {
                            // The outer radius must exceed the distance sqrt(dx² + dy²) reduced by
                            // IR·√2 − IR, plus _TOL. For example, OR = 20, tw = tf = 5 and IR = 4
                            // give dx = dy = 15 and 21.21 − 1.66 ≈ 19.56, so the check passes only
                            // while _TOL is below about 0.44.
                            isValid &= outerRadius > System.Math.Sqrt(dx * dx + dy * dy) -
                                       (System.Math.Sqrt(innerRadius * innerRadius + innerRadius * innerRadius) - innerRadius) + _TOL;
                        }
                        break;
                    // The width must exceed 2r. The height must exceed HB + HT − t, and each of HB
                    // and HT plus c. Both HB and HT must exceed RW + r, and c must be at least r
                    // within _TOL.
                    case ParametricSectionType.EccentricYOrMod:
                        isValid &= GetMeasurement(parameters, "B").Value > 2 * GetMeasurement(parameters, "r").Value;
                        isValid &= GetMeasurement(parameters, "H").Value >
                                   GetMeasurement(parameters, _HB_BOTTOM_HEIGHT).Value + GetMeasurement(parameters, _HT_TOP_HEIGHT).Value -
                                   GetMeasurement(parameters, "t").Value;
                        isValid &= GetMeasurement(parameters, "H").Value >
                                   GetMeasurement(parameters, _HB_BOTTOM_HEIGHT).Value + GetMeasurement(parameters, "c").Value;
                        isValid &= GetMeasurement(parameters, "H").Value >
                                   GetMeasurement(parameters, _HT_TOP_HEIGHT).Value + GetMeasurement(parameters, "c").Value;
                        isValid &= GetMeasurement(parameters, _HB_BOTTOM_HEIGHT).Value >
                                   GetMeasurement(parameters, _RW_RADIUS_AT_WEB_END).Value + GetMeasurement(parameters, "r").Value;
                        isValid &= GetMeasurement(parameters, _HT_TOP_HEIGHT).Value >
                                   GetMeasurement(parameters, _RW_RADIUS_AT_WEB_END).Value + GetMeasurement(parameters, "r").Value;
                        isValid &= MathTools.IsGreaterThanOrEqual(GetMeasurement(parameters, "c").Value,
                                                                  GetMeasurement(parameters, "r").Value, _TOL);
                        break;
                    // H must exceed HT + HB plus twice WD / tan(angle). For example, WD = 10 at
                    // π/4 adds 20. Small angles make the added term large, so the check fails for
                    // shallow slopes.
                    case ParametricSectionType.EccentricTPeaked:
                        isValid &= GetMeasurement(parameters, "H").Value >
                                   GetMeasurement(parameters, _HT_TOP_HEIGHT).Value + GetMeasurement(parameters, _HB_BOTTOM_HEIGHT).Value +
                                   2 * (GetMeasurement(parameters, _WD_WEB_INDENT).Value /
                                        System.Math.Tan(GetMeasurement(parameters, _SFW_WEB_SLOPE_ANGLE).Value));
                        // Both the top and bottom widths must exceed the web indent plus t.
                        isValid &= GetMeasurement(parameters, _BT_TOP_WIDTH).Value >
                                   GetMeasurement(parameters, _WD_WEB_INDENT).Value + GetMeasurement(parameters, "t").Value;
                        isValid &= GetMeasurement(parameters, _BB_BOTTOM_WIDTH).Value >
                                   GetMeasurement(parameters, _WD_WEB_INDENT).Value + GetMeasurement(parameters, "t").Value;
                        break;
                    // The top width must hold the web plus two top fillets. The height must exceed
                    // both flange thicknesses plus both fillet radii.
                    case ParametricSectionType.AsymmetricalIRollSection:
                        isValid &= GetMeasurement(parameters, _BT_TOP_WIDTH).Value >
                                   GetMeasurement(parameters, _TW_WEB_THICKNESS).Value + 2 * GetMeasurement(parameters, _RT_TOP_FILLET_RADIUS).Value;
                        isValid &= GetMeasurement(parameters, "H").Value >
                                   GetMeasurement(parameters, _TFB_BOTTOM_FLANGE_THICKNESS).Value +
                                   GetMeasurement(parameters, _TFT_TOP_FLANGE_THICKNESS).Value +
                                   GetMeasurement(parameters, _RB_BOTTOM_FILLET_RADIUS).Value +
                                   GetMeasurement(parameters, _RT_TOP_FILLET_RADIUS).Value;
                        break;
                    // H > 2c and B > 2(r + t); c must be at least r + t within _TOL, and strictly
                    // more than t. For example, t = 2 and r = 3 need c ≥ 5, H > 10 and B > 10.
                    case ParametricSectionType.EccentricZ:
                        double t32 = GetMeasurement(parameters, "t").Value;
                        double r32 = GetMeasurement(parameters, "r").Value;
                        double c32 = GetMeasurement(parameters, "c").Value;
                        isValid &= GetMeasurement(parameters, "H").Value > 2 * c32;
                        isValid &= GetMeasurement(parameters, "B").Value > 2 * r32 + 2 * t32;
                        isValid &= GalreTia.Math.MathTools.IsGreaterThanOrEqual(c32, r32 + t32, _TOL);
                        isValid &= c32 > t32;
                        break;
                    // Each lip must exceed 2r + 2t and also 2t. When r is positive the first pair
                    // already implies the second pair.
                    case ParametricSectionType.EccentricZEnds:
                        double r34 = GetMeasurement(parameters, "r").Value;
                        double t34 = GetMeasurement(parameters, "t").Value;
                        double CT34 = GetMeasurement(parameters, _CT_TOP_LIP).Value;
                        double CB34 = GetMeasurement(parameters, _CB_BOTTOM_LIP).Value;
                        isValid &= CT34 > 2 * r34 + 2 * t34;
                        isValid &= CB34 > 2 * r34 + 2 * t34;
                        isValid &= CT34 > 2 * t34;
                        isValid &= CB34 > 2 * t34;
                        break;
                    // B must be strictly wider than both the bottom and the top web thickness, and
                    // H must exceed the flange thickness.
                    case ParametricSectionType.TaperedTSection:
                        isValid &= GetMeasurement(parameters, "B").Value > GetMeasurement(parameters, _T_BOTTOM_WEB_THICKNESS).Value;
                        isValid &= GetMeasurement(parameters, "B").Value > GetMeasurement(parameters, _T_TOP_WEB_THICKNESS).Value;
                        isValid &= GetMeasurement(parameters, "H").Value > GetMeasurement(parameters, _TF_FLANGE_THICKNESS).Value;
                        break;
                    // The bottom width must exceed twice the bulge width plus web thickness. H
                    // must exceed the sum of the top and bottom flange thicknesses.
                    case ParametricSectionType.AsymmetricalIBeamBottomFlange:
                        isValid &= GetMeasurement(parameters, _BB_BOTTOM_WIDTH).Value >
                                   2 * (GetMeasurement(parameters, _AB_BOTTOM_FLANGE_BULGE_WIDTH).Value +
                                        GetMeasurement(parameters, _TW_WEB_THICKNESS).Value);
                        isValid &= GetMeasurement(parameters, "H").Value >
                                   GetMeasurement(parameters, _TFT_TOP_FLANGE_THICKNESS).Value +
                                   GetMeasurement(parameters, _TFB_BOTTOM_FLANGE_THICKNESS).Value;
                        break;
                    // Both B and H are compared with twice the web thickness; no flange thickness
                    // is read for this type.
                    case ParametricSectionType.RHSTube:
                        isValid &= GetMeasurement(parameters, "B").Value > 2 * GetMeasurement(parameters, _TW_WEB_THICKNESS).Value;
                        isValid &= GetMeasurement(parameters, "H").Value > 2 * GetMeasurement(parameters, _TW_WEB_THICKNESS).Value;
                        break;
                    // All three solid polygon types use one rule: H must exceed six times r. For
                    // example, r = 5 needs H > 30.
                    case ParametricSectionType.TriangleSection:
                    case ParametricSectionType.HexagonSection:
                    case ParametricSectionType.OctagonSection:
                        isValid &= GetMeasurement(parameters, "H").Value > 6 * GetMeasurement(parameters, "r").Value;
                        break;
                    // The width must hold the web plus two of each fillet radius; the height is
                    // not checked here.
                    case ParametricSectionType.RolledTSection:
                        isValid &= GetMeasurement(parameters, "B").Value >
                                   GetMeasurement(parameters, _TW_WEB_THICKNESS).Value +
                                   2 * GetMeasurement(parameters, _R1_FILLET_RADIUS).Value +
                                   2 * GetMeasurement(parameters, _R2_FILLET_RADIUS).Value;
                        break;
                    // The width must exceed the web thickness plus R1; this is the only check for
                    // this type.
                    case ParametricSectionType.ElementaryAngleSection:
                        isValid &= GetMeasurement(parameters, "B").Value >
                                   GetMeasurement(parameters, _TW_WEB_THICKNESS).Value + GetMeasurement(parameters, _R1_FILLET_RADIUS).Value;
                        break;
                    // Each leg must exceed its thickness plus the root radius and the radius at
                    // the other leg's end. Web and flange thickness must also be at least the end
                    // radius on their own side, compared within _TOL.
                    case ParametricSectionType.AngleRollSection:
                        isValid &= GetMeasurement(parameters, "B").Value >
                                   GetMeasurement(parameters, _TW_WEB_THICKNESS).Value + GetMeasurement(parameters, "r").Value +
                                   GetMeasurement(parameters, _RF_RADIUS_AT_FLANGE_END).Value;
                        isValid &= GetMeasurement(parameters, "H").Value >
                                   GetMeasurement(parameters, _TF_FLANGE_THICKNESS).Value + GetMeasurement(parameters, "r").Value +
                                   GetMeasurement(parameters, _RW_RADIUS_AT_WEB_END).Value;
                        isValid &= MathTools.IsGreaterThanOrEqual(GetMeasurement(parameters, _TW_WEB_THICKNESS).Value,
                                                                  GetMeasurement(parameters, _RW_RADIUS_AT_WEB_END).Value, _TOL);
                        isValid &= MathTools.IsGreaterThanOrEqual(GetMeasurement(parameters, _TF_FLANGE_THICKNESS).Value,
                                                                  GetMeasurement(parameters, _RF_RADIUS_AT_FLANGE_END).Value, _TOL);
                        break;
                    // H > 2r + 2t, and each width must be strictly more than t and at least r + t
                    // within _TOL. For example, r = 3 and t = 2 need H > 10 and widths of at least
                    // 5.
                    case ParametricSectionType.EccentricTTapered:
                        double H29 = GetMeasurement(parameters, "H").Value;
                        double r29 = GetMeasurement(parameters, "r").Value;
                        double t29 = GetMeasurement(parameters, "t").Value;
                        double BB29 = GetMeasurement(parameters, _BB_BOTTOM_WIDTH).Value;
                        double BT29 = GetMeasurement(parameters, _BT_TOP_WIDTH).Value;
                        isValid &= H29 > 2 * r29 + 2 * t29;
                        isValid &= BB29 > t29;
                        isValid &= BT29 > t29;
                        isValid &= MathTools.IsGreaterThanOrEqual(BB29, r29 + t29, _TOL);
                        isValid &= MathTools.IsGreaterThanOrEqual(BT29, r29 + t29, _TOL);
                        break;
                    // Same rules as EccentricTTapered without the strict width-greater-than-t
                    // checks.
                    case ParametricSectionType.EccentricZircon:
                        double r35 = GetMeasurement(parameters, "r").Value;
                        double t35 = GetMeasurement(parameters, "t").Value;
                        isValid &= GetMeasurement(parameters, "H").Value > 2 * r35 + 2 * t35;
                        isValid &= MathTools.IsGreaterThanOrEqual(GetMeasurement(parameters, _BB_BOTTOM_WIDTH).Value, r35 + t35, _TOL);
                        isValid &= MathTools.IsGreaterThanOrEqual(GetMeasurement(parameters, _BT_TOP_WIDTH).Value, r35 + t35, _TOL);
                        break;
                    // The checks chain as BB > 2a and a > 2(r + t), so BB > 4(r + t); the bottom
                    // width must also exceed the top width, and H > c + t. For example, r = 3 and
                    // t = 2 need a > 10 and BB > 20.
                    case ParametricSectionType.EccentricTChann:
                        double a36 = GetMeasurement(parameters, "a").Value;
                        double BB36 = GetMeasurement(parameters, _BB_BOTTOM_WIDTH).Value;
                        double t36 = GetMeasurement(parameters, "t").Value;
                        double r36 = GetMeasurement(parameters, "r").Value;
                        isValid &= BB36 > 2 * a36;
                        isValid &= a36 > 2 * (r36 + t36);
                        isValid &= BB36 > GetMeasurement(parameters, _BT_TOP_WIDTH).Value;
                        isValid &= GetMeasurement(parameters, "H").Value > GetMeasurement(parameters, "c").Value + t36;
                        break;
                    // The second lip angle must exceed π/2. B must exceed 2(r + t) and twice
                    // C1·cos(s2 − π/2) + C2·sin(s2/2). For example, s2 = π gives cos(π/2) = 0 and
                    // sin(π/2) = 1, so B > 2·C2; s2 = 2π/3 gives B > 1.732·(C1 + C2).
                    case ParametricSectionType.EccentricTCol:
                        double tc = GetMeasurement(parameters, "t").Value;
                        double rc = GetMeasurement(parameters, "r").Value;
                        double Bc = GetMeasurement(parameters, "B").Value;
                        double C1 = GetMeasurement(parameters, _C_FIRST_LIP).Value;
                        double C2 = GetMeasurement(parameters, _C_SECOND_LIP).Value;
                        double lip = GetMeasurement(parameters, _C_FIRST_LIP).Value;
                        double s2 = GetMeasurement(parameters, _S_SECOND_LIP_ANGLE).Value;
                        isValid &= s2 > _PI / 2;
                        isValid &= Bc > 2 * (rc + tc);
                        isValid &= Bc > 2 * (C1 * System.Math.Cos(s2 - _PI / 2) + C2 * System.Math.Sin(s2 / 2));
                        break;
                    // H and B must each exceed r + t; unlike EccentricTSpread, this sum is not
                    // doubled.
                    case ParametricSectionType.EccentricTWeb:
                        double tp = GetMeasurement(parameters, "t").Value;
                        double rp = GetMeasurement(parameters, "r").Value;
                        isValid &= GetMeasurement(parameters, "H").Value > rp + tp;
                        isValid &= GetMeasurement(parameters, "B").Value > rp + tp;
                        break;
                    // H and B must each exceed 2(r + t). Both lips must be at least r + t, B must
                    // be at least the height lip plus t, and H must be at least the bottom lip
                    // plus t, all within _TOL.
                    case ParametricSectionType.EccentricTSpread:
                        double tp9 = GetMeasurement(parameters, "t").Value;
                        double rp9 = GetMeasurement(parameters, "r").Value;
                        isValid &= GetMeasurement(parameters, "H").Value > 2 * (rp9 + tp9);
                        isValid &= GetMeasurement(parameters, "B").Value > 2 * (rp9 + tp9);
                        isValid &= MathTools.IsGreaterThanOrEqual(GetMeasurement(parameters, _CB_HEIGHT_LIP).Value, rp9 + tp9, _TOL);
                        isValid &= MathTools.IsGreaterThanOrEqual(GetMeasurement(parameters, _CB_BOTTOM_LIP).Value, rp9 + tp9, _TOL);
                        isValid &= MathTools.IsGreaterThanOrEqual(GetMeasurement(parameters, "B").Value,
                                                                  GetMeasurement(parameters, _CB_HEIGHT_LIP).Value + tp9, _TOL);
                        isValid &= MathTools.IsGreaterThanOrEqual(GetMeasurement(parameters, "H").Value,
                                                                  GetMeasurement(parameters, _CB_BOTTOM_LIP).Value + tp9, _TOL);
                        break;
                    // Same height rule as EccentricTPeaked, but without its width checks.
                    case ParametricSectionType.EccentricTZircon:
                        double H41 = GetMeasurement(parameters, "H").Value;
                        double HT41 = GetMeasurement(parameters, _HT_TOP_HEIGHT).Value;
                        double HB41 = GetMeasurement(parameters, _HB_BOTTOM_HEIGHT).Value;
                        double WD41 = GetMeasurement(parameters, _WD_WEB_INDENT).Value;
                        double alpha41 = GetMeasurement(parameters, _SFW_WEB_SLOPE_ANGLE).Value;
                        isValid &= H41 > HT41 + HB41 + 2 * (WD41 / System.Math.Tan(alpha41));
                        break;
                    // H > 2(r + t) and BT > 2(r + t), while a and BB are compared within _TOL. For
                    // example, t = 2, r = 3, a = 8 and BT = 20 give BB ≥ 20 + 2·6 = 32.
                    case ParametricSectionType.EccentricU:
                        double t42 = GetMeasurement(parameters, "t").Value;
                        double r42 = GetMeasurement(parameters, "r").Value;
                        isValid &= GetMeasurement(parameters, "H").Value > 2 * (r42 + t42);
                        isValid &= MathTools.IsGreaterThanOrEqual(GetMeasurement(parameters, _BB_BOTTOM_WIDTH).Value,
                                                                  GetMeasurement(parameters, _BT_TOP_WIDTH).Value +
                                                                  2 * (GetMeasurement(parameters, "a").Value - t42), _TOL);
                        isValid &= GetMeasurement(parameters, _BT_TOP_WIDTH).Value > 2 * (r42 + t42);
                        isValid &= MathTools.IsGreaterThanOrEqual(GetMeasurement(parameters, "a").Value, r42 + t42, _TOL);
                        break;
                    // Tighter than EccentricU: the bottom-width rule is strict and a must be at
                    // least 2(r + t) rather than r + t. It also adds H > c and c ≥ r + t.
                    case ParametricSectionType.EccentricUR:
                        double t43 = GetMeasurement(parameters, "t").Value;
                        double r43 = GetMeasurement(parameters, "r").Value;
                        isValid &= GetMeasurement(parameters, "H").Value > 2 * (r43 + t43);
                        isValid &= GetMeasurement(parameters, _BB_BOTTOM_WIDTH).Value >
                                   GetMeasurement(parameters, _BT_TOP_WIDTH).Value + 2 * (GetMeasurement(parameters, "a").Value - t43);
                        isValid &= GetMeasurement(parameters, "H").Value > GetMeasurement(parameters, "c").Value;
                        isValid &= GetMeasurement(parameters, _BT_TOP_WIDTH).Value > 2 * (r43 + t43);
                        isValid &= MathTools.IsGreaterThanOrEqual(GetMeasurement(parameters, "a").Value, 2 * (r43 + t43), _TOL);
                        isValid &= MathTools.IsGreaterThanOrEqual(GetMeasurement(parameters, "c").Value, r43 + t43, _TOL);
                        break;
                }
                #endregion
            }
            // For a section type without a case, this is the result of the basic check alone.
            return isValid;
        }
    }
}
