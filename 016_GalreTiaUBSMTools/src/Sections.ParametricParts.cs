/*
 * Builds the solid and hollow polygons of one parametric cross-section and returns them as
 * SectionParts recentred on the origin. A quality level first fixes how many points approximate
 * circles and fillets. The section type then picks one recipe, which copies named Measurements
 * into local doubles and draws an outline and sometimes one opening; user-defined sections instead
 * get their polygons from UserDefinedSectionGeomData. Outlines with a positive total area go
 * through CheckIntersection together with the openings. On a VALID result everything is shifted by
 * one vector that moves the outlines' bounding-box centre to the origin. Failures return a Result
 * code and null parts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalreTia.Math.LinAlg;
using GalreTia.Math.Geometry;
using GalreTia.UBSM;
using GalreTia.UBSM.Physical;
using GalreTia.UBSM.Tools.UserDefinedSection;

namespace GalreTia.UBSM.Tools
{

    /// <summary>
    /// A static class offering functionality related to the parsing of Sections from Json to Section.
    /// </summary>
    public static partial class Sections
    {

        // builds the outline and opening parts of a parametric section, centred at its geometric centre
        internal static void TryGetSectionPartsAtGeometricCenter(ParametricSection parametricSection,
            out Result result, out List<SectionPart> parts, SectionQuality quality = SectionQuality.Low)
        {
            // Both out values are assigned on every path. A null section gives NULL_SECTION, a
            // failed parameter check INVALID_INPUT_PARAMETERS, and a total outline area of zero or
            // less NO_SOLID_PARTS. Any other result besides VALID is whatever CheckIntersection
            // returned. On all of those paths parts is null, so callers must test result before
            // using the list.
            if (parametricSection != null)
            {
                // The recipes below run only when HasValidParameters passes, and they do no
                // checking of their own. A measurement a recipe asks for but cannot find leaves
                // its variable at zero, and whatever values arrive go straight into vertex
                // coordinates, radii and trigonometric terms.
                result = HasValidParameters(parametricSection) ? Result.VALID : Result.INVALID_INPUT_PARAMETERS;

                if (result == Result.VALID)
                {
                    // Most cases append vertices to this empty polygon. The centre-line cases
                    // replace it with the polygon returned by Offset or Widen. The UserDefined
                    // case sets it to null, so it is skipped when outlines is filled after the
                    // switch.
                    Polygon2D outline = new Polygon2D();
                    // Only the thin-walled cases fill this polyline. They describe the wall as an
                    // open chain of points, and Offset or Widen turns that chain into a closed
                    // outline using thickness t.
                    PolyLine2D centreLine = new PolyLine2D();
                    // Holds the solid polygons. The UserDefined case replaces the whole list;
                    // every other case contributes at most the single outline its recipe built,
                    // added after the switch.
                    List<Polygon2D> outlines = new List<Polygon2D>();
                    // Holds the holes cut from the outlines. Each built-in recipe adds at most
                    // one. All of them are shifted by the same vector as the outlines at the end,
                    // so each hole keeps the position its recipe gave it relative to the solid.
                    List<Polygon2D> openings = new List<Polygon2D>();

                    // parse all values
                    // initialize to 0
                    double B = 0d;
                    // All these doubles live at method scope and are shared by every case. Each
                    // starts at zero, which is the value a recipe uses when its measurement name
                    // is absent. When a name appears more than once in Measurements the last value
                    // read wins, since each read simply overwrites.
                    double Bb = 0d;
                    double Bt = 0d;
                    double tw = 0d;
                    double tfb = 0d;
                    double tft = 0d;
                    double tf = 0d;
                    double ctf = 0d;
                    double ctw = 0d;
                    double tb = 0d;
                    double tt = 0d;
                    double H = 0d;
                    double Hb = 0d;
                    double Ht = 0d;
                    double t = 0d;
                    double lip = 0d;
                    double cb = 0d;
                    double ct = 0d;
                    double sfb = 0d;
                    double sft = 0d;
                    double sfw = 0d;
                    double scb = 0d;
                    double sct = 0d;
                    double ccb = 0d;
                    double cct = 0d;
                    double a = 0d;
                    double wd = 0d;
                    double r = 0d;
                    double rb = 0d;
                    double rt = 0d;
                    double r1 = 0d;
                    double r2 = 0d;
                    double or = 0d;
                    double ir = 0d;
                    double c1 = 0d;
                    double c2 = 0d;
                    double s1 = 0d;
                    double s2 = 0d;
                    double at = 0d;
                    double ab = 0d;
                    // ZProfile stores its two flange thicknesses in btBulge and bbBulge, apart
                    // from the Bt and Bb widths that other recipes read.
                    double btBulge = 0d;
                    double bbBulge = 0d;
                    double atl = 0d;
                    double abl = 0d;
                    double abr = 0d;
                    double atr = 0d;
                    double btr = 0d;
                    double btl = 0d;
                    double bbl = 0d;
                    double bbr = 0d;
                    double ctl = 0d;
                    double ctr = 0d;
                    double rf = 0d;
                    double rw = 0d;
                    double sf = 0d;
                    double sw = 0d;
                    // nPoints is the point count handed to the circle and ellipse helpers, and
                    // nPointsForFillet goes to each fillet call. The quality setting therefore
                    // changes how finely curves are drawn but never the measured dimensions.
                    int nPoints = 0;
                    int nPointsForFillet = 0;
                    // An enum value other than Low, Medium or High matches no case here and leaves
                    // both counts at zero. Those zeros are then passed on unchanged to the curve
                    // and fillet helpers.
                    switch (quality)
                    {
                        case SectionQuality.Low:
                            // Low gives 12 points per full circle, so a circular section becomes a
                            // 12-sided polygon, and 2 points per rounded corner.
                            nPointsForFillet = 2;
                            nPoints = 12;
                            break;

                        case SectionQuality.Medium:
                            // Medium triples the circle count to 36 and uses 6 points per fillet,
                            // three times the Low count for each rounded corner.
                            nPointsForFillet = 6;
                            nPoints = 36;
                            break;

                        case SectionQuality.High:
                            // High uses 120 circle points, ten times Low, and 24 per fillet. Every
                            // later step, including CheckIntersection and the bounding boxes, then
                            // handles proportionally more vertices.
                            nPointsForFillet = 24;
                            nPoints = 120;
                            break;
                    }

                    // The type read here selects one case below. There is no default case, so a
                    // type not listed leaves outline and openings empty, and that empty outline is
                    // still added to outlines after the switch.
                    ParametricSectionType sectionType = parametricSection.SectionType;

                    // Push calculated section based of section type
                    switch (sectionType)
                    {
                        // User-defined geometry bypasses the built-in recipes. It is built from
                        // the same Measurements plus the section's own geometry instructions, and
                        // forMaterial is passed as false.
                        case ParametricSectionType.UserDefined:
                            bool forMaterial = false; // the default
                            // Nulling outline stops the empty placeholder polygon from being
                            // appended to outlines after the switch, where the null check skips
                            // it.
                            outline = null; // do not use this one
                            UserDefinedSectionGeomData userDefinedSectionGeomData =
                                         new UserDefinedSectionGeomData(parametricSection.Measurements, parametricSection.UserDefinedGeometryInstructions);
                            // The out parameters replace both lists created above, so for this
                            // type the outlines and openings are exactly those returned here. They
                            // then go through the same area test, CheckIntersection and recentring
                            // as the built-in shapes.
                            userDefinedSectionGeomData.GetOutlinesAndOpenings(quality, forMaterial, out outlines, out openings);
                            break;

                        // The legacy mesher's names of the shapes drawn here (same measurements), so it can place its triangles
                        case ParametricSectionType.I:
                        // Unlike most recipes, this one draws the rectangle already centred on the
                        // origin, so the bounding-box centre of the outline as drawn is at zero.
                        case ParametricSectionType.Rectangle:

                            // get H and B
                            foreach (Measurement m in parametricSection.Measurements)
                            {
                                // Only B and H matter here; every other measurement name falls
                                // through the switch without effect, and an absent one leaves a
                                // zero-sized side.
                                switch (m.Name)
                                {
                                    case "B":
                                        B = m.Value;
                                        break;
                                    
                                    case "H":
                                        H = m.Value;
                                        break;
                                }
                            }

                            // variables
                            double halfB = B * 0.5d;
                            // Halving both sizes makes the rectangle symmetric about both axes.
                            // With B = 200 and H = 100 the corners sit at x = ±100 and y = ±50.
                            double halfH = H * 0.5d;

                            // add vertices
                            outline.AddVertex(new Vector2() { X = -halfB, Y = halfH });
                            // The corners go top-left, top-right, bottom-right, bottom-left, which
                            // is clockwise in a y-up frame.
                            outline.AddVertex(new Vector2() { X = halfB, Y = halfH });
                            outline.AddVertex(new Vector2() { X = halfB, Y = -halfH });
                            outline.AddVertex(new Vector2() { X = -halfB, Y = -halfH });
                            break;

                        // Draws an isosceles trapezoid hanging below the x axis. The top edge of
                        // width Bt runs along y = 0 from the origin, and the bottom edge of width
                        // Bb sits at y = -H, centred under it by an inset of (Bt - Bb) / 2 on each
                        // side. No opening or fillet is added.
                        case ParametricSectionType.DoubleTaperedIProfileWithVariableDepth:

                            // get variables from json
                            foreach (Measurement paramMeasurementValue in parametricSection.Measurements)
                            {
                                // If the bottom width is never supplied, Bb stays zero and both
                                // lower vertices fall on (Bt / 2, -H), turning the trapezoid into
                                // a triangle. A Bb larger than Bt makes the inset negative, so the
                                // bottom edge is wider than the top.
                                switch (paramMeasurementValue.Name)
                                {
                                    // get height
                                    case "H":
                                        H = paramMeasurementValue.Value;
                                        break;
                                    // get bottom width
                                    case _BB_BOTTOM_WIDTH:
                                        Bb = paramMeasurementValue.Value;
                                        break;
                                    // get top width
                                    case _BT_TOP_WIDTH:
                                        Bt = paramMeasurementValue.Value;
                                        break;
                                }
                            }

                            // add vertices
                            outline.AddVertex(new Vector2() { X = 0.0d, Y = 0.0d });
                            // With Bt = 300, Bb = 200 and H = 500 the inset is 50, and the
                            // vertices are (0, 0), (300, 0), (250, -500) and (50, -500).
                            outline.AddVertex(new Vector2() { X = Bt, Y = 0.0d });
                            outline.AddVertex(new Vector2() { X = Bt - (Bt - Bb) / 2.0d, Y = -H });
                            outline.AddVertex(new Vector2() { X = (Bt - Bb) / 2.0d, Y = -H });
                            break;

                        // Draws another four-sided profile hanging below y = 0. The top edge spans
                        // ctl + Bb + ctr from the origin, and the bottom edge of width Bb starts
                        // at x = ctl, so the two sides slope independently.
                        case ParametricSectionType.ConstantPlusDoubleLinearTaperedProfile:

                            // get variables from json
                            foreach (Measurement paramMeasurementValue in parametricSection.Measurements)
                            {
                                switch (paramMeasurementValue.Name)
                                {
                                    // get height
                                    case "H":
                                        H = paramMeasurementValue.Value;
                                        break;
                                    // get bottom width
                                    case _BB_BOTTOM_WIDTH:
                                        Bb = paramMeasurementValue.Value;
                                        break;
                                    // get top-left width
                                    case _CTL_CANTILEVER_TOP_LEFT:
                                        ctl = paramMeasurementValue.Value;
                                        break;
                                    // get top-right width
                                    case _CTR_CANTILEVER_TOP_RIGHT:
                                        ctr = paramMeasurementValue.Value;
                                        break;
                                }
                            }

                            // add vertices
                            outline.AddVertex(new Vector2() { X = 0.0d, Y = 0.0d });
                            // With ctl = 100, Bb = 200, ctr = 50 and H = 400 the vertices are (0,
                            // 0), (350, 0), (300, -400) and (100, -400), giving a left side that
                            // leans out by 100 and a right side by 50.
                            outline.AddVertex(new Vector2() { X = ctl + Bb + ctr, Y = 0.0d });
                            outline.AddVertex(new Vector2() { X = ctl + Bb, Y = -H });
                            outline.AddVertex(new Vector2() { X = ctl, Y = -H });
                            break;

                        // Draws a closed box with flanges rather than an open channel. It has a
                        // bottom plate of width Bb and thickness tfb, and two webs whose outer
                        // faces are inset ab from the plate ends. A top plate of thickness tft
                        // overhangs those faces by at, and one rectangular hole sits between webs
                        // and plates. Everything lies above the x axis with the lower-left corner
                        // at the origin.
                        case ParametricSectionType.Channel:

                            // get variables from json
                            foreach (Measurement paramMeasurementValue in parametricSection.Measurements)
                            {
                                switch (paramMeasurementValue.Name)
                                {
                                    // get height
                                    case "H":
                                        H = paramMeasurementValue.Value;
                                        break;
                                    // get bottom width
                                    case _BB_BOTTOM_WIDTH:
                                        Bb = paramMeasurementValue.Value;
                                        break;
                                    // get web thickness
                                    case _TW_WEB_THICKNESS:
                                        tw = paramMeasurementValue.Value;
                                        break;
                                    // get bottom flange thickness
                                    case _TFB_BOTTOM_FLANGE_THICKNESS:
                                        tfb = paramMeasurementValue.Value;
                                        break;
                                    // get top flange thickness
                                    case _TFT_TOP_FLANGE_THICKNESS:
                                        tft = paramMeasurementValue.Value;
                                        break;
                                    // get top flange bulge width thickness
                                    case _AT_TOP_FLANGE_BULGE_WIDTH:
                                        // at and ab act as horizontal offsets in the vertices
                                        // below. ab places the webs' outer faces in from the
                                        // bottom plate's ends, and at is how far the top plate
                                        // reaches past those faces.
                                        at = paramMeasurementValue.Value;
                                        break;
                                    // get bottom flange bulge width thickness
                                    case _AB_BOTTOM_FLANGE_BULGE_WIDTH:
                                        ab = paramMeasurementValue.Value;
                                        break;
                                }
                            }

                            // add outline vertices
                            outline.AddVertex(new Vector2() { X = 0.0d, Y = 0.0d });
                            // With Bb = 300, ab = 50, at = 20, tw = 10, tfb = 15, tft = 12 and H =
                            // 200, the outline runs (0,0), (0,15), (50,15), (50,188), (30,188),
                            // (30,200), (270,200), (270,188), (250,188), (250,15), (300,15),
                            // (300,0).
                            outline.AddVertex(new Vector2() { X = 0.0d, Y = tfb });
                            outline.AddVertex(new Vector2() { X = ab, Y = tfb });
                            outline.AddVertex(new Vector2() { X = ab, Y = H - tft });
                            outline.AddVertex(new Vector2() { X = ab - at, Y = H - tft });
                            outline.AddVertex(new Vector2() { X = ab - at, Y = H });
                            outline.AddVertex(new Vector2() { X = Bb - ab + at, Y = H });
                            outline.AddVertex(new Vector2() { X = Bb - ab + at, Y = H - tft });
                            outline.AddVertex(new Vector2() { X = Bb - ab, Y = H - tft });
                            outline.AddVertex(new Vector2() { X = Bb - ab, Y = tfb });
                            outline.AddVertex(new Vector2() { X = Bb, Y = tfb });
                            outline.AddVertex(new Vector2() { X = Bb, Y = 0.0d });

                            // add openings
                            Polygon2D opening = new Polygon2D();
                            // opening is declared inside this case, but a switch section shares
                            // the switch block's scope. The later cases therefore reuse this
                            // variable by assigning a fresh Polygon2D to it, and C# requires each
                            // of them to assign it before use.
                            opening.AddVertex(new Vector2() { X = ab + tw, Y = tfb });
                            opening.AddVertex(new Vector2() { X = ab + tw, Y = H - tft });
                            opening.AddVertex(new Vector2() { X = Bb - ab - tw, Y = H - tft });
                            opening.AddVertex(new Vector2() { X = Bb - ab - tw, Y = tfb });
                            // For the example above, the hole spans x from ab + tw = 60 to Bb - ab
                            // - tw = 240 and y from 15 to 188, leaving webs 10 wide.
                            openings.Add(opening);
                            break;

                        case ParametricSectionType.LD:
                        // Draws a plain rectangular tube with sharp corners. The outline is B by H
                        // with its lower-left corner at the origin, and the hole is inset by tw at
                        // the left and right and by tf at the top and bottom.
                        case ParametricSectionType.Box:

                            // get variables from json
                            foreach (Measurement paramMeasurementValue in parametricSection.Measurements)
                            {
                                switch (paramMeasurementValue.Name)
                                {
                                    // get height
                                    case "H":
                                        H = paramMeasurementValue.Value;
                                        break;
                                    // get width
                                    case "B":
                                        B = paramMeasurementValue.Value;
                                        break;
                                    // get web thickness
                                    case _TW_WEB_THICKNESS:
                                        tw = paramMeasurementValue.Value;
                                        break;
                                    // get flange thickness
                                    case _TF_FLANGE_THICKNESS:
                                        tf = paramMeasurementValue.Value;
                                        break;
                                }
                            }

                            // add outline vertices
                            outline.AddVertex(new Vector2() { X = 0.0d, Y = 0.0d });
                            // With B = 200 and H = 300 the outline is (0, 0), (0, 300), (200,
                            // 300), (200, 0), listed from the origin up the left side.
                            outline.AddVertex(new Vector2() { X = 0.0d, Y = H });
                            outline.AddVertex(new Vector2() { X = B, Y = H });
                            outline.AddVertex(new Vector2() { X = B, Y = 0.0d });

                            // add openings vertices
                            opening = new Polygon2D();
                            // With tw = 10 and tf = 15 the hole is (10, 15), (10, 285), (190,
                            // 285), (190, 15). If 2 × tw reaches B, or 2 × tf reaches H, the
                            // hole's edges meet or cross, and the values are still passed on as
                            // they are.
                            opening.AddVertex(new Vector2() { X = tw, Y = tf });
                            opening.AddVertex(new Vector2() { X = tw, Y = H - tf });
                            opening.AddVertex(new Vector2() { X = B - tw, Y = H - tf });
                            opening.AddVertex(new Vector2() { X = B - tw, Y = tf });
                            openings.Add(opening);
                            break;

                        case ParametricSectionType.UPE:
                        // Draws a rectangular tube centred on the origin. Every outer corner is
                        // rounded by or and every inner corner by ir; the two radii are
                        // independent of each other and of the wall thicknesses.
                        case ParametricSectionType.RectangularHollow:

                            // get variables from json
                            foreach (Measurement paramMeasurementValue in parametricSection.Measurements)
                            {
                                switch (paramMeasurementValue.Name)
                                {
                                    // get height
                                    case "H":
                                        H = paramMeasurementValue.Value;
                                        break;
                                    // get width
                                    case "B":
                                        B = paramMeasurementValue.Value;
                                        break;
                                    // get web thickness
                                    case _TW_WEB_THICKNESS:
                                        tw = paramMeasurementValue.Value;
                                        break;
                                    // get flange thickness
                                    case _TF_FLANGE_THICKNESS:
                                        tf = paramMeasurementValue.Value;
                                        break;
                                    // get outer radius
                                    case _OR_OUTER_RADIUS:
                                        // or and ir are used only as fillet radii. A zero value
                                        // for either is still passed to the fillet helper together
                                        // with the quality's point count.
                                        or = paramMeasurementValue.Value;
                                        break;
                                    // get inner radius
                                    case _IR_INNER_RADIUS:
                                        ir = paramMeasurementValue.Value;
                                        break;
                                }
                            }

                            // add vertices
                            outline.AddVertex(new Vector2() { X = -B / 2.0d, Y = -H / 2.0d });
                            // With B = 100 and H = 200 the outer corners are at (±50, ±100). The
                            // polygon starts at the bottom-left corner and goes up the left side.
                            outline.AddVertex(new Vector2() { X = -B / 2.0d, Y = H / 2.0d });
                            outline.AddVertex(new Vector2() { X = B / 2.0d, Y = H / 2.0d });
                            outline.AddVertex(new Vector2() { X = B / 2.0d, Y = -H / 2.0d });

                            // fillets
                            // outer
                            outline.SetFilletedToAllVertices(or, nPointsForFillet);

                            // inner
                            opening = new Polygon2D();
                            // With tw = 4 and tf = 6 the hole's corners are at x = ±46 and y =
                            // ±94, in the same vertex order as the outline, so the two polygons
                            // correspond corner for corner.
                            opening.AddVertex(new Vector2() { X = -B / 2.0d + tw, Y = -H / 2.0d + tf });
                            opening.AddVertex(new Vector2() { X = -B / 2.0d + tw, Y = H / 2.0d - tf });
                            opening.AddVertex(new Vector2() { X = B / 2.0d - tw, Y = H / 2.0d - tf });
                            opening.AddVertex(new Vector2() { X = B / 2.0d - tw, Y = -H / 2.0d + tf });

                            // The hole is rounded only after its four corners exist, just as the
                            // outline was filleted once complete. Outer and inner fillets share
                            // nPointsForFillet.
                            opening.SetFilletedToAllVertices(ir, nPointsForFillet);
                            openings.Add(opening);
                            break;

                        case ParametricSectionType.HEA:
                        // Draws a solid circle from H alone. Any other measurement in the section
                        // is ignored, and nPoints from the quality sets how many points make up
                        // the circle.
                        case ParametricSectionType.CircularSolid:

                            // get variables from json
                            foreach (Measurement paramMeasurementValue in parametricSection.Measurements)
                            {
                                switch (paramMeasurementValue.Name)
                                {
                                    // get diameter
                                    case "H":
                                        // H is multiplied by the fixed factor 1.0002284996062 as
                                        // it is read, so the size handed to AddCirclePoints is
                                        // slightly larger than the measurement: a measured 100
                                        // becomes about 100.0228.
                                        H = 1.0002284996062 * paramMeasurementValue.Value;
                                        break;
                                }
                            }

                            // add CircularSolid vertices
                            Polygon2DTools.AddCirclePoints(nPoints, H, ref outline);
                            break;

                        case ParametricSectionType.HEB:
                        // Draws a circular tube. The outer circle comes from H, and the circular
                        // hole's size is H less twice tw; both use the same nPoints.
                        case ParametricSectionType.CircularHollow:

                            // get variables from json
                            foreach (Measurement paramMeasurementValue in parametricSection.Measurements)
                            {
                                switch (paramMeasurementValue.Name)
                                {
                                    // get outer diameter
                                    case "H":
                                        // Unlike the solid case, H is stored here exactly as read,
                                        // and the fixed factor is applied at each circle call
                                        // instead.
                                        H = paramMeasurementValue.Value;
                                        break;

                                    // get web thickness
                                    case _TW_WEB_THICKNESS:
                                        // tw is subtracted twice from H for the hole, so a tw of H
                                        // / 2 or more gives the hole a size of zero or below.
                                        tw = paramMeasurementValue.Value;
                                        break;
                                }
                            }

                            // add outline vertices
                            Polygon2DTools.AddCirclePoints(nPoints, 1.0002284996062 * H, ref outline);

                            // add openings vertices
                            opening = new Polygon2D();
                            // With H = 100 and tw = 5, the hole circle is given 90 times the same
                            // factor, about 90.0206, and the outer one about 100.0228.
                            Polygon2DTools.AddCirclePoints(nPoints, 1.0002284996062 * (H - 2.0d * tw), ref opening);
                            openings.Add(opening);
                            break;

                        // Draws a solid ellipse from B and H, passed to AddEllipsePoints in that
                        // order with the quality's nPoints. No scale factor is applied here,
                        // unlike the circular cases.
                        case ParametricSectionType.EllipticalSolid:

                            // get variables from json
                            foreach (Measurement paramMeasurementValue in parametricSection.Measurements)
                            {
                                switch (paramMeasurementValue.Name)
                                {
                                    case "H":
                                        H = paramMeasurementValue.Value;
                                        break;
                                    case "B":
                                        // B and H are the only sizes read; a missing one reaches
                                        // the ellipse helper as zero.
                                        B = paramMeasurementValue.Value;
                                        break;
                                }
                            }

                            // add EllipticalSolid vertices
                            Polygon2DTools.AddEllipsePoints(nPoints, B, H, ref outline);
                            break;

                        // Draws an elliptical tube. The hole is another ellipse whose two sizes
                        // are each reduced by twice tw, drawn with the same point count as the
                        // outline.
                        case ParametricSectionType.EllipticalHollow:

                            // get variables from json
                            foreach (Measurement paramMeasurementValue in parametricSection.Measurements)
                            {
                                switch (paramMeasurementValue.Name)
                                {
                                    // get outer diameter
                                    case "H":
                                        H = paramMeasurementValue.Value;
                                        break;

                                    case "B":
                                        B = paramMeasurementValue.Value;
                                        break;

                                    case _TW_WEB_THICKNESS:
                                        tw = paramMeasurementValue.Value;
                                        break;
                                }
                            }

                            // add outline vertices
                            Polygon2DTools.AddEllipsePoints(nPoints, B, H, ref outline);

                            // add openings vertices
                            opening = new Polygon2D();
                            // With B = 200, H = 100 and tw = 10, the hole ellipse is given 180 and
                            // 80.
                            Polygon2DTools.AddEllipsePoints(nPoints, B - 2.0d * tw, H - 2.0d * tw, ref opening);
                            openings.Add(opening);
                            break;

                        // Builds a triangle with c = H / tan(π/3), so H = 300 gives c ≈ 173.2,
                        // passed to AddRegularPolygonPoints as the polygon size. Every corner is
                        // then rounded with r. c is declared here but, lying in the switch block's
                        // scope, is reused by the hexagon and octagon cases.
                        case ParametricSectionType.Triangle:

                            // get variables from json
                            foreach (Measurement paramMeasurementValue in parametricSection.Measurements)
                            {
                                switch (paramMeasurementValue.Name)
                                {
                                    // get H
                                    case "H":
                                        H = paramMeasurementValue.Value;
                                        break;
                                    // get fillet
                                    case "r":
                                        // r goes to SetFilletedToAllVertices, so all three corners
                                        // share one radius; an r of zero is passed as it is.
                                        r = paramMeasurementValue.Value;
                                        break;
                                }
                            }

                            // radius of circle around polygon
                            double c = H / System.Math.Tan(_PI / 3d);

                            // add TRIANGLE vertices
                            Polygon2DTools.AddRegularPolygonPoints(3, c, ref outline);

                            // add fillets
                            outline.SetFilletedToAllVertices(r, nPointsForFillet);
                            break;

                        // Draws a hollow triangle, using AddPointsFromRegularPolygon for both the
                        // outline and the hole. The outline gets H with corner radius or = r + tw,
                        // and the hole gets ir = H - 2·tw·tan(π/3) with radius r. With H = 100, tw
                        // = 5 and r = 3 that is or = 8 and ir ≈ 100 - 17.32 = 82.68.
                        case ParametricSectionType.ThreeSidedArc:

                            // get variables from json
                            foreach (Measurement paramMeasurementValue in parametricSection.Measurements)
                            {
                                switch (paramMeasurementValue.Name)
                                {
                                    // get H
                                    case "H":
                                        H = paramMeasurementValue.Value;
                                        break;
                                    // get outer fillet
                                    case "r":
                                        r = paramMeasurementValue.Value;
                                        break;
                                    // get web thickness
                                    case _TW_WEB_THICKNESS:
                                        // tw enters twice. It enlarges the outer corner radius
                                        // and, scaled by 2·tan(π/3) ≈ 3.464, shrinks the size
                                        // given for the hole.
                                        tw = paramMeasurementValue.Value;
                                        break;
                                }
                            }

                            // outer radius of polygon
                            or = r + tw;

                            // outer outline
                            AddPointsFromRegularPolygon(3, H, or, nPointsForFillet, ref outline);

                            // hollow outline
                            opening = new Polygon2D();

                            // distance from centre to inner edge
                            ir = H - 2.0d * (tw * System.Math.Tan(_PI / 3d));

                            // add points
                            AddPointsFromRegularPolygon(3, ir, r, nPointsForFillet, ref opening);

                            // add opening
                            openings.Add(opening);
                            break;

                        // c = H·tan(π/6) = H / √3, so H = 100 gives about 57.735. For a regular
                        // hexagon measuring 100 across its flats, that is both the side length and
                        // the centre-to-corner distance. The hexagon is drawn with every corner
                        // rounded by r.
                        case ParametricSectionType.Hexagon:

                            // get variables from json
                            foreach (Measurement paramMeasurementValue in parametricSection.Measurements)
                            {
                                switch (paramMeasurementValue.Name)
                                {
                                    // get H
                                    case "H":
                                        H = paramMeasurementValue.Value;
                                        break;
                                    // get fillet
                                    case "r":
                                        // r is handed to AddPointsFromRegularPolygon along with
                                        // nPointsForFillet, rather than to a separate fillet call.
                                        r = paramMeasurementValue.Value;
                                        break;
                                }
                            }

                            // distance from centre to vertex
                            c = H * System.Math.Tan(_PI / 6d);

                            // add HEXAGON vertices
                            AddPointsFromRegularPolygon(6, c, r, nPointsForFillet, ref outline);
                            break;

                        // Builds a hollow hexagon like the solid one, with a second, smaller
                        // hexagon as the hole.
                        case ParametricSectionType.HexagonAsHollow:

                            // get variables from json
                            foreach (Measurement paramMeasurementValue in parametricSection.Measurements)
                            {
                                switch (paramMeasurementValue.Name)
                                {
                                    // get H
                                    case "H":
                                        H = paramMeasurementValue.Value;
                                        break;
                                    // get fillet
                                    case "r":
                                        // The outer corner radius is r + tw only when r exceeds
                                        // _TOL. A near-zero r keeps the outer corners sharp too,
                                        // instead of rounding them with a radius equal to the wall
                                        // thickness.
                                        r = paramMeasurementValue.Value;
                                        break;
                                    // get web thickness
                                    case _TW_WEB_THICKNESS:
                                        // Since c = H·tan(π/6), ir = c - 2·tw·tan(π/6) equals (H -
                                        // 2·tw)·tan(π/6): the same size rule applied to H shrunk
                                        // by twice the wall. H = 100 and tw = 5 give c ≈ 57.735
                                        // and ir ≈ 51.962.
                                        tw = paramMeasurementValue.Value;
                                        break;
                                }
                            }

                            // outer radius of polygon
                            or = r > _TOL ? r + tw : r;

                            // distance from centre to vertex
                            c = H * System.Math.Tan(_PI / 6d);

                            // add HEXAGON vertices
                            AddPointsFromRegularPolygon(6, c, or, nPointsForFillet, ref outline);

                            // hollow outline
                            opening = new Polygon2D();

                            // distance from centre to inner edge
                            ir = c - 2.0d * (tw * System.Math.Tan(_PI / 6d));

                            // add points
                            AddPointsFromRegularPolygon(6, ir, r, nPointsForFillet, ref opening);

                            // add opening
                            openings.Add(opening);
                            break;

                        // c = H·tan(π/8) = H·(√2 - 1), so H = 100 gives about 41.421, the side
                        // length of a regular octagon measuring 100 across its flats. The octagon
                        // is drawn with every corner rounded by r.
                        case ParametricSectionType.Octagon:

                            // get variables from json
                            foreach (Measurement paramMeasurementValue in parametricSection.Measurements)
                            {
                                switch (paramMeasurementValue.Name)
                                {
                                    // get H
                                    case "H":
                                        H = paramMeasurementValue.Value;
                                        break;
                                    // get fillet
                                    case "r":
                                        // r is the only corner radius; it reaches
                                        // AddPointsFromRegularPolygon together with the fillet
                                        // point count.
                                        r = paramMeasurementValue.Value;
                                        break;
                                }
                            }

                            // distance from centre to vertex
                            c = H * System.Math.Tan(_PI / 8d);

                            // add OCTAGON vertices
                            AddPointsFromRegularPolygon(8, c, r, nPointsForFillet, ref outline);
                            break;

                        // side = H / (1 + √2) is the same number as H·tan(π/8) in the solid
                        // octagon, so the outline is drawn from the same value; H = 100 gives
                        // about 41.421. The hole uses (H - 2·tw) / (1 + √2), which for tw = 5 is
                        // about 37.279. The outer radius follows the same _TOL rule as the hollow
                        // hexagon.
                        case ParametricSectionType.OctagonAsHollow:

                            // get variables from json
                            foreach (Measurement paramMeasurementValue in parametricSection.Measurements)
                            {
                                switch (paramMeasurementValue.Name)
                                {
                                    // get H
                                    case "H":
                                        H = paramMeasurementValue.Value;
                                        break;
                                    // get fillet
                                    case "r":
                                        r = paramMeasurementValue.Value;
                                        break;
                                    // get web thickness
                                    case _TW_WEB_THICKNESS:
                                        // tw shrinks the across-flats size used for the hole and,
                                        // when r exceeds _TOL, adds to the outer corner radius.
                                        tw = paramMeasurementValue.Value;
                                        break;
                                }
                            }

                            // outer radius of polygon
                            or = r > _TOL ? r + tw : r;

                            // side length of the octagon
                            double side = H / (1d + System.Math.Sqrt(2d));

                            // distance from centre to vertex
                            c = side / System.Math.Cos(_PI / 8d);

                            // add OCTAGON vertices
                            AddPointsFromRegularPolygon(8, side, or, nPointsForFillet, ref outline);

                            // hollow outline
                            opening = new Polygon2D();

                            // side length of the inner edge
                            ir = (H - 2d * tw) / (1d + System.Math.Sqrt(2d));

                            // add points
                            AddPointsFromRegularPolygon(8, ir, r, nPointsForFillet, ref opening);

                            // add opening
                            openings.Add(opening);
                            break;

                        // Draws a T: a top flange B wide and tf thick along y = 0, and one web tw
                        // wide, centred under it, reaching down to y = -H. No fillet is added.
                        case ParametricSectionType.IProfileTapered:

                            // get variables from json
                            foreach (Measurement paramMeasurementValue in parametricSection.Measurements)
                            {
                                switch (paramMeasurementValue.Name)
                                {
                                    // get height
                                    case "H":
                                        H = paramMeasurementValue.Value;
                                        break;
                                    // get bottom width
                                    case "B":
                                        B = paramMeasurementValue.Value;
                                        break;
                                    // get bottom flange thickness
                                    case _TF_FLANGE_THICKNESS:
                                        tf = paramMeasurementValue.Value;
                                        break;
                                    // get web thickness
                                    case _TW_WEB_THICKNESS:
                                        tw = paramMeasurementValue.Value;
                                        break;
                                }
                            }

                            // add outline vertices
                            outline.AddVertex(new Vector2() { X = 0.0d, Y = 0.0d });
                            // With B = 200, tf = 20, tw = 10 and H = 300, the web's faces are at
                            // (B - tw) / 2 = 95 and B - 95 = 105. The vertices are (0,0), (0,-20),
                            // (95,-20), (95,-300), (105,-300), (105,-20), (200,-20), (200,0).
                            outline.AddVertex(new Vector2() { X = 0.0d, Y = -tf });
                            outline.AddVertex(new Vector2() { X = (B - tw) / 2.0d, Y = -tf });
                            outline.AddVertex(new Vector2() { X = (B - tw) / 2.0d, Y = -H });
                            outline.AddVertex(new Vector2() { X = B - (B - tw) / 2.0d, Y = -H });
                            outline.AddVertex(new Vector2() { X = B - (B - tw) / 2.0d, Y = -tf });
                            outline.AddVertex(new Vector2() { X = B, Y = -tf });
                            outline.AddVertex(new Vector2() { X = B, Y = 0.0d });
                            break;

                        case ParametricSectionType.IProfileTaperedWeb:

                            // get variables from json
                            foreach (Measurement paramMeasurementValue in parametricSection.Measurements)
                            {
                                switch (paramMeasurementValue.Name)
                                {
                                    // get height
                                    case "H":
                                        H = paramMeasurementValue.Value;
                                        break;
                                    // get width
                                    case "B":
                                        B = paramMeasurementValue.Value;
                                        break;
                                    // get flange thickness
                                    case _TF_FLANGE_THICKNESS:
                                        tf = paramMeasurementValue.Value;
                                        break;
                                    // get web thickness at the bottom
                                    case _T_BOTTOM_WEB_THICKNESS:
                                        tb = paramMeasurementValue.Value;
                                        break;
                                    // get web thickness at the top
                                    case _T_TOP_WEB_THICKNESS:
                                        tt = paramMeasurementValue.Value;
                                        break;
                                }
                            }

                            // add outline vertices
                            outline.AddVertex(new Vector2() { X = 0.0d, Y = 0.0d });
                            outline.AddVertex(new Vector2() { X = 0.0d, Y = -tf });
                            // With B = 200, tt = 12 and tb = 8, the web spans x from 94 to 106
                            // under the flange and from 96 to 104 at the bottom, both centred on B
                            // / 2 = 100.
                            outline.AddVertex(new Vector2() { X = (B - tt) / 2.0d, Y = -tf });
                            outline.AddVertex(new Vector2() { X = (B - tb) / 2.0d, Y = -H });
                            outline.AddVertex(new Vector2() { X = B - (B - tb) / 2.0d, Y = -H });
                            outline.AddVertex(new Vector2() { X = B - (B - tt) / 2.0d, Y = -tf });
                            outline.AddVertex(new Vector2() { X = B, Y = -tf });
                            outline.AddVertex(new Vector2() { X = B, Y = 0.0d });
                            break;

                        // Draws a T whose flange underside and web faces may slope, with three
                        // pairs of fillets. Each sloped face is a line through two points, and the
                        // flange-to-web corner is found by intersecting those lines, so the two
                        // slopes can differ freely.
                        case ParametricSectionType.TProfileTapered:

                            // get variables from json
                            foreach (Measurement paramMeasurementValue in parametricSection.Measurements)
                            {
                                switch (paramMeasurementValue.Name)
                                {
                                    // get height
                                    case "H":
                                        H = paramMeasurementValue.Value;
                                        break;
                                    // get width
                                    case "B":
                                        B = paramMeasurementValue.Value;
                                        break;
                                    // get flange thickness
                                    case _TF_FLANGE_THICKNESS:
                                        tf = paramMeasurementValue.Value;
                                        break;
                                    // get web thickness
                                    case _TW_WEB_THICKNESS:
                                        tw = paramMeasurementValue.Value;
                                        break;
                                    // get fillet
                                    case "r":
                                        r = paramMeasurementValue.Value;
                                        break;
                                    // get fillet at flange end
                                    case _RF_RADIUS_AT_FLANGE_END:
                                        rf = paramMeasurementValue.Value;
                                        break;
                                    // get fillet at web end
                                    case _RW_RADIUS_AT_WEB_END:
                                        // The flange underside passes through (ctfUsed, -tf), so
                                        // ctf is the distance from the flange's free end at which
                                        // the thickness is exactly tf. ctw does the same for the
                                        // web, measured up from its end.
                                        rw = paramMeasurementValue.Value;
                                        break;
                                    // get distance at flange 
                                    case _CTF_DISTANCE_FOR_TF_FROM_FLANGE_END:
                                        ctf = paramMeasurementValue.Value;
                                        break;
                                    // get distance at web 
                                    case _CTW_DISTANCE_FOR_TW_FROM_WEB_END:
                                        ctw = paramMeasurementValue.Value;
                                        break;
                                    // get web slope angle
                                    case _SW_WEB_SLOPE_ANGLE:
                                        // Both slope angles go straight into Math.Tan, so they are
                                        // in radians. A value of zero keeps the matching face
                                        // level or vertical.
                                        sw = paramMeasurementValue.Value;
                                        break;
                                    // get flange slope angle
                                    case _SF_FLANGE_SLOPE_ANGLE:
                                        sf = paramMeasurementValue.Value;
                                        break;
                                }
                            }

                            // get slopes where needed
                            double ctfCalc = 0.5 * (B - tw);
                            // ctfCalc is the horizontal overhang of the flange beyond the web, (B
                            // - tw) / 2, and ctwCalc is the web length below the flange, H - tf.
                            // With B = 100, tw = 10, H = 100 and tf = 10 they are 45 and 90.
                            double ctwCalc = H - tf;

                            // calc needed distances
                            double ctfUsed = sf < _TOL ? System.Math.Max(ctf, ctfCalc) : ctf;
                            // When a slope is below _TOL, the distance is raised to at least the
                            // calculated one. With ctf = 0 and no slope, the two flange points
                            // would otherwise coincide at (0, -tf). A sloped face uses the
                            // measured distance as given.
                            double ctwUsed = sw < _TOL ? System.Math.Max(ctw, ctwCalc) : ctw;
                            // The rise is how far the face climbs over that distance. For sf = 0.1
                            // rad and ctfUsed = 25, flangeRise ≈ 25 × 0.1003 ≈ 2.51, so the flange
                            // is about 7.49 thick at its free end.
                            double flangeRise = ctfUsed * System.Math.Tan(sf);
                            double webRise = ctwUsed * System.Math.Tan(sw);

                            // add vertices
                            Vector2 v1 = new Vector2(0.0, -tf + flangeRise);
                            // v1 and v2 lie on the flange underside: v1 at the free end x = 0, and
                            // v2 at x = ctfUsed, where the thickness is exactly tf.
                            Vector2 v2 = new Vector2(ctfUsed, -tf);
                            // v3 and v4 lie on the web face: v3 on the line x = ctfCalc at height
                            // ctwUsed above the web's end, and v4 at the web's end, pushed
                            // sideways by webRise.
                            Vector2 v3 = new Vector2(ctfCalc, -H + ctwUsed);
                            Vector2 v4 = new Vector2(ctfCalc + webRise, -H);
                            // The flange-to-web corner v5 is where the two lines cross. Continuing
                            // the example with sw = 0 and ctw = 0: v1 ≈ (0, -7.49), v2 = (25,
                            // -10), v3 = (45, -10) and v4 = (45, -100). So v5 ≈ (45, -12.0), and
                            // the flange is about 12 thick where it meets the web.
                            Vector2 v5 = Vector2.LinesIntersectionPointOrNull(v1, v2, v3, v4);

                            // When no intersection comes back, no vertex is added and the outline
                            // stays empty for the code after the switch.
                            if (v5 != null)
                            {
                                outline.AddVertex(new Vector2(0.0, 0.0));
                                // Walking the left half downward, the flange's free-end corner
                                // gets rf, the flange-to-web corner r, and the web's end corner
                                // rw; each radius goes in with its vertex.
                                outline.AddFilletedVertex(new Vector2(0.0, v1.Y), rf, nPointsForFillet);
                                outline.AddFilletedVertex(new Vector2(v5.X, v5.Y), r, nPointsForFillet);

                                outline.AddFilletedVertex(new Vector2(v4.X, -H), rw, nPointsForFillet);
                                // The right half mirrors the left across x = B / 2 by using B
                                // minus each x, so both web faces slope symmetrically. In the
                                // example the web ends at x = 45 and 55.
                                outline.AddFilletedVertex(new Vector2(B - v4.X, -H), rw, nPointsForFillet);

                                // symetric
                                outline.AddFilletedVertex(new Vector2(B - v5.X, v5.Y), r, nPointsForFillet);
                                // The last two vertices close the flange top: (B, v1.Y) with rf,
                                // and the sharp corner (B, 0).
                                outline.AddFilletedVertex(new Vector2(B, v1.Y), rf, nPointsForFillet);
                                outline.AddVertex(new Vector2(B, 0.0));
                            }
                            break;

                        case ParametricSectionType.IProfileMirrorTapered:

                            // get variables from json
                            foreach (Measurement paramMeasurementValue in parametricSection.Measurements)
                            {
                                switch (paramMeasurementValue.Name)
                                {
                                    // get height
                                    case "H":
                                        H = paramMeasurementValue.Value;
                                        break;
                                    // get bottom width
                                    case "B":
                                        B = paramMeasurementValue.Value;
                                        break;
                                    // get bottom flange thickness
                                    case _TF_FLANGE_THICKNESS:
                                        tf = paramMeasurementValue.Value;
                                        break;
                                    // get web thickness
                                    case _TW_WEB_THICKNESS:
                                        tw = paramMeasurementValue.Value;
                                        break;
                                    // get bottom fillet
                                    case _R1_FILLET_RADIUS:
                                        r1 = paramMeasurementValue.Value;
                                        break;
                                    // get top fillet
                                    case _R2_FILLET_RADIUS:
                                        r2 = paramMeasurementValue.Value;
                                        break;
                                    // get distance from flange end
                                    case _CTF_DISTANCE_FOR_TF_FROM_FLANGE_END:
                                        ctf = paramMeasurementValue.Value;
                                        break;
                                    // get flange slope angle
                                    case _SF_FLANGE_SLOPE_ANGLE:
                                        sf = paramMeasurementValue.Value;
                                        break;
                                }
                            }

                            // add vertices
                            outline.AddVertex(new Vector2() { X = 0.0d, Y = 0.0d });
                            outline.AddVertex(new Vector2() { X = B, Y = 0.0d });
                            // At the flange tip the thickness is tf - tan(sf)·ctf, and it grows
                            // toward the web at slope tan(sf), reaching exactly tf at distance ctf
                            // from the tip. With B = 200, tw = 10, tf = 20, ctf = 50 and tan(sf) =
                            // 0.1, the tip vertex is (200, -15).
                            outline.AddVertex(new Vector2() { X = B, Y = -tf + System.Math.Tan(sf) * ctf });
                            // The web root lies a further B/2 - tw/2 - ctf past the tf point, here
                            // 100 - 5 - 50 = 45. So at x = 105 its y is -20 - 4.5 = -24.5.
                            outline.AddVertex(new Vector2() { X = B / 2.0d + tw / 2.0d, Y = -tf - System.Math.Tan(sf) * (B / 2.0d - tw / 2.0d - ctf) });
                            outline.AddVertex(new Vector2() { X = B / 2.0d + tw / 2.0d, Y = -H + tf + System.Math.Tan(sf) * (B / 2.0d - tw / 2.0d - ctf) });
                            // The bottom flange repeats the top one reflected about y = -H / 2, so
                            // its tip thickness and root position match the top flange's.
                            outline.AddVertex(new Vector2() { X = B, Y = -H + tf - System.Math.Tan(sf) * ctf });
                            outline.AddVertex(new Vector2() { X = B, Y = -H });
                            outline.AddVertex(new Vector2() { X = 0.0d, Y = -H });
                            outline.AddVertex(new Vector2() { X = 0.0d, Y = -H + tf - System.Math.Tan(sf) * ctf });
                            outline.AddVertex(new Vector2() { X = B / 2.0d - tw / 2.0d, Y = -H + tf + System.Math.Tan(sf) * (B / 2.0d - tw / 2.0d - ctf) });
                            outline.AddVertex(new Vector2() { X = B / 2.0d - tw / 2.0d, Y = -tf - System.Math.Tan(sf) * (B / 2.0d - tw / 2.0d - ctf) });
                            outline.AddVertex(new Vector2() { X = 0.0d, Y = -tf + System.Math.Tan(sf) * ctf });

                            // fillets
                            outline.SetFilletedVertex(index: 11, radius: r2, nPointsForFillet);
                            // Each index names a vertex from the list above. 2, 5, 8 and 11 are
                            // the four flange tips and take r2; 3, 4, 9 and 10 are the
                            // web-to-flange corners and take r1.
                            outline.SetFilletedVertex(index: 10, radius: r1, nPointsForFillet);
                            outline.SetFilletedVertex(index: 9, radius: r1, nPointsForFillet);
                            outline.SetFilletedVertex(index: 8, radius: r2, nPointsForFillet);
                            outline.SetFilletedVertex(index: 5, radius: r2, nPointsForFillet);
                            outline.SetFilletedVertex(index: 4, radius: r1, nPointsForFillet);
                            outline.SetFilletedVertex(index: 3, radius: r1, nPointsForFillet);
                            outline.SetFilletedVertex(index: 2, radius: r2, nPointsForFillet);
                            break;

                        // Draws a parallel-flange I: flanges B wide and tf thick at top and
                        // bottom, a web tw wide centred at B / 2, and the four web-to-flange
                        // corners rounded with r.
                        case ParametricSectionType.DIN1025B:
                        case ParametricSectionType.IProfileQuad:

                            // get variables from json
                            foreach (Measurement paramMeasurementValue in parametricSection.Measurements)
                            {
                                switch (paramMeasurementValue.Name)
                                {
                                    // get height
                                    case "H":
                                        H = paramMeasurementValue.Value;
                                        break;
                                    // get bottom width
                                    case "B":
                                        B = paramMeasurementValue.Value;
                                        break;
                                    // get bottom flange thickness
                                    case _TF_FLANGE_THICKNESS:
                                        tf = paramMeasurementValue.Value;
                                        break;
                                    // get web thickness
                                    case _TW_WEB_THICKNESS:
                                        tw = paramMeasurementValue.Value;
                                        break;
                                    // get bottom fillet
                                    case "r":
                                        r = paramMeasurementValue.Value;
                                        break;
                                }
                            }

                            // add vertices
                            outline.AddVertex(new Vector2() { X = 0.0d, Y = 0.0d });
                            // With B = 200, tw = 10, tf = 15 and H = 300, the web faces are at x =
                            // 95 and 105, and the inner flange faces at y = -15 and -285.
                            outline.AddVertex(new Vector2() { X = B, Y = 0.0d });
                            outline.AddVertex(new Vector2() { X = B, Y = -tf });
                            outline.AddVertex(new Vector2() { X = B / 2.0d + tw / 2.0d, Y = -tf });
                            outline.AddVertex(new Vector2() { X = B / 2.0d + tw / 2.0d, Y = -H + tf });
                            outline.AddVertex(new Vector2() { X = B, Y = -H + tf });
                            outline.AddVertex(new Vector2() { X = B, Y = -H });
                            outline.AddVertex(new Vector2() { X = 0.0d, Y = -H });
                            outline.AddVertex(new Vector2() { X = 0.0d, Y = -H + tf });
                            outline.AddVertex(new Vector2() { X = B / 2.0d - tw / 2.0d, Y = -H + tf });
                            outline.AddVertex(new Vector2() { X = B / 2.0d - tw / 2.0d, Y = -tf });
                            outline.AddVertex(new Vector2() { X = 0.0d, Y = -tf });

                            // fillets
                            outline.SetFilletedVertex(index: 10, radius: r, nPointsForFillet);
                            // Indices 3, 4, 9 and 10 are the four web-to-flange corners: (105,
                            // -15), (105, -285), (95, -285) and (95, -15) in the example. The
                            // flange tips stay sharp.
                            outline.SetFilletedVertex(index: 9, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 4, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 3, radius: r, nPointsForFillet);
                            break;

                        case ParametricSectionType.UPN:
                        case ParametricSectionType.IProfileAsymmetrical:

                            // get variables from json
                            foreach (Measurement paramMeasurementValue in parametricSection.Measurements)
                            {
                                switch (paramMeasurementValue.Name)
                                {
                                    // get height
                                    case "H":
                                        H = paramMeasurementValue.Value;
                                        break;
                                    // get bottom width
                                    case _BB_BOTTOM_WIDTH:
                                        Bb = paramMeasurementValue.Value;
                                        break;
                                    // get top width
                                    case _BT_TOP_WIDTH:
                                        Bt = paramMeasurementValue.Value;
                                        break;
                                    // get bottom flange thickness
                                    case _TFB_BOTTOM_FLANGE_THICKNESS:
                                        tfb = paramMeasurementValue.Value;
                                        break;
                                    // get top flange thickness
                                    case _TFT_TOP_FLANGE_THICKNESS:
                                        tft = paramMeasurementValue.Value;
                                        break;
                                    // get web thickness
                                    case _TW_WEB_THICKNESS:
                                        tw = paramMeasurementValue.Value;
                                        break;
                                    // get bottom fillet
                                    case _RB_BOTTOM_FILLET_RADIUS:
                                        // rb and rt are read separately, so the top and bottom web
                                        // roots can have different radii, just as the two flanges
                                        // have different thicknesses.
                                        rb = paramMeasurementValue.Value;
                                        break;
                                    // get top fillet
                                    case _RT_TOP_FILLET_RADIUS:
                                        rt = paramMeasurementValue.Value;
                                        break;
                                }
                            }

                            // add vertices
                            outline.AddVertex(new Vector2() { X = Bt / 2.0d, Y = 0.0d });
                            // With Bt = 150, Bb = 200, tft = 12, tfb = 16, tw = 8 and H = 300, the
                            // first corners are (75, 0), (75, -12), (4, -12), (4, -284), (100,
                            // -284), (100, -300).
                            outline.AddVertex(new Vector2() { X = Bt / 2.0d, Y = -tft });
                            outline.AddVertex(new Vector2() { X = tw / 2.0d, Y = -tft });
                            outline.AddVertex(new Vector2() { X = tw / 2.0d, Y = -H + tfb });
                            outline.AddVertex(new Vector2() { X = Bb / 2.0d, Y = -H + tfb });
                            outline.AddVertex(new Vector2() { X = Bb / 2.0d, Y = -H });
                            outline.AddVertex(new Vector2() { X = -Bb / 2.0d, Y = -H });
                            outline.AddVertex(new Vector2() { X = -Bb / 2.0d, Y = -H + tfb });
                            outline.AddVertex(new Vector2() { X = -tw / 2.0d, Y = -H + tfb });
                            outline.AddVertex(new Vector2() { X = -tw / 2.0d, Y = -tft });
                            outline.AddVertex(new Vector2() { X = -Bt / 2.0d, Y = -tft });
                            outline.AddVertex(new Vector2() { X = -Bt / 2.0d, Y = 0.0d });

                            // fillets
                            outline.SetFilletedVertex(index: 9, radius: rt, nPointsForFillet);
                            // Indices 2 and 9 are the top web roots (±tw/2, -tft) and take rt; 3
                            // and 8 are the bottom ones (±tw/2, -H + tfb) and take rb.
                            outline.SetFilletedVertex(index: 8, radius: rb, nPointsForFillet);
                            outline.SetFilletedVertex(index: 3, radius: rb, nPointsForFillet);
                            outline.SetFilletedVertex(index: 2, radius: rt, nPointsForFillet);
                            break;

                        case ParametricSectionType.DIN1025C:
                        case ParametricSectionType.IProfileSymmetricalTopBulge:

                            // get variables from json
                            foreach (Measurement paramMeasurementValue in parametricSection.Measurements)
                            {
                                switch (paramMeasurementValue.Name)
                                {
                                    // get height
                                    case "H":
                                        H = paramMeasurementValue.Value;
                                        break;
                                    // get web thickness
                                    case _TW_WEB_THICKNESS:
                                        tw = paramMeasurementValue.Value;
                                        break;
                                    // get top bulge top flange left width
                                    case _ATL_TOP_FLANGE_LEFT_BULGE_WIDTH:
                                        atl = paramMeasurementValue.Value;
                                        break;
                                    // get top bulge top flange left height
                                    case _BTL_TOP_FLANGE_LEFT_BULGE_HEIGHT:
                                        btl = paramMeasurementValue.Value;
                                        break;
                                    // get top bulge top flange right width
                                    case _ATR_TOP_FLANGE_RIGHT_BULGE_WIDTH:
                                        atr = paramMeasurementValue.Value;
                                        break;
                                    // get top bulge top flange right height
                                    case _BTR_TOP_FLANGE_RIGHT_BULGE_HEIGHT:
                                        btr = paramMeasurementValue.Value;
                                        break;
                                    // get top bulge bottom flange left width
                                    case _ABL_BOTTOM_FLANGE_LEFT_BULGE_WIDTH:
                                        abl = paramMeasurementValue.Value;
                                        break;
                                    // get top bulge bottom flange left height
                                    case _BBL_BOTTOM_FLANGE_LEFT_BULGE_HEIGHT:
                                        bbl = paramMeasurementValue.Value;
                                        break;
                                    // get top bulge bottom flange right width
                                    case _ABR_BOTTOM_FLANGE_RIGHT_BULGE_WIDTH:
                                        abr = paramMeasurementValue.Value;
                                        break;
                                    // get top bulge bottom flange right height
                                    case _BBR_BOTTOM_FLANGE_RIGHT_BULGE_HEIGHT:
                                        bbr = paramMeasurementValue.Value;
                                        break;
                                }
                            }

                            // add vertices
                            outline.AddVertex(new Vector2() { X = 0.0d, Y = 0.0d });
                            // With abl = abr = atl = atr = 95, tw = 10, H = 200 and all four
                            // flange heights 15, the outline is a symmetric I 200 wide. The bottom
                            // flange spans x from 0 to 200, the web 95 to 105, and the top flange
                            // 0 to 200.
                            outline.AddVertex(new Vector2() { X = 0.0d, Y = bbl });
                            outline.AddVertex(new Vector2() { X = abl, Y = bbl });
                            outline.AddVertex(new Vector2() { X = abl, Y = H - btl });
                            outline.AddVertex(new Vector2() { X = abl - atl, Y = H - btl });
                            outline.AddVertex(new Vector2() { X = abl - atl, Y = H });
                            // If atl exceeds abl, the top flange's left edge goes to negative x.
                            // The later recentring uses the bounding box of the whole outline, so
                            // such offsets do not change the result's centring.
                            outline.AddVertex(new Vector2() { X = abl + tw + atr, Y = H });
                            outline.AddVertex(new Vector2() { X = abl + tw + atr, Y = H - btr });
                            outline.AddVertex(new Vector2() { X = abl + tw, Y = H - btr });
                            outline.AddVertex(new Vector2() { X = abl + tw, Y = bbr });
                            outline.AddVertex(new Vector2() { X = abl + tw + abr, Y = bbr });
                            outline.AddVertex(new Vector2() { X = abl + tw + abr, Y = 0.0d });
                            break;

                        case ParametricSectionType.SHSRolled:
                        // Draws an L with equal thickness t in both legs: the vertical leg H tall
                        // along x = 0, and the horizontal leg B long along y = 0. The inner corner
                        // at (t, t) gets r1 and the two leg tips get r2.
                        case ParametricSectionType.LProfile:

                            // get variables from json
                            foreach (Measurement paramMeasurementValue in parametricSection.Measurements)
                            {
                                switch (paramMeasurementValue.Name)
                                {
                                    // get height
                                    case "H":
                                        H = paramMeasurementValue.Value;
                                        break;
                                    // get width
                                    case "B":
                                        B = paramMeasurementValue.Value;
                                        break;
                                    // get thickness
                                    case "t":
                                        t = paramMeasurementValue.Value;
                                        break;
                                    // get root fillet
                                    case _R1_FILLET_RADIUS:
                                        r1 = paramMeasurementValue.Value;
                                        break;
                                    // get toe fillet
                                    case _R2_FILLET_RADIUS:
                                        r2 = paramMeasurementValue.Value;
                                        break;
                                }
                            }

                            // add vertices
                            outline.AddVertex(new Vector2() { X = 0.0d, Y = 0.0d });
                            // With H = 100, B = 75 and t = 8 the vertices are (0,0), (0,100),
                            // (8,100), (8,8), (75,8), (75,0).
                            outline.AddVertex(new Vector2() { X = 0.0d, Y = H });
                            outline.AddVertex(new Vector2() { X = t, Y = H });
                            outline.AddVertex(new Vector2() { X = t, Y = t });
                            outline.AddVertex(new Vector2() { X = B, Y = t });
                            outline.AddVertex(new Vector2() { X = B, Y = 0.0d });

                            // fillets
                            outline.SetFilletedVertex(index: 4, radius: r2, nPointsForFillet);
                            // Index 3 is the inner corner (t, t), and indices 2 and 4 are the
                            // inner edges of the leg tips. The outer corner at the origin stays
                            // sharp.
                            outline.SetFilletedVertex(index: 3, radius: r1, nPointsForFillet);
                            outline.SetFilletedVertex(index: 2, radius: r2, nPointsForFillet);
                            break;

                        // Draws an L whose legs differ in thickness: the vertical leg is tw thick
                        // and the horizontal leg tf thick. rw rounds the vertical leg's tip, r the
                        // inner corner, and rf the horizontal leg's tip.
                        case ParametricSectionType.AngleProfile:

                            // get variables from json
                            foreach (Measurement paramMeasurementValue in parametricSection.Measurements)
                            {
                                switch (paramMeasurementValue.Name)
                                {
                                    // get height
                                    case "H":
                                        H = paramMeasurementValue.Value;
                                        break;
                                    // get width
                                    case "B":
                                        B = paramMeasurementValue.Value;
                                        break;
                                    // get flange thickness
                                    case _TF_FLANGE_THICKNESS:
                                        tf = paramMeasurementValue.Value;
                                        break;
                                    // get web thickness
                                    case _TW_WEB_THICKNESS:
                                        tw = paramMeasurementValue.Value;
                                        break;
                                    // get fillet
                                    case "r":
                                        r = paramMeasurementValue.Value;
                                        break;
                                    // get fillet at flange end
                                    case _RF_RADIUS_AT_FLANGE_END:
                                        rf = paramMeasurementValue.Value;
                                        break;
                                    // get fillet at web end
                                    case _RW_RADIUS_AT_WEB_END:
                                        rw = paramMeasurementValue.Value;
                                        break;
                                }
                            }

                            // add vertices
                            outline.AddVertex(new Vector2() { X = 0.0d, Y = 0.0d });
                            // With H = 100, B = 75, tw = 8 and tf = 10 the inner corner is (8, 10)
                            // and the tips are at (8, 100) and (75, 10).
                            outline.AddVertex(new Vector2() { X = 0.0d, Y = H });
                            outline.AddVertex(new Vector2() { X = tw, Y = H });
                            outline.AddVertex(new Vector2() { X = tw, Y = tf });
                            outline.AddVertex(new Vector2() { X = B, Y = tf });
                            outline.AddVertex(new Vector2() { X = B, Y = 0.0d });

                            // fillets
                            outline.SetFilletedVertex(index: 4, radius: rf, nPointsForFillet);
                            // Index 4 is (B, tf), index 3 is the inner corner (tw, tf), and index
                            // 2 is (tw, H).
                            outline.SetFilletedVertex(index: 3, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 2, radius: rw, nPointsForFillet);
                            break;

                        // Draws a C with parallel flanges: flanges B wide and tf thick at top and
                        // bottom, a web tw thick along x = 0, and only the two inner web-to-flange
                        // corners rounded with r.
                        case ParametricSectionType.CProfileQuad:

                            // get variables 
                            foreach (Measurement paramMeasurementValue in parametricSection.Measurements)
                            {
                                switch (paramMeasurementValue.Name)
                                {
                                    case "H":
                                        H = paramMeasurementValue.Value;
                                        break;

                                    case "B":
                                        B = paramMeasurementValue.Value;
                                        break;

                                    case _TF_FLANGE_THICKNESS:
                                        tf = paramMeasurementValue.Value;
                                        break;

                                    case _TW_WEB_THICKNESS:
                                        tw = paramMeasurementValue.Value;
                                        break;

                                    case "r":
                                        r = paramMeasurementValue.Value;
                                        break;
                                }
                            }

                            // With B = 80, H = 200, tf = 11 and tw = 7, the inner corners are (7,
                            // -11) and (7, -189); these are indices 3 and 4.
                            outline.AddVertex(new Vector2() { X = 0.0d, Y = 0.0d });
                            outline.AddVertex(new Vector2() { X = B, Y = 0.0d });
                            outline.AddVertex(new Vector2() { X = B, Y = -tf });
                            outline.AddVertex(new Vector2() { X = tw, Y = -tf });
                            outline.AddVertex(new Vector2() { X = tw, Y = -H + tf });
                            outline.AddVertex(new Vector2() { X = B, Y = -H + tf });
                            outline.AddVertex(new Vector2() { X = B, Y = -H });
                            outline.AddVertex(new Vector2() { X = 0.0d, Y = -H });

                            // fillets
                            outline.SetFilletedVertex(index: 4, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 3, radius: r, nPointsForFillet);
                            break;

                        // Draws a C whose flange undersides slope at sf, measured the same way as
                        // in the mirror-tapered I. a1 is the thickness at the flange tip and a2
                        // the thickness where the flange meets the web.
                        case ParametricSectionType.ChannelTapered:

                            // get variables from json
                            foreach (Measurement paramMeasurementValue in parametricSection.Measurements)
                            {
                                switch (paramMeasurementValue.Name)
                                {
                                    // get height
                                    case "H":
                                        H = paramMeasurementValue.Value;
                                        break;
                                    // get bottom width
                                    case "B":
                                        B = paramMeasurementValue.Value;
                                        break;
                                    // get bottom flange thickness
                                    case _TF_FLANGE_THICKNESS:
                                        tf = paramMeasurementValue.Value;
                                        break;
                                    // get web thickness
                                    case _TW_WEB_THICKNESS:
                                        tw = paramMeasurementValue.Value;
                                        break;
                                    // get bottom fillet
                                    case _R1_FILLET_RADIUS:
                                        r1 = paramMeasurementValue.Value;
                                        break;
                                    // get top fillet
                                    case _R2_FILLET_RADIUS:
                                        r2 = paramMeasurementValue.Value;
                                        break;
                                    // get distance from flange end
                                    case _CTF_DISTANCE_FOR_TF_FROM_FLANGE_END:
                                        ctf = paramMeasurementValue.Value;
                                        break;
                                    // get flange slope angle
                                    case _SF_FLANGE_SLOPE_ANGLE:
                                        sf = paramMeasurementValue.Value;
                                        break;
                                }
                            }

                            // calc related variables
                            double ta = System.Math.Tan(sf);
                            // The thickness is tf at distance ctf from the tip, so the tip is
                            // thinner by the rise over ctf. With tf = 10, ctf = 40 and tan(sf) =
                            // 0.08, a1 = 6.8.
                            double a1 = tf - ta * ctf;
                            // Over the flange's inner length B - tw the thickness grows by
                            // tan(sf)·(B - tw). With B = 80 and tw = 8 that is 0.08 × 72 = 5.76,
                            // so a2 = 12.56.
                            double a2 = a1 + ta * (B - tw);

                            // add vertices
                            outline.AddVertex(new Vector2() { X = 0.0d, Y = 0.0d });
                            outline.AddVertex(new Vector2() { X = B, Y = 0.0d });
                            // Indices 2 and 5 are the flange tips' inner corners and take r2; 3
                            // and 4 are the web roots at (tw, -a2) and (tw, -H + a2) and take r1.
                            outline.AddVertex(new Vector2() { X = B, Y = -a1 });
                            outline.AddVertex(new Vector2() { X = tw, Y = -a2 });
                            outline.AddVertex(new Vector2() { X = tw, Y = -H + a2 });
                            outline.AddVertex(new Vector2() { X = B, Y = -H + a1 });
                            outline.AddVertex(new Vector2() { X = B, Y = -H });
                            outline.AddVertex(new Vector2() { X = 0.0d, Y = -H });

                            // fillets
                            outline.SetFilletedVertex(index: 5, radius: r2, nPointsForFillet);
                            outline.SetFilletedVertex(index: 4, radius: r1, nPointsForFillet);
                            outline.SetFilletedVertex(index: 3, radius: r1, nPointsForFillet);
                            outline.SetFilletedVertex(index: 2, radius: r2, nPointsForFillet);
                            break;

                        // Draws a lipped C of constant thickness t: web along x = 0, flanges B
                        // wide at top and bottom, and lips c long turned inward from the flange
                        // ends. Outer bends get or = r + t and inner bends get r.
                        case ParametricSectionType.CProfileWithLips:

                            // get variables from json
                            foreach (Measurement paramMeasurementValue in parametricSection.Measurements)
                            {
                                switch (paramMeasurementValue.Name)
                                {
                                    // get height
                                    case "H":
                                        H = paramMeasurementValue.Value;
                                        break;
                                    // get width
                                    case "B":
                                        B = paramMeasurementValue.Value;
                                        break;
                                    // get thickness
                                    case "t":
                                        t = paramMeasurementValue.Value;
                                        break;
                                    // get inner fillet
                                    case "r":
                                        r = paramMeasurementValue.Value;
                                        break;
                                    // get lip
                                    case "c":
                                        lip = paramMeasurementValue.Value;
                                        break;
                                }
                            }

                            // add vertices
                            outline.AddVertex(new Vector2() { X = 0.0d, Y = 0.0d });
                            // With B = 60, H = 150, t = 2 and c = 15 the vertices are (0,0),
                            // (60,0), (60,-15), (58,-15), (58,-2), (2,-2), (2,-148), (58,-148),
                            // (58,-135), (60,-135), (60,-150), (0,-150).
                            outline.AddVertex(new Vector2() { X = B, Y = 0.0d });
                            outline.AddVertex(new Vector2() { X = B, Y = -lip });
                            outline.AddVertex(new Vector2() { X = B - t, Y = -lip });
                            outline.AddVertex(new Vector2() { X = B - t, Y = -t });
                            outline.AddVertex(new Vector2() { X = t, Y = -t });
                            outline.AddVertex(new Vector2() { X = t, Y = -H + t });
                            outline.AddVertex(new Vector2() { X = B - t, Y = -H + t });
                            outline.AddVertex(new Vector2() { X = B - t, Y = -H + lip });
                            outline.AddVertex(new Vector2() { X = B, Y = -H + lip });
                            outline.AddVertex(new Vector2() { X = B, Y = -H });
                            outline.AddVertex(new Vector2() { X = 0.0d, Y = -H });

                            // outer fillet radius
                            or = System.Math.Max(r + t, 0d);

                            // fillets
                            outline.SetFilletedVertex(index: 11, radius: or, nPointsForFillet);
                            // With r = 3 and t = 2 the outer radius is 5, one wall thickness
                            // larger than the inner. Indices 0, 1, 10 and 11 are the four outer
                            // corners, and 4 to 7 the matching inner ones. Math.Max floors a
                            // negative r + t at zero.
                            outline.SetFilletedVertex(index: 10, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 7, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 6, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 5, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 4, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 1, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 0, radius: or, nPointsForFillet);
                            break;

                        // Builds a six-point centre line: top lip end, top flange end, web top at
                        // the origin, web bottom, bottom flange end, bottom lip end. Offset turns
                        // it into an outline of thickness t, and the measured dimensions are used
                        // as read.
                        case ParametricSectionType.CProfileWithSlopedLips:

                            // get variables from json
                            foreach (Measurement paramMeasurementValue in parametricSection.Measurements)
                            {
                                switch (paramMeasurementValue.Name)
                                {
                                    // get height
                                    case "H":
                                        H = paramMeasurementValue.Value;
                                        break;
                                    // get bottom width
                                    case _BB_BOTTOM_WIDTH:
                                        Bb = paramMeasurementValue.Value;
                                        break;
                                    // get top width
                                    case _BT_TOP_WIDTH:
                                        Bt = paramMeasurementValue.Value;
                                        break;
                                    // get thickness
                                    case "t":
                                        t = paramMeasurementValue.Value;
                                        break;
                                    // get inner fillet
                                    case "r":
                                        r = paramMeasurementValue.Value;
                                        break;
                                    // get bottom lip
                                    case _CB_BOTTOM_LIP:
                                        cb = paramMeasurementValue.Value;
                                        break;
                                    // get top lip
                                    case _CT_TOP_LIP:
                                        ct = paramMeasurementValue.Value;
                                        break;
                                    // get bottom flange slope angle
                                    case _SFB_BOTTOM_FLANGE_SLOPE_ANGLE:
                                        // All four angles feed Math.Sin and Math.Cos directly, so
                                        // they are in radians, and zero for every angle gives
                                        // square bends.
                                        sfb = paramMeasurementValue.Value;
                                        break;
                                    // get top flange slope angle
                                    case _SFT_TOP_FLANGE_SLOPE_ANGLE:
                                        sft = paramMeasurementValue.Value;
                                        break;
                                    // get bottom lip slope angle
                                    case _SCB_BOTTOM_LIP_SLOPE_ANGLE:
                                        scb = paramMeasurementValue.Value;
                                        break;
                                    // get top lip slope angle
                                    case _SCT_TOP_LIP_SLOPE_ANGLE:
                                        sct = paramMeasurementValue.Value;
                                        break;
                                }
                            }

                            // add centre line vertices
                            centreLine.AddVertex(new Vector2() { X = Bt * System.Math.Cos(sft) + ct * System.Math.Sin(sft + sct), Y = Bt * System.Math.Sin(sft) - ct * System.Math.Cos(sft + sct) });
                            // The top flange end is Bt·(cos sft, sin sft) from the origin, so
                            // positive sft tilts it upward; positive sfb tilts the bottom flange
                            // downward. Each lip runs at its flange angle plus its own lip angle,
                            // measured from the vertical. With all angles zero, Bt = Bb = 60, ct =
                            // cb = 15 and H = 150, the points are (60, -15), (60, 0), (0, 0), (0,
                            // -150), (60, -150), (60, -135).
                            centreLine.AddVertex(new Vector2() { X = Bt * System.Math.Cos(sft), Y = Bt * System.Math.Sin(sft) });
                            centreLine.AddVertex(new Vector2() { X = 0.0d, Y = 0.0d });
                            centreLine.AddVertex(new Vector2() { X = 0.0d, Y = -H });
                            centreLine.AddVertex(new Vector2() { X = Bb * System.Math.Cos(sfb), Y = -H - Bb * System.Math.Sin(sfb) });
                            centreLine.AddVertex(new Vector2() { X = Bb * System.Math.Cos(sfb) + cb * System.Math.Sin(sfb + scb), Y = -H - Bb * System.Math.Sin(sfb) + cb * System.Math.Cos(sfb + scb) });

                            // outline from centre line
                            outline = Offset(centreLine, t);
                            // or is the inner radius plus one wall thickness, floored at zero, so
                            // r = 3 and t = 2 give 5.
                            or = System.Math.Max(r + t, 0d);

                            // fillets
                            outline.SetFilletedVertex(index: 10, radius: or, nPointsForFillet);
                            // These indices count vertices of the polygon Offset returned, not of
                            // the centre line: 7 to 10 take or and 1 to 4 take r. Any change to
                            // Offset's vertex order changes which bends get which radius.
                            outline.SetFilletedVertex(index: 9, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 8, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 7, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 4, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 3, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 2, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 1, radius: r, nPointsForFillet);
                            break;

                        // Like the sloped-lip C, but each lip carries a second return running back
                        // toward the web, giving an eight-point centre line. Here each lip's
                        // direction comes from its flange angle alone, at right angles to the
                        // flange.
                        case ParametricSectionType.CProfileWithDoubleLips:

                            // get variables from json
                            foreach (Measurement paramMeasurementValue in parametricSection.Measurements)
                            {
                                switch (paramMeasurementValue.Name)
                                {
                                    // get height
                                    case "H":
                                        H = paramMeasurementValue.Value;
                                        break;
                                    // get bottom width
                                    case _BB_BOTTOM_WIDTH:
                                        Bb = paramMeasurementValue.Value;
                                        break;
                                    // get top width
                                    case _BT_TOP_WIDTH:
                                        Bt = paramMeasurementValue.Value;
                                        break;
                                    // get thickness
                                    case "t":
                                        t = paramMeasurementValue.Value;
                                        break;
                                    // get inner fillet
                                    case "r":
                                        r = paramMeasurementValue.Value;
                                        break;
                                    // get bottom lip
                                    case _CB_BOTTOM_LIP:
                                        cb = paramMeasurementValue.Value;
                                        break;
                                    // get top lip
                                    case _CT_TOP_LIP:
                                        ct = paramMeasurementValue.Value;
                                        break;
                                    // get bottom flange slope angle
                                    case _SFB_BOTTOM_FLANGE_SLOPE_ANGLE:
                                        sfb = paramMeasurementValue.Value;
                                        break;
                                    // get top flange slope angle
                                    case _SFT_TOP_FLANGE_SLOPE_ANGLE:
                                        sft = paramMeasurementValue.Value;
                                        break;
                                    // get bottom lip slope angle
                                    case _SCB_BOTTOM_LIP_SLOPE_ANGLE:
                                        scb = paramMeasurementValue.Value;
                                        break;
                                    // get top lip slope angle
                                    case _SCT_TOP_LIP_SLOPE_ANGLE:
                                        sct = paramMeasurementValue.Value;
                                        break;
                                    // get top double lip
                                    case _CCT_TOP_DOUBLE_LIP:
                                        cct = paramMeasurementValue.Value;
                                        break;
                                    // get bottom double lip
                                    case _CCB_BOTTOM_DOUBLE_LIP:
                                        ccb = paramMeasurementValue.Value;
                                        break;
                                }
                            }

                            // add centre line vertices
                            centreLine.AddVertex(new Vector2() { X = Bt * System.Math.Cos(sft) + ct * System.Math.Sin(sft) - cct * System.Math.Cos(sft), Y = Bt * System.Math.Sin(sft) - ct * System.Math.Cos(sft) - cct * System.Math.Sin(sft) });
                            // With all angles zero, Bt = 60, ct = 15 and cct = 10, the top end of
                            // the centre line runs (50, -15), (60, -15), (60, 0) before reaching
                            // the origin. The double lip points back toward the web, parallel to
                            // the flange.
                            centreLine.AddVertex(new Vector2() { X = Bt * System.Math.Cos(sft) + ct * System.Math.Sin(sft), Y = Bt * System.Math.Sin(sft) - ct * System.Math.Cos(sft) });
                            centreLine.AddVertex(new Vector2() { X = Bt * System.Math.Cos(sft), Y = Bt * System.Math.Sin(sft) });
                            centreLine.AddVertex(new Vector2() { X = 0.0d, Y = 0.0d });
                            centreLine.AddVertex(new Vector2() { X = 0.0d, Y = -H });
                            centreLine.AddVertex(new Vector2() { X = Bb * System.Math.Cos(sfb), Y = -H - Bb * System.Math.Sin(sfb) });
                            centreLine.AddVertex(new Vector2() { X = Bb * System.Math.Cos(sfb) + cb * System.Math.Sin(sfb), Y = -H - Bb * System.Math.Sin(sfb) + cb * System.Math.Cos(sfb) });
                            // The bottom end mirrors the top: with Bb = 60, cb = 15, ccb = 10 and
                            // H = 150, the last points are (60, -150), (60, -135), (50, -135).
                            centreLine.AddVertex(new Vector2() { X = Bb * System.Math.Cos(sfb) + cb * System.Math.Sin(sfb) - ccb * System.Math.Cos(sfb), Y = -H - Bb * System.Math.Sin(sfb) + cb * System.Math.Cos(sfb) + ccb * System.Math.Sin(sfb) });

                            // outline from centre line
                            outline = Offset(centreLine, t);
                            // or is r + t floored at zero, as in the other lipped profiles.
                            or = System.Math.Max(r + t, 0d);

                            // fillets
                            outline.SetFilletedVertex(index: 14, radius: or, nPointsForFillet);
                            // The indices refer to the polygon Offset returned for the eight-point
                            // centre line: 9 to 14 take or and 1 to 6 take r.
                            outline.SetFilletedVertex(index: 13, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 12, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 11, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 10, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 9, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 6, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 5, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 4, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 3, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 2, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 1, radius: r, nPointsForFillet);
                            break;

                        // Draws a plain C with constant thickness t and separate flange widths: Bt
                        // at the top along y = 0, Bb at the bottom, and the web along x = 0. The
                        // outer back corners get or = r + t and the inner web corners get r.
                        case ParametricSectionType.CProfile:

                            // get variables 
                            foreach (Measurement paramMeasurementValue in parametricSection.Measurements)
                            {
                                switch (paramMeasurementValue.Name)
                                {
                                    case "H":
                                        H = paramMeasurementValue.Value;
                                        break;

                                    case _BB_BOTTOM_WIDTH:
                                        Bb = paramMeasurementValue.Value;
                                        break;

                                    case _BT_TOP_WIDTH:
                                        Bt = paramMeasurementValue.Value;
                                        break;

                                    case "t":
                                        t = paramMeasurementValue.Value;
                                        break;

                                    case "r":
                                        r = paramMeasurementValue.Value;
                                        break;
                                }
                            }

                            // With Bt = 60, Bb = 50, t = 2 and H = 150 the vertices are (0,0),
                            // (60,0), (60,-2), (2,-2), (2,-148), (50,-148), (50,-150), (0,-150).
                            outline.AddVertex(new Vector2() { X = 0.0d, Y = 0.0d });
                            outline.AddVertex(new Vector2() { X = Bt, Y = 0.0d });
                            outline.AddVertex(new Vector2() { X = Bt, Y = -t });
                            outline.AddVertex(new Vector2() { X = t, Y = -t });
                            outline.AddVertex(new Vector2() { X = t, Y = -H + t });
                            outline.AddVertex(new Vector2() { X = Bb, Y = -H + t });
                            outline.AddVertex(new Vector2() { X = Bb, Y = -H });
                            outline.AddVertex(new Vector2() { X = 0.0d, Y = -H });

                            // outer fillet radius
                            or = System.Math.Max(r + t, 0d);

                            // fillets
                            outline.SetFilletedVertex(index: 7, radius: or, nPointsForFillet);
                            // Indices 0 and 7 are the outer back corners and take or; 3 and 4 are
                            // (t, -t) and (t, -H + t) and take r. The flange tips stay sharp.
                            outline.SetFilletedVertex(index: 4, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 3, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 0, radius: or, nPointsForFillet);
                            break;

                        // Draws a Z with sharp corners. The top flange spans x from 0 to at + tw,
                        // the web runs between x = at and at + tw, and the bottom flange extends
                        // ab past the web's right face. btBulge and bbBulge set the top and bottom
                        // flange thicknesses.
                        case ParametricSectionType.ZProfile:

                            // get variables from json
                            foreach (Measurement paramMeasurementValue in parametricSection.Measurements)
                            {
                                switch (paramMeasurementValue.Name)
                                {
                                    // get height
                                    case "H":
                                        H = paramMeasurementValue.Value;
                                        break;
                                    // get web thickness
                                    case _TW_WEB_THICKNESS:
                                        tw = paramMeasurementValue.Value;
                                        break;
                                    // get top flange width
                                    case _AT_TOP_FLANGE_BULGE_WIDTH:
                                        at = paramMeasurementValue.Value;
                                        break;
                                    // get top flange thickness
                                    case _BT_TOP_FLANGE_BULGE_HEIGHT:
                                        btBulge = paramMeasurementValue.Value;
                                        break;
                                    // get bottom flange width
                                    case _AB_BOTTOM_FLANGE_BULGE_WIDTH:
                                        ab = paramMeasurementValue.Value;
                                        break;
                                    // get bottom flange thickness
                                    case _BB_BOTTOM_FLANGE_BULGE_HEIGHT:
                                        bbBulge = paramMeasurementValue.Value;
                                        break;
                                }
                            }

                            // add vertices
                            outline.AddVertex(new Vector2() { X = 0.0d, Y = 0.0d });
                            // With at = 50, tw = 6, ab = 50, H = 200, btBulge = 10 and bbBulge =
                            // 12 the vertices are (0,0), (56,0), (56,-188), (106,-188),
                            // (106,-200), (50,-200), (50,-10), (0,-10).
                            outline.AddVertex(new Vector2() { X = at + tw, Y = 0.0d });
                            outline.AddVertex(new Vector2() { X = at + tw, Y = -H + bbBulge });
                            outline.AddVertex(new Vector2() { X = at + tw + ab, Y = -H + bbBulge });
                            outline.AddVertex(new Vector2() { X = at + tw + ab, Y = -H });
                            outline.AddVertex(new Vector2() { X = at, Y = -H });
                            outline.AddVertex(new Vector2() { X = at, Y = -btBulge });
                            outline.AddVertex(new Vector2() { X = 0.0d, Y = -btBulge });
                            break;

                        // Draws a Z of constant thickness t, with inner bends r and outer bends or
                        // = r + t. The top flange is Bt wide from the origin, the web's faces are
                        // at Bt - t and Bt, and the bottom flange reaches Bb beyond the web's left
                        // face.
                        case ParametricSectionType.ZProfileConstantThickness:

                            // get variables from json
                            foreach (Measurement paramMeasurementValue in parametricSection.Measurements)
                            {
                                switch (paramMeasurementValue.Name)
                                {
                                    // get height
                                    case "H":
                                        H = paramMeasurementValue.Value;
                                        break;
                                    // get bottom width
                                    case _BB_BOTTOM_WIDTH:
                                        Bb = paramMeasurementValue.Value;
                                        break;
                                    // get top width
                                    case _BT_TOP_WIDTH:
                                        Bt = paramMeasurementValue.Value;
                                        break;
                                    // get thickness
                                    case "t":
                                        t = paramMeasurementValue.Value;
                                        break;
                                    // get inner fillet
                                    case "r":
                                        r = paramMeasurementValue.Value;
                                        break;
                                }
                            }

                            // add vertices
                            outline.AddVertex(new Vector2() { X = 0.0d, Y = 0.0d });
                            // With Bt = 70, Bb = 60, t = 2 and H = 200 the vertices are (0,0),
                            // (70,0), (70,-198), (128,-198), (128,-200), (68,-200), (68,-2),
                            // (0,-2).
                            outline.AddVertex(new Vector2() { X = Bt, Y = 0.0d });
                            outline.AddVertex(new Vector2() { X = Bt, Y = -H + t });
                            outline.AddVertex(new Vector2() { X = Bt - t + Bb, Y = -H + t });
                            outline.AddVertex(new Vector2() { X = Bt - t + Bb, Y = -H });
                            outline.AddVertex(new Vector2() { X = Bt - t, Y = -H });
                            outline.AddVertex(new Vector2() { X = Bt - t, Y = -t });
                            outline.AddVertex(new Vector2() { X = 0.0d, Y = -t });

                            // outer fillet radius
                            or = System.Math.Max(r + t, 0d);

                            // fillets
                            outline.SetFilletedVertex(index: 6, radius: r, nPointsForFillet);
                            // Index 1 (Bt, 0) and index 5 (Bt - t, -H) are outer bends and take
                            // or; 2 and 6 are the inner bends (Bt, -H + t) and (Bt - t, -t) and
                            // take r.
                            outline.SetFilletedVertex(index: 5, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 2, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 1, radius: or, nPointsForFillet);
                            break;

                        // Draws a lipped Z with sloped flanges and lips from a six-point centre
                        // line widened to thickness t. The top flange runs to the right of the web
                        // and the bottom flange to the left.
                        case ParametricSectionType.ZProfileWithLips:

                            // get variables from json
                            foreach (Measurement paramMeasurementValue in parametricSection.Measurements)
                            {
                                switch (paramMeasurementValue.Name)
                                {
                                    // get height
                                    case "H":
                                        H = paramMeasurementValue.Value;
                                        break;
                                    // get bottom width
                                    case _BB_BOTTOM_WIDTH:
                                        Bb = paramMeasurementValue.Value;
                                        break;
                                    // get top width
                                    case _BT_TOP_WIDTH:
                                        Bt = paramMeasurementValue.Value;
                                        break;
                                    // get thickness
                                    case "t":
                                        t = paramMeasurementValue.Value;
                                        break;
                                    // get inner fillet
                                    case "r":
                                        r = paramMeasurementValue.Value;
                                        break;
                                    // get bottom lip
                                    case _CB_BOTTOM_LIP:
                                        cb = paramMeasurementValue.Value;
                                        break;
                                    // get top lip
                                    case _CT_TOP_LIP:
                                        ct = paramMeasurementValue.Value;
                                        break;
                                    // get bottom flange slope angle
                                    case _SFB_BOTTOM_FLANGE_SLOPE_ANGLE:
                                        sfb = paramMeasurementValue.Value;
                                        break;
                                    // get top flange slope angle
                                    case _SFT_TOP_FLANGE_SLOPE_ANGLE:
                                        sft = paramMeasurementValue.Value;
                                        break;
                                    // get bottom lip slope angle
                                    case _SCB_BOTTOM_LIP_SLOPE_ANGLE:
                                        scb = paramMeasurementValue.Value;
                                        break;
                                    // get top lip slope angle
                                    case _SCT_TOP_LIP_SLOPE_ANGLE:
                                        sct = paramMeasurementValue.Value;
                                        break;
                                }
                            }

                            // centre line dimensions
                            ct = System.Math.Max(ct - t, 0d);
                            // Every measured size is reduced by t and floored at zero to give
                            // centre-line lengths before any projection; with t = 2, a measured H
                            // of 200 becomes 198.
                            cb = System.Math.Max(cb - t, 0d);
                            Bt = System.Math.Max(Bt - t, 0d);
                            Bb = System.Math.Max(Bb - t, 0d);
                            H = System.Math.Max(H - t, 0d);

                            // projections
                            double topX = Bt * System.Math.Cos(sft);
                            // Each flange length is split into x and y parts by its angle. These
                            // projection variables are declared here and reused by the two sigma
                            // cases later in the switch.
                            double topY = Bt * System.Math.Sin(sft);
                            double bottomX = Bb * System.Math.Cos(sfb);
                            double bottomY = Bb * System.Math.Sin(sfb);
                            double topLipX = ct * System.Math.Sin(sft + sct);
                            // Lips run at the flange angle plus the lip angle, measured from the
                            // vertical. A total angle of zero gives a top lip straight down
                            // (topLipX = 0, topLipY = ct) and a bottom lip straight up.
                            double topLipY = ct * System.Math.Cos(sft + sct);
                            double bottomLipX = cb * System.Math.Sin(sfb + scb);
                            double bottomLipY = cb * System.Math.Cos(sfb + scb);

                            // add centre line vertices
                            centreLine.AddVertex(new Vector2() { X = topX + topLipX, Y = topY - topLipY });
                            centreLine.AddVertex(new Vector2() { X = topX, Y = topY });
                            centreLine.AddVertex(new Vector2() { X = 0.0d, Y = 0.0d });
                            centreLine.AddVertex(new Vector2() { X = 0.0d, Y = -H });
                            // The bottom flange is mirrored to negative x. With zero angles, H =
                            // 198, Bb = 58 and cb = 18 after reduction, it ends at (-58, -198) and
                            // its lip at (-58, -180).
                            centreLine.AddVertex(new Vector2() { X = -bottomX, Y = -H - bottomY });
                            centreLine.AddVertex(new Vector2() { X = -bottomX - bottomLipX, Y = -H - bottomY + bottomLipY });

                            // outline from centre line
                            outline = Widen(centreLine, t);
                            // Widen builds the outline, and the fillet indices below run up to 11,
                            // twice the six centre-line points less one. or is r + t floored at
                            // zero, as elsewhere.
                            or = System.Math.Max(r + t, 0d);

                            // fillets
                            outline.SetFilletedVertex(index: 11, radius: or, nPointsForFillet);
                            // Along Widen's vertex order, 4, 5, 10 and 11 take or, while 0, 1, 6
                            // and 7 take r.
                            outline.SetFilletedVertex(index: 10, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 7, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 6, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 5, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 4, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 1, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 0, radius: r, nPointsForFillet);
                            break;

                        // Draws an S of constant thickness t from an eight-point centre line with
                        // a lip at each end, a top return Ht deep, a diagonal, and a bottom return
                        // Hb tall, widened to t. The corner radii are r and or = r + t, plus rw
                        // and orw = rw + t for a third group of corners.
                        case ParametricSectionType.SProfileWithLips:

                            // get variables from json
                            foreach (Measurement paramMeasurementValue in parametricSection.Measurements)
                            {
                                switch (paramMeasurementValue.Name)
                                {
                                    // get height
                                    case "H":
                                        H = paramMeasurementValue.Value;
                                        break;
                                    // get bottom height
                                    case _HB_BOTTOM_HEIGHT:
                                        Hb = paramMeasurementValue.Value;
                                        break;
                                    // get top height
                                    case _HT_TOP_HEIGHT:
                                        Ht = paramMeasurementValue.Value;
                                        break;
                                    // get width
                                    case "B":
                                        B = paramMeasurementValue.Value;
                                        break;
                                    // get thickness
                                    case "t":
                                        t = paramMeasurementValue.Value;
                                        break;
                                    // get inner fillet
                                    case "r":
                                        r = paramMeasurementValue.Value;
                                        break;
                                    // get fillet at web end
                                    case _RW_RADIUS_AT_WEB_END:
                                        rw = paramMeasurementValue.Value;
                                        break;
                                    // get lip
                                    case "c":
                                        lip = paramMeasurementValue.Value;
                                        break;
                                }
                            }

                            // centre line dimensions
                            B -= t;
                            // These subtractions turn measured sizes into centre-line lengths with
                            // plain -=, not floored at zero, so a t larger than one of these sizes
                            // leaves that length negative.
                            H -= t;
                            Hb -= t;
                            Ht -= t;
                            lip -= t;

                            // add centre line vertices
                            centreLine.AddVertex(new Vector2() { X = B, Y = H - lip });
                            // With B = 60, H = 200, Ht = 50, Hb = 50, lip = 15 and t = 2 before
                            // reduction, the centre line is (58, 185), (58, 198), (0, 198), (0,
                            // 150), (58, 48), (58, 0), (0, 0), (0, 13).
                            centreLine.AddVertex(new Vector2() { X = B, Y = H });
                            centreLine.AddVertex(new Vector2() { X = 0.0d, Y = H });
                            centreLine.AddVertex(new Vector2() { X = 0.0d, Y = H - Ht });
                            centreLine.AddVertex(new Vector2() { X = B, Y = Hb });
                            centreLine.AddVertex(new Vector2() { X = B, Y = 0.0d });
                            centreLine.AddVertex(new Vector2() { X = 0.0d, Y = 0.0d });
                            centreLine.AddVertex(new Vector2() { X = 0.0d, Y = lip });

                            // outline from centre line
                            outline = Widen(centreLine, t);
                            or = System.Math.Max(r + t, 0d);
                            // orw is rw plus one wall thickness, floored at zero. It is declared
                            // here and reused by both sigma recipes.
                            double orw = System.Math.Max(rw + t, 0d);

                            // fillets
                            outline.SetFilletedVertex(index: 15, radius: or, nPointsForFillet);
                            // The indices run from 0 to 15 in Widen's order for the eight-point
                            // centre line: or at 6, 7, 14 and 15, r at 2, 3, 10 and 11, rw at 1
                            // and 9, and orw at 0 and 8.
                            outline.SetFilletedVertex(index: 14, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 11, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 10, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 9, radius: rw, nPointsForFillet);
                            outline.SetFilletedVertex(index: 8, radius: orw, nPointsForFillet);
                            outline.SetFilletedVertex(index: 7, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 6, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 3, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 2, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 1, radius: rw, nPointsForFillet);
                            outline.SetFilletedVertex(index: 0, radius: orw, nPointsForFillet);
                            break;

                        // Draws a sigma: a lipped C whose web steps by wd toward the flanges
                        // between a top part Ht tall and a bottom part Hb tall. It is built from a
                        // ten-point centre line widened to thickness t.
                        case ParametricSectionType.SigmaProfileWithLips:

                            // get variables from json
                            foreach (Measurement paramMeasurementValue in parametricSection.Measurements)
                            {
                                switch (paramMeasurementValue.Name)
                                {
                                    // get height
                                    case "H":
                                        H = paramMeasurementValue.Value;
                                        break;
                                    // get bottom height
                                    case _HB_BOTTOM_HEIGHT:
                                        Hb = paramMeasurementValue.Value;
                                        break;
                                    // get top height
                                    case _HT_TOP_HEIGHT:
                                        Ht = paramMeasurementValue.Value;
                                        break;
                                    // get bottom width
                                    case _BB_BOTTOM_WIDTH:
                                        Bb = paramMeasurementValue.Value;
                                        break;
                                    // get top width
                                    case _BT_TOP_WIDTH:
                                        Bt = paramMeasurementValue.Value;
                                        break;
                                    // get web indent
                                    case _WD_WEB_INDENT:
                                        // wd is the x position of the indented stretch of web, and
                                        // it is also the numerator of indentRise.
                                        wd = paramMeasurementValue.Value;
                                        break;
                                    // get thickness
                                    case "t":
                                        t = paramMeasurementValue.Value;
                                        // t is subtracted from every length below, which happens
                                        // only after the loop has finished, so the order in which
                                        // measurements arrive does not matter.
                                        break;
                                    // get inner fillet
                                    case "r":
                                        r = paramMeasurementValue.Value;
                                        break;
                                    // get fillet at web end
                                    case _RW_RADIUS_AT_WEB_END:
                                        rw = paramMeasurementValue.Value;
                                        break;
                                    // get bottom lip
                                    case _CB_BOTTOM_LIP:
                                        cb = paramMeasurementValue.Value;
                                        break;
                                    // get top lip
                                    case _CT_TOP_LIP:
                                        ct = paramMeasurementValue.Value;
                                        break;
                                    // get bottom flange slope angle
                                    case _SFB_BOTTOM_FLANGE_SLOPE_ANGLE:
                                        sfb = paramMeasurementValue.Value;
                                        break;
                                    // get web slope angle
                                    case _SFW_WEB_SLOPE_ANGLE:
                                        sfw = paramMeasurementValue.Value;
                                        break;
                                    // get top flange slope angle
                                    case _SFT_TOP_FLANGE_SLOPE_ANGLE:
                                        sft = paramMeasurementValue.Value;
                                        break;
                                    // get bottom lip slope angle
                                    case _SCB_BOTTOM_LIP_SLOPE_ANGLE:
                                        scb = paramMeasurementValue.Value;
                                        break;
                                    // get top lip slope angle
                                    case _SCT_TOP_LIP_SLOPE_ANGLE:
                                        sct = paramMeasurementValue.Value;
                                        break;
                                }
                            }

                            // centre line dimensions
                            Bb = System.Math.Max(Bb - t, 0d);
                            // All lengths are cut by t and floored at zero to get centre-line
                            // values, as in the lipped Z.
                            Bt = System.Math.Max(Bt - t, 0d);
                            H = System.Math.Max(H - t, 0d);
                            Hb = System.Math.Max(Hb - t, 0d);
                            Ht = System.Math.Max(Ht - t, 0d);
                            ct = System.Math.Max(ct - t, 0d);
                            cb = System.Math.Max(cb - t, 0d);

                            // projections
                            double indentRise = sfw == 0d ? 0d : wd / System.Math.Tan(sfw);
                            // indentRise (computed just above) is the vertical run of each sloped
                            // indent leg: wd / tan(sfw), or zero when sfw is exactly zero, which
                            // keeps tan(0) out of the divisor. With wd = 10 and sfw = π/4 it is
                            // about 10.
                            topX = Bt * System.Math.Cos(sft);
                            topY = Bt * System.Math.Sin(sft);
                            topLipX = ct * System.Math.Sin(sft + sct);
                            topLipY = ct * System.Math.Cos(sft + sct);
                            bottomX = Bb * System.Math.Cos(sfb);
                            bottomY = Bb * System.Math.Sin(sfb);
                            bottomLipX = cb * System.Math.Sin(sfb + scb);
                            bottomLipY = cb * System.Math.Cos(sfb + scb);

                            // add centre line vertices
                            centreLine.AddVertex(new Vector2() { X = topX + topLipX, Y = topY - topLipY });
                            centreLine.AddVertex(new Vector2() { X = topX, Y = topY });
                            centreLine.AddVertex(new Vector2() { X = 0.0d, Y = 0.0d });
                            // From the origin the web goes down Ht, out to x = wd while dropping
                            // indentRise, straight down to Hb + indentRise above the bottom, back
                            // to x = 0, and down to -H. With H = 298, Ht = Hb = 98 and a rise of
                            // 10, the web points are (0, 0), (0, -98), (10, -108), (10, -190), (0,
                            // -200), (0, -298).
                            centreLine.AddVertex(new Vector2() { X = 0.0d, Y = -Ht });
                            centreLine.AddVertex(new Vector2() { X = wd, Y = -Ht - indentRise });
                            centreLine.AddVertex(new Vector2() { X = wd, Y = -H + Hb + indentRise });
                            centreLine.AddVertex(new Vector2() { X = 0.0d, Y = -H + Hb });
                            centreLine.AddVertex(new Vector2() { X = 0.0d, Y = -H });
                            centreLine.AddVertex(new Vector2() { X = bottomX, Y = -H - bottomY });
                            centreLine.AddVertex(new Vector2() { X = bottomX + bottomLipX, Y = -H - bottomY + bottomLipY });

                            // outline from centre line
                            outline = Widen(centreLine, t);
                            or = System.Math.Max(r + t, 0d);
                            orw = System.Math.Max(rw, 0d);

                            // fillets
                            outline.SetFilletedVertex(index: 19, radius: or, nPointsForFillet);
                            // The indices 0 to 19 follow Widen's order for the ten-point centre
                            // line. Indices 0, 1, 10 and 11 stay sharp; the others take or, r, rw
                            // or orw in mirrored pairs.
                            outline.SetFilletedVertex(index: 18, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 17, radius: orw, nPointsForFillet);
                            outline.SetFilletedVertex(index: 16, radius: rw, nPointsForFillet);
                            outline.SetFilletedVertex(index: 15, radius: rw, nPointsForFillet);
                            outline.SetFilletedVertex(index: 14, radius: orw, nPointsForFillet);
                            outline.SetFilletedVertex(index: 13, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 12, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 9, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 8, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 7, radius: rw, nPointsForFillet);
                            outline.SetFilletedVertex(index: 6, radius: orw, nPointsForFillet);
                            outline.SetFilletedVertex(index: 5, radius: orw, nPointsForFillet);
                            outline.SetFilletedVertex(index: 4, radius: rw, nPointsForFillet);
                            outline.SetFilletedVertex(index: 3, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 2, radius: r, nPointsForFillet);
                            break;

                        // Draws the sigma with a second, inward return on each lip, giving a
                        // twelve-point centre line. The double lips cct and ccb are cut by t like
                        // the other lengths.
                        case ParametricSectionType.SigmaProfileWithDoubleLips:

                            // get variables from json
                            foreach (Measurement paramMeasurementValue in parametricSection.Measurements)
                            {
                                switch (paramMeasurementValue.Name)
                                {
                                    // get height
                                    case "H":
                                        H = paramMeasurementValue.Value;
                                        break;
                                    // get bottom height
                                    case _HB_BOTTOM_HEIGHT:
                                        Hb = paramMeasurementValue.Value;
                                        break;
                                    // get top height
                                    case _HT_TOP_HEIGHT:
                                        Ht = paramMeasurementValue.Value;
                                        break;
                                    // get bottom width
                                    case _BB_BOTTOM_WIDTH:
                                        Bb = paramMeasurementValue.Value;
                                        break;
                                    // get top width
                                    case _BT_TOP_WIDTH:
                                        Bt = paramMeasurementValue.Value;
                                        break;
                                    // get web indent
                                    case _WD_WEB_INDENT:
                                        wd = paramMeasurementValue.Value;
                                        break;
                                    // get thickness
                                    case "t":
                                        t = paramMeasurementValue.Value;
                                        break;
                                    // get inner fillet
                                    case "r":
                                        r = paramMeasurementValue.Value;
                                        break;
                                    // get fillet at web end
                                    case _RW_RADIUS_AT_WEB_END:
                                        rw = paramMeasurementValue.Value;
                                        break;
                                    // get bottom lip
                                    case _CB_BOTTOM_LIP:
                                        cb = paramMeasurementValue.Value;
                                        break;
                                    // get top lip
                                    case _CT_TOP_LIP:
                                        ct = paramMeasurementValue.Value;
                                        break;
                                    // get bottom flange slope angle
                                    case _SFB_BOTTOM_FLANGE_SLOPE_ANGLE:
                                        sfb = paramMeasurementValue.Value;
                                        break;
                                    // get web slope angle
                                    case _SFW_WEB_SLOPE_ANGLE:
                                        sfw = paramMeasurementValue.Value;
                                        break;
                                    // get top flange slope angle
                                    case _SFT_TOP_FLANGE_SLOPE_ANGLE:
                                        sft = paramMeasurementValue.Value;
                                        break;
                                    // get bottom double lip
                                    case _CCB_BOTTOM_DOUBLE_LIP:
                                        ccb = paramMeasurementValue.Value;
                                        break;
                                    // get top double lip
                                    case _CCT_TOP_DOUBLE_LIP:
                                        cct = paramMeasurementValue.Value;
                                        break;
                                }
                            }

                            // centre line dimensions
                            Bb = System.Math.Max(Bb - t, 0d);
                            Bt = System.Math.Max(Bt - t, 0d);
                            H = System.Math.Max(H - t, 0d);
                            Hb = System.Math.Max(Hb - t, 0d);
                            Ht = System.Math.Max(Ht - t, 0d);
                            ct = System.Math.Max(ct - t, 0d);
                            cb = System.Math.Max(cb - t, 0d);
                            cct = System.Math.Max(cct - t, 0d);
                            ccb = System.Math.Max(ccb - t, 0d);

                            // projections
                            indentRise = sfw == 0d ? 0d : wd / System.Math.Tan(sfw);
                            // Sines and cosines are computed once per flange. Here each lip is
                            // placed at right angles to its flange using the flange angle alone,
                            // and each double lip runs parallel to its flange, pointing back.
                            double cosTop = System.Math.Cos(sft);
                            double sinTop = System.Math.Sin(sft);
                            double cosBottom = System.Math.Cos(sfb);
                            double sinBottom = System.Math.Sin(sfb);
                            topX = Bt * cosTop;
                            topY = Bt * sinTop;
                            topLipX = ct * sinTop;
                            topLipY = ct * cosTop;
                            double topDoubleLipX = cct * cosTop;
                            double topDoubleLipY = cct * sinTop;
                            bottomX = Bb * cosBottom;
                            bottomY = Bb * sinBottom;
                            bottomLipX = cb * sinBottom;
                            bottomLipY = cb * cosBottom;
                            double bottomDoubleLipX = ccb * cosBottom;
                            double bottomDoubleLipY = ccb * sinBottom;

                            // add centre line vertices
                            centreLine.AddVertex(new Vector2() { X = topX + topLipX - topDoubleLipX, Y = topY - topLipY - topDoubleLipY });
                            // With zero angles, Bt = 58, ct = 18 and cct = 8 after reduction, the
                            // top end runs (50, -18), (58, -18), (58, 0) before reaching the
                            // origin.
                            centreLine.AddVertex(new Vector2() { X = topX + topLipX, Y = topY - topLipY });
                            centreLine.AddVertex(new Vector2() { X = topX, Y = topY });
                            centreLine.AddVertex(new Vector2() { X = 0.0d, Y = 0.0d });
                            centreLine.AddVertex(new Vector2() { X = 0.0d, Y = -Ht });
                            centreLine.AddVertex(new Vector2() { X = wd, Y = -Ht - indentRise });
                            centreLine.AddVertex(new Vector2() { X = wd, Y = -H + Hb + indentRise });
                            centreLine.AddVertex(new Vector2() { X = 0.0d, Y = -H + Hb });
                            centreLine.AddVertex(new Vector2() { X = 0.0d, Y = -H });
                            centreLine.AddVertex(new Vector2() { X = bottomX, Y = -H - bottomY });
                            centreLine.AddVertex(new Vector2() { X = bottomX + bottomLipX, Y = -H - bottomY + bottomLipY });
                            // The bottom end mirrors the top: with Bb = 58, cb = 18, ccb = 8 and H
                            // = 298, the last points are (58, -298), (58, -280), (50, -280).
                            centreLine.AddVertex(new Vector2() { X = bottomX + bottomLipX - bottomDoubleLipX, Y = -H - bottomY + bottomLipY + bottomDoubleLipY });

                            // outline from centre line
                            outline = Widen(centreLine, t);
                            or = System.Math.Max(r + t, 0d);
                            // or and orw are the inner radii plus one wall thickness, each floored
                            // at zero.
                            orw = System.Math.Max(rw + t, 0d);

                            // fillets
                            outline.SetFilletedVertex(index: 23, radius: or, nPointsForFillet);
                            // The indices 0 to 23 follow Widen's order for the twelve-point centre
                            // line; 1, 2, 13 and 14 stay sharp.
                            outline.SetFilletedVertex(index: 22, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 21, radius: orw, nPointsForFillet);
                            outline.SetFilletedVertex(index: 20, radius: rw, nPointsForFillet);
                            outline.SetFilletedVertex(index: 19, radius: rw, nPointsForFillet);
                            outline.SetFilletedVertex(index: 18, radius: orw, nPointsForFillet);
                            outline.SetFilletedVertex(index: 17, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 16, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 15, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 12, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 11, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 10, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 9, radius: rw, nPointsForFillet);
                            outline.SetFilletedVertex(index: 8, radius: orw, nPointsForFillet);
                            outline.SetFilletedVertex(index: 7, radius: orw, nPointsForFillet);
                            outline.SetFilletedVertex(index: 6, radius: rw, nPointsForFillet);
                            outline.SetFilletedVertex(index: 5, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 4, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 3, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 0, radius: or, nPointsForFillet);
                            break;

                        // Draws an omega of constant thickness t: base flanges a wide at y = 0 on
                        // both sides and a raised centre Bt wide at height H, overall Bb wide. It
                        // comes from a six-point centre line widened to t.
                        case ParametricSectionType.OmegaProfile:

                            // get variables from json
                            foreach (Measurement paramMeasurementValue in parametricSection.Measurements)
                            {
                                switch (paramMeasurementValue.Name)
                                {
                                    // get height
                                    case "H":
                                        H = paramMeasurementValue.Value;
                                        break;
                                    // get bottom width
                                    case _BB_BOTTOM_WIDTH:
                                        Bb = paramMeasurementValue.Value;
                                        break;
                                    // get top width
                                    case _BT_TOP_WIDTH:
                                        Bt = paramMeasurementValue.Value;
                                        break;
                                    // get bottom flange width
                                    case "a":
                                        // a is the length of each base flange, measured inward
                                        // from the outer ends of the centre line.
                                        a = paramMeasurementValue.Value;
                                        break;
                                    // get inner fillet
                                    case "r":
                                        r = paramMeasurementValue.Value;
                                        break;
                                    // get thickness
                                    case "t":
                                        t = paramMeasurementValue.Value;
                                        break;
                                }
                            }

                            // centre line dimensions
                            Bb = System.Math.Max(Bb - t, 0d);
                            // Sizes become centre-line lengths by subtracting t with a floor at
                            // zero; with t = 2, a measured Bb of 202 becomes 200.
                            Bt = System.Math.Max(Bt - t, 0d);
                            H = System.Math.Max(H - t, 0d);
                            a = System.Math.Max(a - t, 0d);

                            // add centre line vertices
                            centreLine.AddVertex(new Vector2() { X = 0.0d, Y = 0.0d });
                            centreLine.AddVertex(new Vector2() { X = a, Y = 0.0d });
                            // The raised part is centred, with its left end at (Bb - Bt) / 2. With
                            // Bb = 200, Bt = 100, a = 30 and H = 50 after reduction, the centre
                            // line is (0, 0), (30, 0), (50, 50), (150, 50), (170, 0), (200, 0).
                            centreLine.AddVertex(new Vector2() { X = (Bb - Bt) / 2.0d, Y = H });
                            centreLine.AddVertex(new Vector2() { X = (Bb - Bt) / 2.0d + Bt, Y = H });
                            centreLine.AddVertex(new Vector2() { X = Bb - a, Y = 0.0d });
                            centreLine.AddVertex(new Vector2() { X = Bb, Y = 0.0d });

                            // outline from centre line
                            outline = Widen(centreLine, t);
                            // or is r + t floored at zero. The fillet indices below follow Widen's
                            // order for the six-point centre line, and 3, 4, 9 and 10 stay sharp.
                            or = System.Math.Max(0d, r + t);

                            // fillets
                            outline.SetFilletedVertex(index: 11, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 8, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 7, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 6, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 5, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 2, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 1, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 0, radius: r, nPointsForFillet);
                            break;

                        // Draws the omega with a lip turned up at each end, so the centre line
                        // gains a first and a last point at height lip above the base flanges.
                        case ParametricSectionType.OmegaProfileWithLips:

                            // get variables from json
                            foreach (Measurement paramMeasurementValue in parametricSection.Measurements)
                            {
                                switch (paramMeasurementValue.Name)
                                {
                                    // get height
                                    case "H":
                                        H = paramMeasurementValue.Value;
                                        break;
                                    // get bottom width
                                    case _BB_BOTTOM_WIDTH:
                                        Bb = paramMeasurementValue.Value;
                                        break;
                                    // get top width
                                    case _BT_TOP_WIDTH:
                                        Bt = paramMeasurementValue.Value;
                                        break;
                                    // get bottom flange width
                                    case "a":
                                        a = paramMeasurementValue.Value;
                                        break;
                                    // get lip
                                    case "c":
                                        lip = paramMeasurementValue.Value;
                                        break;
                                    // get inner fillet
                                    case "r":
                                        r = paramMeasurementValue.Value;
                                        break;
                                    // get thickness
                                    case "t":
                                        t = paramMeasurementValue.Value;
                                        break;
                                }
                            }

                            // centre line dimensions
                            Bb = System.Math.Max(Bb - t, 0d);
                            Bt = System.Math.Max(Bt - t, 0d);
                            H = System.Math.Max(H - t, 0d);
                            a = System.Math.Max(a - t, 0d);
                            lip = System.Math.Max(lip - t, 0d);

                            // add centre line vertices
                            centreLine.AddVertex(new Vector2() { X = 0.0d, Y = lip });
                            // With lip = 13 after reduction and the omega example's other sizes,
                            // the centre line is (0, 13), (0, 0), (30, 0), (50, 50), (150, 50),
                            // (170, 0), (200, 0), (200, 13).
                            centreLine.AddVertex(new Vector2() { X = 0.0d, Y = 0.0d });
                            centreLine.AddVertex(new Vector2() { X = a, Y = 0.0d });
                            centreLine.AddVertex(new Vector2() { X = (Bb - Bt) / 2.0d, Y = H });
                            centreLine.AddVertex(new Vector2() { X = (Bb - Bt) / 2.0d + Bt, Y = H });
                            centreLine.AddVertex(new Vector2() { X = Bb - a, Y = 0.0d });
                            centreLine.AddVertex(new Vector2() { X = Bb, Y = 0.0d });
                            centreLine.AddVertex(new Vector2() { X = Bb, Y = lip });

                            // outline from centre line
                            outline = Widen(centreLine, t);
                            // The indices 0 to 15 follow Widen's order for this eight-point line;
                            // 4, 5, 12 and 13 stay sharp.
                            or = System.Math.Max(0d, r + t);

                            // fillets
                            outline.SetFilletedVertex(index: 15, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 14, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 11, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 10, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 9, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 8, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 7, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 6, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 3, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 2, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 1, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 0, radius: r, nPointsForFillet);
                            break;

                        // Draws a hat with Offset from the sizes as read. The centre line starts
                        // at the lip top (a, lip), drops to (a, 0), runs to the origin, climbs to
                        // a raised centre Bt wide at height H, and mirrors back to (Bb - a, lip).
                        case ParametricSectionType.HatProfileWithLips:

                            // get variables from json
                            foreach (Measurement paramMeasurementValue in parametricSection.Measurements)
                            {
                                switch (paramMeasurementValue.Name)
                                {
                                    // get height
                                    case "H":
                                        H = paramMeasurementValue.Value;
                                        break;
                                    // get bottom width
                                    case _BB_BOTTOM_WIDTH:
                                        Bb = paramMeasurementValue.Value;
                                        break;
                                    // get top width
                                    case _BT_TOP_WIDTH:
                                        Bt = paramMeasurementValue.Value;
                                        break;
                                    // get bottom flange width
                                    case "a":
                                        a = paramMeasurementValue.Value;
                                        break;
                                    // get lip
                                    case "c":
                                        // lip is the height of the two lips standing at x = a and
                                        // x = Bb - a.
                                        lip = paramMeasurementValue.Value;
                                        break;
                                    // get inner fillet
                                    case "r":
                                        r = paramMeasurementValue.Value;
                                        break;
                                    // get thickness
                                    case "t":
                                        t = paramMeasurementValue.Value;
                                        break;
                                }
                            }

                            // add centre line vertices
                            centreLine.AddVertex(new Vector2() { X = a, Y = lip });
                            // With a = 20, lip = 15, Bb = 200, Bt = 100 and H = 50, the centre
                            // line is (20, 15), (20, 0), (0, 0), (50, 50), (150, 50), (200, 0),
                            // (180, 0), (180, 15).
                            centreLine.AddVertex(new Vector2() { X = a, Y = 0.0d });
                            centreLine.AddVertex(new Vector2() { X = 0.0d, Y = 0.0d });
                            centreLine.AddVertex(new Vector2() { X = (Bb - Bt) / 2.0d, Y = H });
                            centreLine.AddVertex(new Vector2() { X = (Bb - Bt) / 2.0d + Bt, Y = H });
                            centreLine.AddVertex(new Vector2() { X = Bb, Y = 0.0d });
                            centreLine.AddVertex(new Vector2() { X = Bb - a, Y = 0.0d });
                            centreLine.AddVertex(new Vector2() { X = Bb - a, Y = lip });

                            // outline from centre line
                            outline = Offset(centreLine, t);
                            // The indices refer to Offset's polygon for the eight-point centre
                            // line: 9 to 14 take or and 1 to 6 take r.
                            or = System.Math.Max(0d, r + t);

                            // fillets
                            outline.SetFilletedVertex(index: 14, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 13, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 12, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 11, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 10, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 9, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 6, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 5, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 4, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 3, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 2, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 1, radius: r, nPointsForFillet);
                            break;

                        // Draws a U with two-stage lips on both walls using Offset and the
                        // measured sizes: a base B wide at y = 0 and walls H tall. Each wall top
                        // carries a first lip c1 at angle s1 followed by a second lip c2 at angle
                        // s2.
                        case ParametricSectionType.UProfileWithDoubleLips:

                            // get variables from json
                            foreach (Measurement paramMeasurementValue in parametricSection.Measurements)
                            {
                                switch (paramMeasurementValue.Name)
                                {
                                    // get height
                                    case "H":
                                        H = paramMeasurementValue.Value;
                                        break;
                                    // get width
                                    case "B":
                                        B = paramMeasurementValue.Value;
                                        break;
                                    // get first lip
                                    case _C_FIRST_LIP:
                                        c1 = paramMeasurementValue.Value;
                                        break;
                                    // get second lip
                                    case _C_SECOND_LIP:
                                        c2 = paramMeasurementValue.Value;
                                        break;
                                    // get first lip angle
                                    case _S_FIRST_LIP_ANGLE:
                                        // s1 and s2 are used in radians by Math.Sin and Math.Cos.
                                        s1 = paramMeasurementValue.Value;
                                        break;
                                    // get second lip angle
                                    case _S_SECOND_LIP_ANGLE:
                                        s2 = paramMeasurementValue.Value;
                                        break;
                                    // get inner fillet
                                    case "r":
                                        r = paramMeasurementValue.Value;
                                        break;
                                    // get thickness
                                    case "t":
                                        t = paramMeasurementValue.Value;
                                        break;
                                }
                            }

                            // lip projections
                            double firstLipX = c1 * System.Math.Cos(s1 - _PI / 2d);
                            // cos(s1 - π/2) equals sin(s1) and sin(s1 - π/2) equals -cos(s1), so
                            // s1 = π/2 turns the first lip straight inward by c1 and s1 = π points
                            // it straight up. The second lip uses the sine and cosine of s2
                            // directly and drops by c2 when s2 is zero.
                            double firstLipY = c1 * System.Math.Sin(s1 - _PI / 2d);
                            double secondLipX = c2 * System.Math.Sin(s2);
                            double secondLipY = c2 * System.Math.Cos(s2);

                            // add centre line vertices
                            centreLine.AddVertex(new Vector2() { X = firstLipX + secondLipX, Y = H + firstLipY - secondLipY });
                            // With B = 100, H = 150, c1 = 20, s1 = π/2, c2 = 10 and s2 = 0, the
                            // left end runs (20, 140), (20, 150), (0, 150), and the right end
                            // mirrors it through (80, 150) to (80, 140).
                            centreLine.AddVertex(new Vector2() { X = firstLipX, Y = H + firstLipY });
                            centreLine.AddVertex(new Vector2() { X = 0.0d, Y = H });
                            centreLine.AddVertex(new Vector2() { X = 0.0d, Y = 0.0d });
                            centreLine.AddVertex(new Vector2() { X = B, Y = 0.0d });
                            centreLine.AddVertex(new Vector2() { X = B, Y = H });
                            centreLine.AddVertex(new Vector2() { X = B - firstLipX, Y = H + firstLipY });
                            centreLine.AddVertex(new Vector2() { X = B - firstLipX - secondLipX, Y = H + firstLipY - secondLipY });

                            // outline from centre line
                            outline = Offset(centreLine, t);
                            // Offset's polygon for the eight-point centre line takes or at 9 to 14
                            // and r at 1 to 6.
                            or = System.Math.Max(0d, r + t);

                            // fillets
                            outline.SetFilletedVertex(index: 14, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 13, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 12, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 11, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 10, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 9, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 6, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 5, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 4, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 3, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 2, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 1, radius: r, nPointsForFillet);
                            break;

                        // Draws a cold-formed L of constant thickness t with legs H and B long.
                        // The inner corner (t, t) is rounded with r, the outer corner at the
                        // origin with or = r + t, and both leg tips stay sharp.
                        case ParametricSectionType.LProfileColdFormed:

                            // get variables from json
                            foreach (Measurement paramMeasurementValue in parametricSection.Measurements)
                            {
                                switch (paramMeasurementValue.Name)
                                {
                                    // get height
                                    case "H":
                                        H = paramMeasurementValue.Value;
                                        break;
                                    // get width
                                    case "B":
                                        B = paramMeasurementValue.Value;
                                        break;
                                    // get thickness
                                    case "t":
                                        t = paramMeasurementValue.Value;
                                        break;
                                    // get inner fillet
                                    case "r":
                                        r = paramMeasurementValue.Value;
                                        break;
                                }
                            }

                            // add vertices
                            outline.AddVertex(new Vector2() { X = 0.0d, Y = 0.0d });
                            // With H = 100, B = 75 and t = 3 the vertices are (0,0), (0,100),
                            // (3,100), (3,3), (75,3), (75,0). Index 3 is the inner bend and index
                            // 0 the outer one.
                            outline.AddVertex(new Vector2() { X = 0.0d, Y = H });
                            outline.AddVertex(new Vector2() { X = t, Y = H });
                            outline.AddVertex(new Vector2() { X = t, Y = t });
                            outline.AddVertex(new Vector2() { X = B, Y = t });
                            outline.AddVertex(new Vector2() { X = B, Y = 0.0d });

                            // outer fillet radius
                            or = System.Math.Max(0d, r + t);

                            // fillets
                            outline.SetFilletedVertex(index: 3, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 0, radius: or, nPointsForFillet);
                            break;

                        // Draws a C of constant thickness t with a top flange Bt wide and a bottom
                        // flange B wide ending in a lip that rises to height lip, starting from
                        // the origin at the bottom of the web. The top flange width is read from
                        // _CB_HEIGHT_LIP and the lip from _CB_BOTTOM_LIP.
                        case ParametricSectionType.CProfileWithBottomLip:

                            // get variables from json
                            foreach (Measurement paramMeasurementValue in parametricSection.Measurements)
                            {
                                switch (paramMeasurementValue.Name)
                                {
                                    // get height
                                    case "H":
                                        H = paramMeasurementValue.Value;
                                        break;
                                    // get bottom width
                                    case "B":
                                        B = paramMeasurementValue.Value;
                                        break;
                                    // get top flange width
                                    case _CB_HEIGHT_LIP:
                                        Bt = paramMeasurementValue.Value;
                                        break;
                                    // get bottom lip
                                    case _CB_BOTTOM_LIP:
                                        lip = paramMeasurementValue.Value;
                                        break;
                                    // get thickness
                                    case "t":
                                        t = paramMeasurementValue.Value;
                                        break;
                                    // get inner fillet
                                    case "r":
                                        r = paramMeasurementValue.Value;
                                        break;
                                }
                            }

                            // add vertices
                            outline.AddVertex(new Vector2(0.0, 0.0));
                            // With H = 150, B = 60, Bt = 40, lip = 15 and t = 2 the vertices are
                            // (0,0), (0,150), (40,150), (40,148), (2,148), (2,2), (58,2), (58,15),
                            // (60,15), (60,0).
                            outline.AddVertex(new Vector2(0.0, H));
                            outline.AddVertex(new Vector2(Bt, H));
                            outline.AddVertex(new Vector2(Bt, H - t));
                            outline.AddVertex(new Vector2(t, H - t));
                            outline.AddVertex(new Vector2(t, t));
                            outline.AddVertex(new Vector2(B - t, t));
                            outline.AddVertex(new Vector2(B - t, lip));
                            outline.AddVertex(new Vector2(B, lip));
                            outline.AddVertex(new Vector2(B, 0.0));

                            // inner fillets
                            outline.SetFilletedVertex(index: 6, radius: r, nPointsForFillet);
                            // The inner bends 4, 5 and 6, at (t, H - t), (t, t) and (B - t, t),
                            // take r.
                            outline.SetFilletedVertex(index: 5, radius: r, nPointsForFillet);
                            outline.SetFilletedVertex(index: 4, radius: r, nPointsForFillet);

                            // outer fillets
                            or = System.Math.Max(0d, r + t);
                            // The outer bends 0, 1 and 9, at the origin, (0, H) and (B, 0), take
                            // or = r + t floored at zero. The top flange's free end and the lip
                            // top stay sharp.
                            outline.SetFilletedVertex(index: 9, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 1, radius: or, nPointsForFillet);
                            outline.SetFilletedVertex(index: 0, radius: or, nPointsForFillet);
                            break;

                        // close section types switch
                    }

                    // create material polygons
                    if (outline != null)
                    {
                        // The null check keeps the UserDefined case's nulled outline out. Every
                        // built-in recipe contributes its single outline here, even one left
                        // empty.
                        outlines.Add(outline);
                    }

                    // list pairs each outline with the section's material ID. It stays null when
                    // the area test fails, and the code below reads it only after a VALID result.
                    List<KeyValuePair<Guid, Polygon2D>> list;
                    // Area is measured over the outlines alone, so openings never count toward it;
                    // only a strictly positive total continues.
                    double area = Path2DTools.GetArea(outlines);
                    if (area > 0.0)
                    {
                        // Every outline gets the same MaterialID. CheckIntersection takes both the
                        // list and openings by reference, so the lists it leaves behind, not the
                        // ones built above, are what the parts are made from. Its return value
                        // becomes result.
                        list = outlines.ConvertAll(item => new KeyValuePair<Guid, Polygon2D>(parametricSection.MaterialID, item));
                        // massage outlines, solve overlaps and concurrent lines
                        result = CheckIntersection(ref list, ref openings);
                    }
                    else
                    {
                        // we don't take interest in this section
                        list = null;
                        // A total area of zero or less ends processing without calling
                        // CheckIntersection, and parts will be null.
                        result = Result.NO_SOLID_PARTS;
                    }

                    // all is set
                    if (result == Result.VALID)
                    {
                        // create bounding box for all outline vertices
                        List<BoundingBox<Vector2>> boundingBoxes = list.ConvertAll(item => new BoundingBox<Vector2>(item.Value));
                        // One box is made per outline left in list and combined into a single box.
                        // The openings take no part in it.
                        BoundingBox<Vector2> boundingBoxForAllSectionsInMaterial = new BoundingBox<Vector2>(boundingBoxes);

                        // get displacement from bb center to section origin
                        Vector2 displacementFromBbCenterToSectionOrigin = -boundingBoxForAllSectionsInMaterial.Center;
                        // The shift is the negative of the box centre. If the Box example's
                        // outline from (0, 0) to (200, 300) gives a centre of (100, 150), every
                        // vertex moves by (-100, -150), and the hole corner (10, 15) ends at (-90,
                        // -135). IsRelevantDisplacement decides whether the shift is applied at
                        // all.
                        bool displaceVertices = IsRelevantDisplacement(displacementFromBbCenterToSectionOrigin);

                        // create and add material sections
                        parts = new List<SectionPart>();
                        // All outline parts are created first, in list order, and all opening
                        // parts follow them.
                        for (int i = 0; i < list.Count; i++)
                        {
                            // move all vertices with bounding box displacement vector
                            Polygon2D outlineAtCenter = list[i].Value;
                            if (displaceVertices)
                            {
                                // Translate is called on the polygon taken from list, and that
                                // same reference is what the new part receives.
                                outlineAtCenter.Translate(displacementFromBbCenterToSectionOrigin);
                            }

                            // Each outline part carries the section's material ID.
                            parts.Add(SectionPart.CreateOutlinePart(parametricSection.MaterialID, outlineAtCenter));
                        }

                        // create and add openings
                        for (int i = 0; i < openings.Count; i++)
                        {
                            // move all vertices with bounding box displacement vector
                            Polygon2D outlineAtCenter = openings[i];
                            if (displaceVertices)
                            {
                                // Openings get the same shift as the outlines, even though they
                                // took no part in the bounding box, so they keep their position
                                // relative to the solid.
                                outlineAtCenter.Translate(displacementFromBbCenterToSectionOrigin);
                            }

                            // Opening parts are created without a material ID.
                            parts.Add(SectionPart.CreateOpeningPart(outlineAtCenter));
                        }

                        // avoid memory leaks a bit
                        boundingBoxes.Clear();
                        // Emptying the temporary box list does not touch parts, which holds the
                        // polygons, not the boxes.
                        boundingBoxes = null;
                    }
                    else
                    {
                        // some error happened OR the section had no solid parts
                        // in neither case we keep calculating
                        parts = null;
                    }
                }
                else
                {
                    // invalid parameters, nothing to return
                    parts = null;
                }
            }
            else
            {
                // nothing to return
                result = Result.NULL_SECTION;
                // A null section is reported before anything else is read, so no measurement or
                // quality handling happens on this path.
                parts = null;
            }
        }
    }
}
