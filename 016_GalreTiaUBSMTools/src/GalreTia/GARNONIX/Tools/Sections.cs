/*
 * Builds, for one parametric section type, the ordered list of parameter names that type takes,
 * each paired with the validation criteria that apply to it. A switch on the type picks the names
 * and seeds a few of them with criteria specific to that type. A single pass over the result then
 * adds default criteria, chosen by whether the name is in the class's radius collection, its angle
 * collection, or neither. A name that ends up with no lower-bound criterion after both steps
 * receives GREATER_THAN_ZERO. Every call allocates new lists, and a type the switch does not
 * handle yields an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalreTia.UBSM.Physical;
using GalreTia.UBSM.General;
using GalreTia.Math;


namespace GalreTia.UBSM.Tools
{
    public static partial class Sections
    {
        /// <summary>
        /// Returns name–criteria pairs in a list rather than a dictionary, so the order in which
        /// each case adds names is kept. That order differs between types: BeamType37 lists
        /// _TW_WEB_THICKNESS before _TF_FLANGE_THICKNESS, while BeamType61 and BeamType65 list them
        /// the other way round. A caller that reads parameters by position must follow the order of
        /// the case for the type it passed.
        /// </summary>
        public static List<KeyValuePair<string, List<ValidationCriteria>>> GetParameterList(ParametricSectionType type)
        {
            // Every call creates a new outer list, and each entry gets its own new criteria list.
            // The loop after the switch appends to these criteria lists in place. If one list were
            // shared between entries or between calls, criteria added for one name would also show
            // up on the others.
            List<KeyValuePair<string, List<ValidationCriteria>>> list = new List<KeyValuePair<string, List<ValidationCriteria>>>();
            // Each case only chooses names and the criteria that are specific to that type.
            // Defaults that apply to all types come from the loop below, so a case that leaves a
            // criteria list empty depends on that loop to fill it.
            switch (type)
            {
                // Zed_Parametric takes only "B" and "H". Both start with empty criteria lists and
                // get their criteria from the loop alone.
                case ParametricSectionType.Zed_Parametric:
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("B", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("H", new List<ValidationCriteria>()));
                    break;
                // Four names, all seeded with no criteria, so every bound on them comes from the
                // loop's defaults.
                case ParametricSectionType.RectangularHollowBox_Parametric:
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("B", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("H", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_TW_WEB_THICKNESS, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_TF_FLANGE_THICKNESS, new List<ValidationCriteria>()));
                    break;
                // The same four names as the case above, plus "r". Whether "r" receives the radius
                // default or the general GREATER_THAN_ZERO default is decided by the loop's check
                // against the radius collection.
                case ParametricSectionType.BeamType37_Parametric:
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("B", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("H", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_TW_WEB_THICKNESS, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_TF_FLANGE_THICKNESS, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("r", new List<ValidationCriteria>()));
                    break;
                // BeamType40 has no "B". Each of its eight bulge heights and widths is seeded with
                // NOT_NEGATIVE, while _TW_WEB_THICKNESS and "H" start empty.
                case ParametricSectionType.BeamType40_Parametric:
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_TW_WEB_THICKNESS, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("H", new List<ValidationCriteria>()));
                    // Seeding NOT_NEGATIVE here keeps the loop's last branch from adding
                    // GREATER_THAN_ZERO to this entry. None of the other branches adds
                    // GREATER_THAN_ZERO to a bulge name either, so these entries keep a
                    // non-negative lower bound rather than a strictly positive one.
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_BTL_TOP_FLANGE_LEFT_BULGE_HEIGHT, new List<ValidationCriteria>() { ValidationCriteria.NOT_NEGATIVE }));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_BTR_TOP_FLANGE_RIGHT_BULGE_HEIGHT, new List<ValidationCriteria>() { ValidationCriteria.NOT_NEGATIVE }));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_BBR_BOTTOM_FLANGE_RIGHT_BULGE_HEIGHT, new List<ValidationCriteria>() { ValidationCriteria.NOT_NEGATIVE }));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_BBL_BOTTOM_FLANGE_LEFT_BULGE_HEIGHT, new List<ValidationCriteria>() { ValidationCriteria.NOT_NEGATIVE }));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_ATL_TOP_FLANGE_LEFT_BULGE_WIDTH, new List<ValidationCriteria>() { ValidationCriteria.NOT_NEGATIVE }));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_ABL_BOTTOM_FLANGE_LEFT_BULGE_WIDTH, new List<ValidationCriteria>() { ValidationCriteria.NOT_NEGATIVE }));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_ATR_TOP_FLANGE_RIGHT_BULGE_WIDTH, new List<ValidationCriteria>() { ValidationCriteria.NOT_NEGATIVE }));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_ABR_BOTTOM_FLANGE_RIGHT_BULGE_WIDTH, new List<ValidationCriteria>() { ValidationCriteria.NOT_NEGATIVE }));
                    break;
                // Uses "t" alone rather than separate web and flange thickness names. It also adds
                // two fillet radii, _R1_FILLET_RADIUS and _R2_FILLET_RADIUS, which both start
                // empty.
                case ParametricSectionType.BeamType57_Parametric:
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("B", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("H", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("t", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_R1_FILLET_RADIUS, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_R2_FILLET_RADIUS, new List<ValidationCriteria>()));
                    break;
                // BeamType58 takes no "B". Its four bulge names are seeded with NOT_NEGATIVE, the
                // same way as BeamType40's.
                case ParametricSectionType.BeamType58_Parametric:
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("H", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_TW_WEB_THICKNESS, new List<ValidationCriteria>()));
                    // Each name here carries only the criteria this case gives it plus what the
                    // loop adds. The top bulge names in this case are not the same constants as
                    // BeamType40's left and right ones.
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_BT_TOP_FLANGE_BULGE_HEIGHT, new List<ValidationCriteria>() { ValidationCriteria.NOT_NEGATIVE }));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_BB_BOTTOM_FLANGE_BULGE_HEIGHT, new List<ValidationCriteria>() { ValidationCriteria.NOT_NEGATIVE }));
                    // _AT_TOP_FLANGE_BULGE_WIDTH and _AB_BOTTOM_FLANGE_BULGE_WIDTH are also named
                    // directly in the loop's first test. That test appends NOT_NEGATIVE to them
                    // again, whatever they were seeded with.
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_AT_TOP_FLANGE_BULGE_WIDTH, new List<ValidationCriteria>() { ValidationCriteria.NOT_NEGATIVE }));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_AB_BOTTOM_FLANGE_BULGE_WIDTH, new List<ValidationCriteria>() { ValidationCriteria.NOT_NEGATIVE }));
                    break;
                // Same names as BeamType37, but the two thickness names are added in the order
                // _TF_FLANGE_THICKNESS and then _TW_WEB_THICKNESS.
                case ParametricSectionType.BeamType61_Parametric:
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("B", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("H", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_TF_FLANGE_THICKNESS, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_TW_WEB_THICKNESS, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("r", new List<ValidationCriteria>()));
                    break;
                // Like BeamType61 without "r". The thickness order is the same as BeamType61's.
                case ParametricSectionType.BeamType65_Parametric:
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("B", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("H", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_TF_FLANGE_THICKNESS, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_TW_WEB_THICKNESS, new List<ValidationCriteria>()));
                    break;
                // The only case with a single parameter. The result has one entry, "H", and its
                // criteria come entirely from the loop.
                case ParametricSectionType.Circle_Parametric:
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("H", new List<ValidationCriteria>()));
                    break;
                // "H" plus _TW_WEB_THICKNESS. This case has no radius name of its own.
                case ParametricSectionType.Tube_Parametric:
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("H", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_TW_WEB_THICKNESS, new List<ValidationCriteria>()));
                    break;
                // Parametric_ZED is a separate case from Zed_Parametric at the top of the switch
                // and takes a different set of names: "H", _TW_WEB_THICKNESS and "r".
                case ParametricSectionType.Parametric_ZED:
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("H", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_TW_WEB_THICKNESS, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("r", new List<ValidationCriteria>()));
                    break;
                // The only case that uses _OR_OUTER_RADIUS and _IR_INNER_RADIUS. Both start empty,
                // so their final criteria depend on whether they are in the radius collection.
                case ParametricSectionType.Tee_Parametric:
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("B", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("H", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_TF_FLANGE_THICKNESS, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_TW_WEB_THICKNESS, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_OR_OUTER_RADIUS, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_IR_INNER_RADIUS, new List<ValidationCriteria>()));
                    break;
                // Eight names, mixing named constants (_HT_TOP_HEIGHT, _HB_BOTTOM_HEIGHT,
                // _RW_RADIUS_AT_WEB_END) with the single-letter names "B", "c", "r" and "t". All
                // start empty.
                case ParametricSectionType.Parametric_Syriria:
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("H", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_HT_TOP_HEIGHT, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_HB_BOTTOM_HEIGHT, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("B", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("c", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_RW_RADIUS_AT_WEB_END, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("r", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("t", new List<ValidationCriteria>()));
                    break;
                // The longest case, with sixteen names. It includes lip, flange and web slope
                // angles, and the angle names get their ranges only from the loop's angle branch.
                // _SFW_WEB_SLOPE_ANGLE is one of the two names that branch handles specially.
                case ParametricSectionType.Parametric_Syriria_2:
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("H", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_HT_TOP_HEIGHT, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_HB_BOTTOM_HEIGHT, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_BT_TOP_WIDTH, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_BB_BOTTOM_WIDTH, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_CT_TOP_LIP, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_CB_BOTTOM_LIP, new List<ValidationCriteria>()));
                    // The lip and flange slope angles here are seeded empty. If they are in the
                    // angle collection, they leave the loop with LESS_THAN_QUARTERPI and no lower
                    // bound, because the angle branch's final else adds only that criterion.
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_SCT_TOP_LIP_SLOPE_ANGLE, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_SCB_BOTTOM_LIP_SLOPE_ANGLE, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_SFT_TOP_FLANGE_SLOPE_ANGLE, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_SFB_BOTTOM_FLANGE_SLOPE_ANGLE, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_SFW_WEB_SLOPE_ANGLE, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_WD_WEB_INDENT, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("r", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_RW_RADIUS_AT_WEB_END, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("t", new List<ValidationCriteria>()));
                    break;
                // This case seeds NOT_NEGATIVE on _BB_BOTTOM_WIDTH and
                // _TFB_BOTTOM_FLANGE_THICKNESS but not on the matching top names. As a result,
                // only the bottom pair avoids the GREATER_THAN_ZERO default.
                case ParametricSectionType.BeamType48_Parametric:
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_BT_TOP_WIDTH, new List<ValidationCriteria>()));
                    // The criteria for one name depend on the type. Here _BB_BOTTOM_WIDTH starts
                    // as NOT_NEGATIVE, but in HollowBox_Parametric, BeamType29_Parametric and the
                    // Syriria types it starts empty and normally ends with GREATER_THAN_ZERO.
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_BB_BOTTOM_WIDTH, new List<ValidationCriteria>() { ValidationCriteria.NOT_NEGATIVE }));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_TFB_BOTTOM_FLANGE_THICKNESS, new List<ValidationCriteria>() { ValidationCriteria.NOT_NEGATIVE }));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("H", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_TW_WEB_THICKNESS, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_TFT_TOP_FLANGE_THICKNESS, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_RB_BOTTOM_FILLET_RADIUS, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_RT_TOP_FILLET_RADIUS, new List<ValidationCriteria>()));
                    break;
                // BeamType67 is the only case that seeds "r" with GREATER_THAN_ZERO.
                case ParametricSectionType.BeamType67_Parametric:
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("B", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("H", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("c", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("t", new List<ValidationCriteria>()));
                    // If "r" is in neither collection, the loop's last branch sees
                    // GREATER_THAN_ZERO and adds nothing, so the list stays as one item. If "r" is
                    // in the radius collection, NOT_NEGATIVE is added beside it, and the list then
                    // holds both criteria.
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("r", new List<ValidationCriteria>() { ValidationCriteria.GREATER_THAN_ZERO }));
                    break;
                // Three names only. _BB_BOTTOM_WIDTH is seeded NOT_NEGATIVE while _BT_TOP_WIDTH
                // starts empty, so the two widths can end with different lower bounds.
                case ParametricSectionType.Parametric_CAP:
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_BB_BOTTOM_WIDTH, new List<ValidationCriteria>() { ValidationCriteria.NOT_NEGATIVE }));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_BT_TOP_WIDTH, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("H", new List<ValidationCriteria>()));
                    break;
                // The two web thickness names are treated differently. _T_BOTTOM_WEB_THICKNESS is
                // seeded NOT_NEGATIVE, while _T_TOP_WEB_THICKNESS is left for the
                // GREATER_THAN_ZERO default.
                case ParametricSectionType.BeamType19_Parametric:
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("B", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("H", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_T_BOTTOM_WEB_THICKNESS, new List<ValidationCriteria>() { ValidationCriteria.NOT_NEGATIVE }));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_T_TOP_WEB_THICKNESS, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_TF_FLANGE_THICKNESS, new List<ValidationCriteria>()));
                    break;
                // Three names, all empty at this point.
                case ParametricSectionType.BeamType16_Parametric:
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("B", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("H", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_TW_WEB_THICKNESS, new List<ValidationCriteria>()));
                    break;
                // Two names, "B" and "H", with no type-specific criteria.
                case ParametricSectionType.BeamType9_Parametric:
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("B", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("H", new List<ValidationCriteria>()));
                    break;
                // Both bulge widths here are seeded NOT_NEGATIVE. The loop appends NOT_NEGATIVE to
                // them again, because it tests these two names directly.
                case ParametricSectionType.HollowBox_Parametric:
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_BB_BOTTOM_WIDTH, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("H", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_TFT_TOP_FLANGE_THICKNESS, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_TFB_BOTTOM_FLANGE_THICKNESS, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_AT_TOP_FLANGE_BULGE_WIDTH, new List<ValidationCriteria>() { ValidationCriteria.NOT_NEGATIVE }));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_AB_BOTTOM_FLANGE_BULGE_WIDTH, new List<ValidationCriteria>() { ValidationCriteria.NOT_NEGATIVE }));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_TW_WEB_THICKNESS, new List<ValidationCriteria>()));
                    break;
                // Three enum values share one case label group, so BeamType11, 12 and 13 all
                // return the same two names, "H" and "r", in the same order.
                case ParametricSectionType.BeamType11_Parametric:
                case ParametricSectionType.BeamType12_Parametric:
                case ParametricSectionType.BeamType13_Parametric:
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("H", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("r", new List<ValidationCriteria>()));
                    break;
                // BeamType10 and BeamType14 share this body: the same two names as the group
                // above, followed by _TW_WEB_THICKNESS.
                case ParametricSectionType.BeamType10_Parametric:
                case ParametricSectionType.BeamType14_Parametric:
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("H", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("r", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_TW_WEB_THICKNESS, new List<ValidationCriteria>()));
                    break;
                // The two cantilever names are seeded NOT_NEGATIVE, so they do not get the
                // GREATER_THAN_ZERO default. _BB_BOTTOM_WIDTH and "H" start empty.
                case ParametricSectionType.BeamType29_Parametric:
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_BB_BOTTOM_WIDTH, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_CTL_CANTILEVER_TOP_LEFT, new List<ValidationCriteria>() { ValidationCriteria.NOT_NEGATIVE }));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_CTR_CANTILEVER_TOP_RIGHT, new List<ValidationCriteria>() { ValidationCriteria.NOT_NEGATIVE }));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("H", new List<ValidationCriteria>()));
                    break;
                // Generic_Z seeds the most criteria of any case. Both distance names get
                // NOT_NEGATIVE, and both slope angles get NOT_NEGATIVE plus LESS_THAN_QUARTERPI.
                case ParametricSectionType.Generic_Z:
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("B", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("H", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_TW_WEB_THICKNESS, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_CTW_DISTANCE_FOR_TW_FROM_WEB_END, new List<ValidationCriteria>() { ValidationCriteria.NOT_NEGATIVE }));
                    // This entry starts with two criteria. If the name is also in the angle
                    // collection, the loop's angle branch appends LESS_THAN_QUARTERPI after the
                    // seeded ones.
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_SW_WEB_SLOPE_ANGLE, new List<ValidationCriteria>() { ValidationCriteria.NOT_NEGATIVE, ValidationCriteria.LESS_THAN_QUARTERPI }));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_TF_FLANGE_THICKNESS, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_CTF_DISTANCE_FOR_TF_FROM_FLANGE_END, new List<ValidationCriteria>() { ValidationCriteria.NOT_NEGATIVE }));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_SF_FLANGE_SLOPE_ANGLE, new List<ValidationCriteria>() { ValidationCriteria.NOT_NEGATIVE, ValidationCriteria.LESS_THAN_QUARTERPI }));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_RW_RADIUS_AT_WEB_END, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_RF_RADIUS_AT_FLANGE_END, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("r", new List<ValidationCriteria>()));
                    break;
                // Same shape as BeamType24 below, except for the criteria seeded on
                // _SF_FLANGE_SLOPE_ANGLE.
                case ParametricSectionType.BeamType20_Parametric:
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("B", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("H", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_TW_WEB_THICKNESS, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_TF_FLANGE_THICKNESS, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_CTF_DISTANCE_FOR_TF_FROM_FLANGE_END, new List<ValidationCriteria>()));
                    // Here the flange slope angle is seeded with a strict lower bound of zero and
                    // the pi/4 upper bound. In Generic_Z the same name is seeded with NOT_NEGATIVE
                    // instead, so zero is excluded only for this type.
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_SF_FLANGE_SLOPE_ANGLE, new List<ValidationCriteria>() { ValidationCriteria.GREATER_THAN_ZERO, ValidationCriteria.LESS_THAN_QUARTERPI }));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_R1_FILLET_RADIUS, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_R2_FILLET_RADIUS, new List<ValidationCriteria>()));
                    break;
                // Same names in the same order as BeamType20. The difference is that
                // _SF_FLANGE_SLOPE_ANGLE starts empty, so its final criteria come only from the
                // loop.
                case ParametricSectionType.BeamType24_Parametric:
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("B", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("H", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_TW_WEB_THICKNESS, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_TF_FLANGE_THICKNESS, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_CTF_DISTANCE_FOR_TF_FROM_FLANGE_END, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_SF_FLANGE_SLOPE_ANGLE, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_R1_FILLET_RADIUS, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_R2_FILLET_RADIUS, new List<ValidationCriteria>()));
                    break;
                // Uses the web-end and flange-end radius names, plus "r". All start empty.
                case ParametricSectionType.BeamType26_Parametric:
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("B", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("H", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_TW_WEB_THICKNESS, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_TF_FLANGE_THICKNESS, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_RW_RADIUS_AT_WEB_END, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_RF_RADIUS_AT_FLANGE_END, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("r", new List<ValidationCriteria>()));
                    break;
                // Five names. Syriria_Gen_B below has the same list in the same order, but its
                // case builds it separately.
                case ParametricSectionType.Syriria_Gen_A:
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("H", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_BT_TOP_WIDTH, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_BB_BOTTOM_WIDTH, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("t", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("r", new List<ValidationCriteria>()));
                    break;
                // Two enum values share this body, so Syriria_Gen_A_Plus and Syriria_Gen_A_Plus_S
                // return identical parameter lists.
                case ParametricSectionType.Syriria_Gen_A_Plus:
                case ParametricSectionType.Syriria_Gen_A_Plus_S:
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("H", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_BT_TOP_WIDTH, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_BB_BOTTOM_WIDTH, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_CT_TOP_LIP, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_CB_BOTTOM_LIP, new List<ValidationCriteria>()));
                    // In this case the bottom slope angles come before the top ones, which is the
                    // reverse of the order in Parametric_Syriria_2.
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_SCB_BOTTOM_LIP_SLOPE_ANGLE, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_SCT_TOP_LIP_SLOPE_ANGLE, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_SFB_BOTTOM_FLANGE_SLOPE_ANGLE, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_SFT_TOP_FLANGE_SLOPE_ANGLE, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("t", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("r", new List<ValidationCriteria>()));
                    break;
                // Uses the double-lip names _CCT_TOP_DOUBLE_LIP and _CCB_BOTTOM_DOUBLE_LIP instead
                // of the two lip slope angles used by Syriria_Gen_A_Plus.
                case ParametricSectionType.Syriria_Gen_A_Plus_2:
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("H", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_BT_TOP_WIDTH, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_BB_BOTTOM_WIDTH, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_CT_TOP_LIP, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_CB_BOTTOM_LIP, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_CCT_TOP_DOUBLE_LIP, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_CCB_BOTTOM_DOUBLE_LIP, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_SFB_BOTTOM_FLANGE_SLOPE_ANGLE, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_SFT_TOP_FLANGE_SLOPE_ANGLE, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("t", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("r", new List<ValidationCriteria>()));
                    break;
                // The same five names, in the same order, as Syriria_Gen_A.
                case ParametricSectionType.Syriria_Gen_B:
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("H", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_BT_TOP_WIDTH, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_BB_BOTTOM_WIDTH, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("t", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("r", new List<ValidationCriteria>()));
                    break;
                // Adds "c" and "a" after the Syriria_Gen_B names. Both start empty.
                case ParametricSectionType.Syriria_Gen_B2:
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("H", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_BT_TOP_WIDTH, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_BB_BOTTOM_WIDTH, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("t", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("r", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("c", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("a", new List<ValidationCriteria>()));
                    break;
                // "H", "B", "r" and "t", followed by two lip lengths and two lip angles.
                case ParametricSectionType.Syriria_Gen_C:
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("H", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("B", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("r", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("t", new List<ValidationCriteria>()));
                    // Syriria_Gen_C is the only type with the first and second lip angles. Their
                    // distinct ranges are set in the loop below.
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_C_FIRST_LIP, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_C_SECOND_LIP, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_S_FIRST_LIP_ANGLE, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_S_SECOND_LIP_ANGLE, new List<ValidationCriteria>()));
                    break;
                // Four names, with "t" before "r", which is the reverse of Syriria_Gen_C.
                case ParametricSectionType.Syriria_Gen_C2:
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("H", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("B", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("t", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("r", new List<ValidationCriteria>()));
                    break;
                // Uses _CB_HEIGHT_LIP alongside _CB_BOTTOM_LIP. Both start empty.
                case ParametricSectionType.Syriria_Gen_D:
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("H", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("B", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_CB_HEIGHT_LIP, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_CB_BOTTOM_LIP, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("t", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("r", new List<ValidationCriteria>()));
                    break;
                // Combines the height, width, lip, slope and web indent names of
                // Parametric_Syriria_2 with the double-lip names. It does not include the two lip
                // slope angles.
                case ParametricSectionType.Syriria_Gen_AS:
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("H", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_HT_TOP_HEIGHT, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_HB_BOTTOM_HEIGHT, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_BT_TOP_WIDTH, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_BB_BOTTOM_WIDTH, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_CT_TOP_LIP, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_CB_BOTTOM_LIP, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_SFT_TOP_FLANGE_SLOPE_ANGLE, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_SFB_BOTTOM_FLANGE_SLOPE_ANGLE, new List<ValidationCriteria>()));
                    // _SFW_WEB_SLOPE_ANGLE appears in this case and in Parametric_Syriria_2. When
                    // it is in the angle collection, the loop gives it the range above pi/4 and
                    // below pi/2.
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_SFW_WEB_SLOPE_ANGLE, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_WD_WEB_INDENT, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("r", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_RW_RADIUS_AT_WEB_END, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("t", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_CCT_TOP_DOUBLE_LIP, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_CCB_BOTTOM_DOUBLE_LIP, new List<ValidationCriteria>()));
                    break;
                // Syriria_Gen_CS and Syriria_Gen_DS list their first five names in the same order.
                // DS then adds "c".
                case ParametricSectionType.Syriria_Gen_CS:
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("H", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_BB_BOTTOM_WIDTH, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_BT_TOP_WIDTH, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("r", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("t", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("a", new List<ValidationCriteria>()));
                    break;
                case ParametricSectionType.Syriria_Gen_DS:
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("H", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_BB_BOTTOM_WIDTH, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>(_BT_TOP_WIDTH, new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("r", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("t", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("a", new List<ValidationCriteria>()));
                    list.Add(new KeyValuePair<string, List<ValidationCriteria>>("c", new List<ValidationCriteria>()));
                    break;
                // Any type not listed above leaves the list empty. The loop then runs zero times
                // and the method returns an empty list; it does not throw.
                default:
                    break;
            }
            // Visits every entry once, in list order, and appends defaults. The branches are
            // tested in this order: radius names and the two flange bulge widths, then angle
            // names, then everything else. Only the last branch checks which criteria the switch
            // already seeded.
            for (int i = 0; i < list.Count; i++) 
            {
                // KeyValuePair is a struct, so this copies the pair. The copy holds the same List
                // reference, so an Add through entry.Value changes the criteria list stored in the
                // returned list.
                KeyValuePair<string,List<ValidationCriteria>> entry = list[i];
                // This branch is tested before the angle branch. A name in both the radius and the
                // angle collections would therefore get only NOT_NEGATIVE and none of the angle
                // ranges.
                if (_RADIUSPARAMETERS.Contains(entry.Key) || entry.Key == _AT_TOP_FLANGE_BULGE_WIDTH || entry.Key == _AB_BOTTOM_FLANGE_BULGE_WIDTH)
                {
                    // This branch never adds GREATER_THAN_ZERO. A radius name that its case seeded
                    // empty leaves with NOT_NEGATIVE as its only criterion, so zero is not ruled
                    // out for it.
                    entry.Value.Add(ValidationCriteria.NOT_NEGATIVE);
                }
                else if (_ANGLEPARAMETERS.Contains(entry.Key)) 
                {
                    // Checked by name before the general angle rule. The web slope angle's range
                    // starts above pi/4, where other angles get pi/4 as their upper bound.
                    if (entry.Key == _SFW_WEB_SLOPE_ANGLE)
                    {
                        // Gives the web slope angle the open interval from pi/4 to pi/2. It is the
                        // only key whose lower bound is GREATER_THAN_QUARTERPI.
                        entry.Value.Add(ValidationCriteria.GREATER_THAN_QUARTERPI);
                        entry.Value.Add(ValidationCriteria.LESS_THAN_HALFPI);
                    }
                    else if (entry.Key == _S_FIRST_LIP_ANGLE) 
                    {
                        // Gives the first lip angle the open interval from zero to pi/2. This is
                        // the only branch of the angle chain that adds a GREATER_THAN_ZERO lower
                        // bound.
                        entry.Value.Add(ValidationCriteria.GREATER_THAN_ZERO);
                        entry.Value.Add(ValidationCriteria.LESS_THAN_HALFPI);
                    }
                    else if (entry.Key == _S_SECOND_LIP_ANGLE) 
                    {
                        // The second lip angle must lie strictly between pi/2 and pi, so it never
                        // overlaps the range of the first lip angle. Only Syriria_Gen_C lists
                        // these two lip angles.
                        entry.Value.Add(ValidationCriteria.GREATER_THAN_HALFPI);
                        // GREATER_THAN_HALFPI is one of the lower bounds the last branch checks
                        // for. However, that branch is never reached here, because the chain stops
                        // at the angle branch.
                        entry.Value.Add(ValidationCriteria.LESS_THAN_PI);
                    }
                    else
                    {
                        // Any other angle name gets only LESS_THAN_QUARTERPI. Because the chain
                        // ends here, such a name never reaches the GREATER_THAN_ZERO default, so
                        // its lower bound is whatever its case seeded: NOT_NEGATIVE for
                        // Generic_Z's slope angles, GREATER_THAN_ZERO for BeamType20's flange
                        // slope, and none where the case left it empty.
                        entry.Value.Add(ValidationCriteria.LESS_THAN_QUARTERPI);
                    }
                }
                else if (!entry.Value.Contains(ValidationCriteria.NOT_NEGATIVE) && !entry.Value.Contains(ValidationCriteria.GREATER_THAN_ZERO) && !entry.Value.Contains(ValidationCriteria.GREATER_THAN_QUARTERPI) && !entry.Value.Contains(ValidationCriteria.GREATER_THAN_HALFPI))
                {
                    // For a name in neither collection, GREATER_THAN_ZERO is added only when the
                    // case seeded no lower bound of the four kinds. Example: Circle_Parametric's
                    // "H" starts empty, so if "H" is in neither collection it ends as a single
                    // GREATER_THAN_ZERO. Parametric_CAP's _BB_BOTTOM_WIDTH starts as NOT_NEGATIVE,
                    // so under the same condition it is left unchanged.
                    entry.Value.Add(ValidationCriteria.GREATER_THAN_ZERO);
                } 
            }
            // The list keeps the order of the switch case, with the criteria for each entry as the
            // loop left them. The caller receives the only references to these newly built lists.
            return list;
        }
    }
}
