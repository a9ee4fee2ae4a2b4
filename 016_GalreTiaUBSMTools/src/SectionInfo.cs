/*
 * Caches the solid parts and bounding box of one parametric or custom section so that later
 * queries need no rebuild. Each constructor fetches the parts from the Sections helpers and
 * derives the bounding box from them only if that fetch succeeds. The cardinal-point queries read
 * positions off that box. The centroid-based ones go through TryGetGravityCenter, which picks a
 * material-aware or plain calculation by the stored section type. Outlines and openings come back
 * as cloned polygons, and Clone copies the cached state rather than recomputing it.
 */
using GalreTia.Math.Geometry;
using GalreTia.Math.LinAlg;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Physical;
using GalreTia.UBSM.Physical.Geometry;
using System;
using System.Collections.Generic;

namespace GalreTia.UBSM.Tools
{
    public class SectionInfo : ICloneable
    {
        /// <summary>
        /// Quality used by both constructors when the caller gives none.
        /// </summary>
        private const Sections.SectionQuality DefaultQuality = Sections.SectionQuality.Low;
        
        public Guid SectionID                               { get; private set; }
        /// <summary>
        /// Set once by whichever constructor ran; TryGetGravityCenter switches on it to decide
        /// whether the material arguments are passed on.
        /// </summary>
        private SectionType _sectionType;
        /// <summary>
        /// Left null when part retrieval failed; both TryGetCardinalPoint overloads then stop with
        /// INVALID_SECTIONINFO.
        /// </summary>
        private BoundingBox<Vector2> _boundingBox;
        
        /// <summary>
        /// Filled by the constructor's part lookup; a null list makes TryGetGravityCenter return
        /// MISSING_INPUTS and TryGetOutlinesAndOpenings return false.
        /// </summary>
        private List<SectionPart> _parts;

        #region Constructors

        /// <summary>
        /// Used only by Clone, which fills the fields through an object initializer instead of
        /// repeating the section lookup.
        /// </summary>
        private SectionInfo()
        {

        }

        public SectionInfo(ParametricSection parametricSection, 
            Sections.SectionQuality quality = DefaultQuality)
        {
            SectionID = parametricSection.ID;
            _sectionType = SectionType.ParametricSection;

            Sections.Result result;
            // The result of this lookup gates the bounding-box step; any result other than SUCCESS
            // leaves _boundingBox null.
            Sections.TryGetSectionPartsAtGeometricCenter(parametricSection, out result,
                out _parts, quality);
            // The outcome of the bounding-box call is written back into result but not stored;
            // later code only checks whether _boundingBox is null.
            if (result == Sections.Result.SUCCESS)
                Sections.TryGetSolidSectionPartsBoundingBox(_parts, out result, out _boundingBox);
        }

        public SectionInfo(CustomSection customSection, List<ParametricSection> parametricSections, 
            List<CustomSection> customSections, Sections.SectionQuality quality = DefaultQuality)
        {
            _sectionType = SectionType.CustomSection;
            SectionID = customSection.ID;

            Sections.Result result;
            // The custom path receives the parametric and custom section lists along with the
            // section itself. As in the parametric constructor, the bounding box is built only
            // when this lookup succeeds.
            Sections.TryGetSectionParts(customSection, parametricSections, customSections,
                out result, out _parts, quality);
            if (result == Sections.Result.SUCCESS)
                Sections.TryGetSolidSectionPartsBoundingBox(_parts, out result, out _boundingBox);
        }

        #endregion

        #region Dimensions

        /// <summary>
        /// The boolean picks the axis for GetBoundingBoxDimension: true here for width, false below
        /// for height.
        /// </summary>
        public double Width { get { return Sections.GetBoundingBoxDimension(_boundingBox, true); } }

        public double Height { get { return Sections.GetBoundingBoxDimension(_boundingBox, false); } }
        
        #endregion

        #region TryGet()'s

        /// <summary>
        /// For both <see cref="ParametricSection"/> and <see cref="CustomSection"/> this operation is valid.
        /// <para>
        /// This operation requires the <see cref="GalreTia.UBSM.General.ModelMaterialsInfo"/> struct
        /// for <see cref="CustomSection"/>,
        /// but in the case of a <see cref="ParametricSection"/>, those are ignored, and you may as well pass null.
        /// </para>
        /// </summary>
        public void TryGetGravityCenter(ModelMaterialsInfo info, List<GuidMapItem> materialOverrides, 
            AnalysisStandards standards, out Sections.Result result, out Math.Vector2 gravityCenter)
        {
            // A null part list ends the call with MISSING_INPUTS and a null gravityCenter.
            result = _parts == null ? Sections.Result.MISSING_INPUTS : Sections.Result.SUCCESS;
            gravityCenter = null;

            if (result != Sections.Result.SUCCESS)
                return;

            // Only the custom branch forwards info, the overrides and the standards; the
            // parametric branch calls the plain overload.
            switch(_sectionType)
            {
                case SectionType.ParametricSection:
                    Sections.TryGetGravityCenter(_parts, out result, out gravityCenter);
                    break;
                case SectionType.CustomSection:
                    Sections.TryGetGravityCenter(_parts, out result, out gravityCenter, info,
                materialOverrides, standards);
                    break;
            }
        }

        public void TryGetCardinalPoint(BarCardinalPoint cardinalPoint, ModelMaterialsInfo info,
            List<GuidMapItem> materialOverrides, AnalysisStandards standards, out Sections.Result result, 
            out Math.Vector2 cardinalPointPosition)
        {
            cardinalPointPosition = null;

            // A null box means the constructor's part lookup failed, so no point can be placed and
            // the position stays null.
            if (_boundingBox == null)
            {
                result = Sections.Result.INVALID_SECTIONINFO;
                return;
            }

            double maxy = _boundingBox.MaxValues.Y;
            double miny = _boundingBox.MinValues.Y;
            double maxx = _boundingBox.MaxValues.X;
            double minx = _boundingBox.MinValues.X;
            // gc is the bounding-box centre, not the gravity centre. For a box from (0,0) to
            // (200,400), BottomCentre is (100,0) and MidDepthRight is (200,200).
            Vector2 gc = _boundingBox.Center;

            switch(cardinalPoint)
            {
                case BarCardinalPoint.BottomLeft:
                    cardinalPointPosition = new Math.Vector2
                    {
                        X = minx,
                        Y = miny
                    };
                    break;
                case BarCardinalPoint.BottomCentre:
                    cardinalPointPosition = new Math.Vector2
                    {
                        X = gc.X,
                        Y = miny
                    };
                    break;
                case BarCardinalPoint.BottomRight:
                    cardinalPointPosition = new Math.Vector2
                    {
                        X = maxx,
                        Y = miny
                    };
                    break;
                case BarCardinalPoint.MidDepthLeft:
                    cardinalPointPosition = new Math.Vector2
                    {
                        X = minx,
                        Y = gc.Y
                    };
                    break;
                case BarCardinalPoint.MidDepthCentre:
                    // Uses the box centre directly, converted from the bounding box's Vector2 type
                    // to the output vector type.
                    cardinalPointPosition = Converter.ToUBSM(gc);
                    break;
                case BarCardinalPoint.MidDepthRight:
                    cardinalPointPosition = new Math.Vector2
                    {
                        X = maxx,
                        Y = gc.Y
                    };
                    break;
                case BarCardinalPoint.TopLeft:
                    cardinalPointPosition = new Math.Vector2
                    {
                        X = minx,
                        Y = maxy
                    };
                    break;
                case BarCardinalPoint.TopCentre:
                    cardinalPointPosition = new Math.Vector2
                    {
                        X = gc.X,
                        Y = maxy
                    };
                    break;
                case BarCardinalPoint.TopRight:
                    cardinalPointPosition = new Math.Vector2
                    {
                        X = maxx,
                        Y = maxy
                    };
                    break;
                // These cases need the gravity centre. The in-line variants keep its coordinate
                // along one axis and snap the other to a box edge. With a box from (0,0) to
                // (200,400) and a gravity centre of (80,150), BottomInLineGC is (80,0),
                // LeftInLineGC (0,150), RightInLineGC (200,150) and TopInLineGC (80,400).
                case BarCardinalPoint.GeometricCentroid:
                case BarCardinalPoint.BottomInLineGC:
                case BarCardinalPoint.LeftInLineGC:
                case BarCardinalPoint.RightInLineGC:
                case BarCardinalPoint.TopInLineGC:
                    Math.Vector2 point;
                    TryGetGravityCenter(info, materialOverrides, standards, out result, out point);
                    if(result == Sections.Result.SUCCESS)
                    {
                        // The final else serves TopInLineGC, the only case left in this group.
                        if (cardinalPoint == BarCardinalPoint.GeometricCentroid)
                            cardinalPointPosition = point;
                        else if (cardinalPoint == BarCardinalPoint.BottomInLineGC)
                            cardinalPointPosition = new Math.Vector2
                            {
                                X = point.X,
                                Y = miny
                            };
                        else if (cardinalPoint == BarCardinalPoint.LeftInLineGC)
                            cardinalPointPosition = new Math.Vector2
                            {
                                X = minx,
                                Y = point.Y
                            };
                        else if (cardinalPoint == BarCardinalPoint.RightInLineGC)
                            cardinalPointPosition = new Math.Vector2
                            {
                                X = maxx,
                                Y = point.Y
                            };
                        else
                            cardinalPointPosition = new Math.Vector2
                            {
                                X = point.X,
                                Y = maxy
                            };
                    }

                    // Returning here keeps the result from TryGetGravityCenter, so a failed
                    // gravity centre is reported as that failure with a null position, rather than
                    // as INVALID_CARDINALPOINT.
                    return;
            }

            // Reached by the box-based cases or by a value that matches no case; the latter leaves
            // the position null and yields INVALID_CARDINALPOINT.
            result = cardinalPointPosition == null ? Sections.Result.INVALID_CARDINALPOINT : Sections.Result.SUCCESS;
        }

        /// <summary>
        /// Overload for the analysis-side enum. The corner and middle points match the other
        /// overload. Only GeometricCentroid needs the material arguments.
        /// </summary>
        public void TryGetCardinalPoint(Analysis.Geometry.BarCardinalPoint cardinalPoint, 
            ModelMaterialsInfo info, List<GuidMapItem> materialOverrides, AnalysisStandards standards,
            out Sections.Result result, out Math.Vector2 cardinalPointPosition)
        {
            cardinalPointPosition = null;

            if(_boundingBox == null)
            {
                result = Sections.Result.INVALID_SECTIONINFO;
                return;
            }

            double maxy = _boundingBox.MaxValues.Y;
            double miny = _boundingBox.MinValues.Y;
            double maxx = _boundingBox.MaxValues.X;
            double minx = _boundingBox.MinValues.X;
            Vector2 gc = _boundingBox.Center;

            switch(cardinalPoint)
            {
                case Analysis.Geometry.BarCardinalPoint.BottomLeft:
                    cardinalPointPosition = new Math.Vector2
                    {
                        X = minx,
                        Y = miny
                    };
                    break;
                case Analysis.Geometry.BarCardinalPoint.BottomCentre:
                    cardinalPointPosition = new Math.Vector2
                    {
                        X = gc.X,
                        Y = miny
                    };
                    break;
                case Analysis.Geometry.BarCardinalPoint.BottomRight:
                    cardinalPointPosition = new Math.Vector2
                    {
                        X = maxx,
                        Y = miny
                    };
                    break;
                case Analysis.Geometry.BarCardinalPoint.MidDepthLeft:
                    cardinalPointPosition = new Math.Vector2
                    {
                        X = minx,
                        Y = gc.Y
                    };
                    break;
                case Analysis.Geometry.BarCardinalPoint.MidDepthCentre:
                    cardinalPointPosition = Converter.ToUBSM(gc);
                    break;
                case Analysis.Geometry.BarCardinalPoint.MidDepthRight:
                    cardinalPointPosition = new Math.Vector2
                    {
                        X = maxx,
                        Y = gc.Y
                    };
                    break;
                case Analysis.Geometry.BarCardinalPoint.TopLeft:
                    cardinalPointPosition = new Math.Vector2
                    {
                        X = minx,
                        Y = maxy
                    };
                    break;
                case Analysis.Geometry.BarCardinalPoint.TopCentre:
                    cardinalPointPosition = new Math.Vector2
                    {
                        X = gc.X,
                        Y = maxy
                    };
                    break;
                case Analysis.Geometry.BarCardinalPoint.TopRight:
                    cardinalPointPosition = new Math.Vector2
                    {
                        X = maxx,
                        Y = maxy
                    };
                    break;
                // As in the other overload, the early return keeps the gravity-centre result.
                // Analysis enum values without a case here fall through to INVALID_CARDINALPOINT
                // below.
                case Analysis.Geometry.BarCardinalPoint.GeometricCentroid:
                    Math.Vector2 point;
                    TryGetGravityCenter(info, materialOverrides, standards, out result, out point);
                    if (result == Sections.Result.SUCCESS)
                        cardinalPointPosition = point;
                    return;
            }

            result = cardinalPointPosition == null ? Sections.Result.INVALID_CARDINALPOINT : Sections.Result.SUCCESS;
        }

        /// <summary>
        /// Splits the parts by IsOpening into two new lists of polygon clones, so callers can
        /// change them without touching the cached parts.
        /// </summary>
        public void TryGetOutlinesAndOpenings(out bool result, 
            out List<Polygon2D> outlines, out List<Polygon2D> openings)
        {
            outlines = null;
            openings = null;

            if(_parts != null)
            {
                outlines = new List<Polygon2D>();
                openings = new List<Polygon2D>();

                foreach(var part in _parts)
                {
                    if (part.IsOpening)
                        openings.Add(part.Polygon.Clone() as Polygon2D);
                    else
                        outlines.Add(part.Polygon.Clone() as Polygon2D);
                }
            }

            // True only when there is at least one solid outline; an empty openings list still
            // counts as success. A null part list gives null for both lists and false.
            result = outlines != null && outlines.Count > 0 && openings != null;
        }

        #endregion

        #region ICloneable

        public object Clone()
        {
            // Bounding box and each part are cloned through their own Clone, null fields stay
            // null, and the ID and section type are copied as they are.
            SectionInfo info = new SectionInfo
            {
                SectionID = SectionID,
                _sectionType = _sectionType,
                _boundingBox = _boundingBox != null ? _boundingBox.Clone() as BoundingBox<Vector2> : null,
                _parts = _parts != null ? _parts.ConvertAll(item => item.Clone() as SectionPart) : null
            };
            return info;
        }

        #endregion

        #region ToString()

        public override string ToString()
        {
            // Width and Height are read from the bounding box; the part count prints as "Null"
            // when no list exists.
            return string.Format("SectionID = {0} - Type = {1} - W = {2} - H = {3} - Parts = {4}",
                SectionID, _sectionType, Width, Height, _parts != null ? _parts.Count.ToString() : "Null");
        }

        #endregion

        /// <summary>
        /// Records which constructor built the instance; Clone copies it, so a clone takes the same
        /// gravity-centre branch.
        /// </summary>
        private enum SectionType
        {
            ParametricSection =     0,
            CustomSection =         1,
        }
    }
}
