/*
 * Stores a structural cross-section's property groups and derives its geometric properties from a
 * triangle mesh of its outline. Values are kept per standard and material and go through SetValue
 * and GetValue, both keyed by property name and scaled by a per-key conversion factor; the many
 * named Set and Get wrappers only fix that key. CalculateSectionProperty drives the computation.
 * It takes the mesh and bounding box, computes area, first and second moments, centroid, principal
 * angle, elastic moduli, plastic axes and plastic moduli, repeats the elastic and plastic steps on
 * a mesh rotated onto the principal axes, and writes every result back through the setters.
 * FCalcStatus records which steps are done so later calls can skip them or read them back, and
 * tools must always wrap the current FProperties, which SetData guarantees. The class also paints
 * the section with its centroid and principal axes, copies and compares sections, and reads and
 * writes its properties as XML.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using GalreTia;
using GalreTia.Math.Geometry;
using GalreTia.Math.LinAlg;
using GalreTia.UBSM;
using GalreTia.UBSM.Analysis;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Physical;
using static GalreTia.UBSM.Tools.Sections;
using SectionTools = Galretia.Units.SectionTools;
using GeneralTools = Galretia.Units.GeneralTools;
namespace Galretia {
    [Serializable]
    [Borland.Delphi.TUnitNameAttribute("Galretia.Section")]
    public abstract partial class TSection : TDatabaseItem, IDisposable {
        /// <summary>
        /// Four user-supplied reinforcement lines, one slot per side in the order upper, lower,
        /// left, right as mapped in GetReinforcementLine. InitReinforcementLineOverride fills every
        /// slot with an empty array, and an empty slot means no override is set for that side.
        /// </summary>
        protected internal doublexy[][] FReinforcementLineOverride = new doublexy[4][];
        /// <summary>
        /// Cache of TSectionGeometryOverview entries with at most one entry per SectionQuality,
        /// because GetGeometryCache reuses an existing entry before adding one. Each entry holds
        /// mesh, bounds, outlines and openings, plus HasMesh and HasBoundary flags that decide
        /// whether they are rebuilt on the next read.
        /// </summary>
        internal ArrayList FGeometryCache;
        /// <summary>
        /// Accessor over FProperties used for every keyed read, write, index lookup and group
        /// creation. SetData rebuilds it whenever FProperties is replaced, so FProperties must not
        /// be assigned any other way or this would keep working on the previous object.
        /// </summary>
        protected internal TUBSMSectionTools tools;
        /// <summary>
        /// The property groups of the section, each tied to a standard, with material overrides and
        /// a UserDefined flag. Outside readers get a clone through GetProperties and never this
        /// object.
        /// </summary>
        protected internal SectionProperties FProperties;
        /// <summary>
        /// Holds a single PropertyChanged handler; AddPropertyChangedEventHandler replaces it
        /// instead of combining handlers.
        /// </summary>
        protected internal PropertyChangedEventHandler FOnPropertyChanged;
        /// <summary>
        /// Single handler that GetValue consults when a key is missing under both the requested
        /// standard and Standards.None. Its return value becomes GetValue's result, and without a
        /// handler GetValue throws.
        /// </summary>
        protected internal TPropertyNotFoundEventHandler FOnPropertyNotFound;
        /// <summary>
        /// Progress flags of CalculateSectionProperty plus the selected ESectionCalculationOption.
        /// There is one instance per section, not one per property group, so every group's
        /// calculation reads and sets the same flags.
        /// </summary>
        protected internal TSectionCalculationStatus FCalcStatus;
        /// <summary>
        /// The subclass decides where section type, production method and default material are
        /// stored; the SectionType, ProductionMethod and DefaultMaterial properties and the
        /// GetColdFormed family only forward to these members.
        /// </summary>
        protected internal abstract void SetSectionType( ESectionType value);
        
        protected internal abstract void SetProductionMethod(ProductionMethodType value);
        
        protected internal abstract void SetDefaultMaterial(Guid value);
        
        protected internal abstract ESectionType GetSectionType();
        
        protected internal abstract Guid GetDefaultMaterial();
        
        protected internal abstract ProductionMethodType GetProductionMethod();
        
        /// <summary>
        /// Read after each cached geometry access: returning true clears HasMesh or HasBoundary, so
        /// the next GetMesh, GetBoundary, GetOutlines or GetOpenings call rebuilds that data from
        /// TSectionTools.
        /// </summary>
        protected internal abstract Boolean KeepReloadingGeometry();
        
        /// <summary>
        /// The parameterless Clone calls this with true; the flag is handed to the subclass
        /// unchanged.
        /// </summary>
        public abstract Object Clone(Boolean cloneGeometry);
        
        /// <summary>
        /// Its result is stored as Fy_Thickness as the first step of a full calculation, before the
        /// area is even checked.
        /// </summary>
        public abstract Double GetMaxThickness();
        
        /// <summary>
        /// Backs the CalculationOption property. The option selects which switch case
        /// CalculateSectionProperty runs, and a value outside All, OnlyArea and AllExceptLambdaUV
        /// makes that method do nothing beyond fetching the mesh and bounds.
        /// </summary>
        internal ESectionCalculationOption getcalcoption() {
            ESectionCalculationOption result = default(ESectionCalculationOption);
            result = FCalcStatus.Option;
            return result;
        }
        
        internal void setcalcoption( ESectionCalculationOption val) {
            FCalcStatus.Option = val;
        }
        
        #region Methods for the Calculation of the Section properties
        /// <summary>
        /// Sums triangle areas from CalculSurfaceTriangleAvec3Points2D. Every area is an absolute
        /// value, so vertex order and winding do not matter, and an empty list gives 0. Triangles
        /// of area 6 and 4 give A = 10.
        /// </summary>
        internal void CalculateSurface(List<TTriangle2D >ListTriangle, out Double A) {
            A=0;
            for (int i = 0; i <= ListTriangle.Count - 1; i++) {
                double unnamed = A;
                TSection tempTSec = this;
                A = unnamed + tempTSec.CalculSurfaceTriangleAvec3Points2D(ListTriangle[i].S1.x, ListTriangle[i].S1.y, ListTriangle[i].S2.x, ListTriangle[i].S2.y, ListTriangle[i].S3.x, ListTriangle[i].S3.y);
            }
        }
        
        /// <summary>
        /// Accumulates, triangle by triangle, the static moments from SectionTools about the
        /// horizontal line y = YMin (Sx) and the vertical line x = XMin (Sy), with each triangle's
        /// centre passed in. Because the reference lines are the bounding-box edges,
        /// CalculateSectionProperty divides these sums by the area to get centroid offsets measured
        /// from XMin and YMin, not absolute coordinates.
        /// </summary>
        internal void CalculateFirstOrderMoments(List<TTriangle2D >ListTriangle, Double XMin, Double YMin, out Double Sx, out Double Sy) {
            
            Sx = 0;
            Sy = 0;
            for (int i = 0; i <= ListTriangle.Count - 1; i++) {
                doublexy c = SectionTools.GetTriangleCenter(ListTriangle[i].S1,ListTriangle[i].S2,ListTriangle[i].S3);
                Sx =Sx+ SectionTools.CalculateStaticMomentXTriangle(ListTriangle[i].S1, ListTriangle[i].S2, ListTriangle[i].S3, c, YMin);
                Sy =Sy+ SectionTools.CalculateStaticMomentITriangle(ListTriangle[i].S1,ListTriangle[i].S2,ListTriangle[i].S3,c,XMin);
            }
        }
        
        /// <summary>
        /// Sums second moments of every triangle about the axes through (Gx, Gy). Ix is given Gy,
        /// the height of the horizontal axis, and Iy is given Gx. For Ixy, the SectionTools term
        /// for the triangle's own centre is shifted to G by adding area × (Gx - cx) × (Gy - cy). A
        /// triangle of area 6 centred at (1, 2) with G = (0, 0) adds 6 × (-1) × (-2) = 12.
        /// </summary>
        internal void CalculateSecondOrderMoments(List<TTriangle2D >ListTriangle, Double Gx, Double Gy, out Double Ix, out Double Iy, out Double Ixy) {
            
            Ix = 0;
            Iy = 0;
            Ixy = 0;
            for (int i = 0; i <= ListTriangle.Count - 1; i++) {
                doublexy c = SectionTools.GetTriangleCenter(ListTriangle[i].S1,ListTriangle[i].S2,ListTriangle[i].S3);
                Ix =Ix +SectionTools.CalculateIxTriangle(ListTriangle[i].S1, ListTriangle[i].S2, ListTriangle[i].S3, c, Gy);
                Iy =Iy + SectionTools.CalculateIyTriangle(ListTriangle[i].S1, ListTriangle[i].S2, ListTriangle[i].S3, c, Gx);
                TSection tempTSec = this;
                Ixy =Ixy + SectionTools.CalculateIxyTriangle(ListTriangle[i].S1, ListTriangle[i].S2, ListTriangle[i].S3, c) + tempTSec.CalculSurfaceTriangleAvec3Points2D(ListTriangle[i].S1.x, ListTriangle[i].S1.y, ListTriangle[i].S2.x, ListTriangle[i].S2.y, ListTriangle[i].S3.x, ListTriangle[i].S3.y) * (Gx - c.x) * (Gy - c.y);
            }
        }

        /// <summary>
        /// Finds the vertical line x = Xpl and then the horizontal line y = Ypl that split the mesh
        /// into two parts of equal area, using bisection inside the bounding box. Xmin, Xmax, Ymin
        /// and Ymax are value parameters, so narrowing them here does not change the caller's
        /// bounds.
        /// </summary>
        internal void CalculatePlasticLines(List<TTriangle2D >ListTriangle, Double Xmin, Double Xmax, Double Ymin, Double Ymax, out Double Xpl, out Double Ypl) {
            
            // The search starts at the middle of the box: with Xmin = 0 and Xmax = 10 the first
            // trial is Xpl = 5.
            Xpl = (Xmax + Xmin) / 2;
            Boolean YeserND = false;
            Double partA = 0;
            Double partB = 0;
            Double A = 0f;
            Double B = 0f;
            // The loop stops once the two part areas agree within 0.001 or the search interval has
            // shrunk to within 1E-06. It therefore ends even if exact balance is never reached,
            // and a zero-width box ends it at once with Xpl on that edge.
            while (!(YeserND || GeneralTools.CompareReal(Xmax, Xmin, 1E-06))) {
                // Both totals are rebuilt from zero for every trial position because each trial
                // splits every triangle afresh.
                A = 0;
                B = 0;
                for (int i = 0; i <= ListTriangle.Count - 1; i++) {
                    // The helper splits the triangle by the vertical line through Xpl and returns
                    // its two part areas in partA and partB.
                    Galretia.Units.SectionTools.CalculateSurfaceComparedToAnVerticalAxisforATriangle(ListTriangle[i].S1, ListTriangle[i].S2, ListTriangle[i].S3, Xpl, ref partA, ref partB);
                    B += partB;
                    A += partA;
                }
                YeserND = GeneralTools.CompareReal(A, B, 0.001);
                if (!YeserND) {
                    // When partA outweighs partB, the line moves toward Xmax; otherwise it moves
                    // toward Xmin. From [0, 10] with A > B at Xpl = 5, the interval becomes [5,
                    // 10] and the next trial is 7.5.
                    if (A > B) {
                        Xmin = Xpl;
                    } else {
                        Xmax = Xpl;
                    }
                    Xpl = (Xmin + Xmax)/2;
                }
            }
            
            // Same bisection on the horizontal axis. YeserND must be cleared first because the
            // first loop leaves it true whenever it ended by reaching balance.
            Ypl = (Ymax + Ymin) / 2;
            YeserND = false;
            while (!(YeserND || GeneralTools.CompareReal(Ymax, Ymin, 1E-06))) {
                A = 0;
                B = 0;
                for (int i = 0; i <= ListTriangle.Count - 1; i++) {
                    Galretia.Units.SectionTools.CalculateSurfaceComparedToAnHorizontalAxisforATriangle(ListTriangle[i].S1, ListTriangle[i].S2, ListTriangle[i].S3, Ypl, ref partA, ref partB);
                    B += partB;
                    A += partA;
                }
                YeserND = GeneralTools.CompareReal(A, B, 0.001);
                if (!YeserND) {
                    if (A > B) {
                        Ymin = Ypl;
                    } else {
                        Ymax = Ypl;
                    }
                    Ypl = (Ymin + Ymax) / 2;
                }
            }
        }
        
        /// <summary>
        /// Plastic moduli, each the sum over triangles of the SectionTools double static moment
        /// about a plastic axis: WplX about the horizontal line y = Ypl and WplY about the vertical
        /// line x = Xpl. The axes must come from CalculatePlasticLines on the same mesh, because
        /// the triangles are in absolute coordinates.
        /// </summary>
        internal void CalculateWpl(List<TTriangle2D >ListTriangle, Double Xpl, Double Ypl, out Double WplX, out Double WplY) {
            
            WplX = 0;
            for (int i = 0; i <= ListTriangle.Count - 1; i++) {
                Double temp = SectionTools.CalculateDoubleStaticMomentXTriangle(ListTriangle[i].S1, ListTriangle[i].S2, ListTriangle[i].S3, Ypl);
                WplX =WplX+ temp;
            }
            WplY = 0;
            for (int i = 0; i <= ListTriangle.Count - 1; i++) {
                Double temp = SectionTools.CalculateDoubleStaticMomentYTriangle(ListTriangle[i].S1, ListTriangle[i].S2, ListTriangle[i].S3, Xpl);
                WplY =WplY +temp;
            }
        }
        
        /// <summary>
        /// Produces lambdaU and lambdaV as the largest DetermineLambda value over 499 evenly spaced
        /// cut lines: horizontal cuts for lambdaU and vertical cuts for lambdaV. The mesh is first
        /// moved so that G lies at the origin. That is why a horizontal cut at height TempY passes
        /// through (0, TempY) and a vertical cut at TempX passes through (TempX, 0).
        /// </summary>
        internal void CalculateLambdasUandV(List<TTriangle2D >ListTriangle, doublexy G, Double A, Double Iu, Double Iv, out Double lambdaU, out Double lambdaV) {
            
            List<TTriangle2D > GTList = new List<TTriangle2D >();
            // TTriangle2D is a value type here (its vertex fields are written on a default
            // instance), so Add stores a copy and one variable can be reused for every triangle.
            TTriangle2D Tr = default(TTriangle2D);
            for (int i = 0; i <= ListTriangle.Count - 1; i++) {
                // Coordinates relative to G are rounded to six decimals, so vertices that differ
                // by less than that become equal before any intersection is computed.
                Tr.S1.x = System.Math.Round(ListTriangle[i].S1.x - G.x, 6);
                Tr.S1.y = System.Math.Round(ListTriangle[i].S1.y - G.y, 6);
                Tr.S2.x = System.Math.Round(ListTriangle[i].S2.x - G.x, 6);
                Tr.S2.y = System.Math.Round(ListTriangle[i].S2.y - G.y, 6);
                Tr.S3.x = System.Math.Round(ListTriangle[i].S3.x - G.x, 6);
                Tr.S3.y = System.Math.Round(ListTriangle[i].S3.y - G.y, 6);
                GTList.Add(Tr);
            }
            // The bounding box of the shifted mesh starts at ±1E+99 so the first vertex replaces
            // it. An empty list keeps these sentinels, but every cut then meets no triangle and
            // both lambdas stay 0.
            double xmin = 1E+99;
            double ymin = 1E+99;
            double xmax = -1E+99;
            double ymax = -1E+99;
            for (int i = 0; i <= GTList.Count - 1; i++) {
                xmin = Borland.Vcl.Units.Math.Min(xmin, GTList[i].S1.x);
                ymin = Borland.Vcl.Units.Math.Min(ymin, GTList[i].S1.y);
                xmax = Borland.Vcl.Units.Math.Max(xmax, GTList[i].S1.x);
                ymax = Borland.Vcl.Units.Math.Max(ymax, GTList[i].S1.y);
                xmin = Borland.Vcl.Units.Math.Min(xmin, GTList[i].S2.x);
                ymin = Borland.Vcl.Units.Math.Min(ymin, GTList[i].S2.y);
                xmax = Borland.Vcl.Units.Math.Max(xmax, GTList[i].S2.x);
                ymax = Borland.Vcl.Units.Math.Max(ymax, GTList[i].S2.y);
                xmin = Borland.Vcl.Units.Math.Min(xmin, GTList[i].S3.x);
                ymin = Borland.Vcl.Units.Math.Min(ymin, GTList[i].S3.y);
                xmax = Borland.Vcl.Units.Math.Max(xmax, GTList[i].S3.x);
                ymax = Borland.Vcl.Units.Math.Max(ymax, GTList[i].S3.y);
            }
            // Starting at 0 makes 0 the result when no cut crosses material, because
            // DetermineLambda returns 0 for a zero total thickness.
            lambdaU = 0;
            lambdaV = 0;

            for (int i = 1; i < 500; i++) {
                // determination of possible directions
                Double TempX = (i * xmin + (500 - i) * xmax) * 0.002;
                // The weights i and 500 - i blend the bounds, and multiplying by 0.002 divides by
                // 500. So i = 1 lies just below the top and i = 499 just above the bottom. With
                // ymin = -10, ymax = 10 and i = 100, the cut sits at (100 × -10 + 400 × 10) ×
                // 0.002 = 6. The exact edges (i = 0 and i = 500) are never sampled.
                Double TempY = (i * ymin + (500 - i) * ymax) * 0.002;
                doublexy tempP,tempDir;
                
                // Horizontal cut at height TempY with direction (1, 0), feeding lambdaU.
                tempP.x = 0;
                tempP.y = TempY;
                tempDir.x = 1;
                tempDir.y = 0;
                lambdaU = System.Math.Max(lambdaU, DetermineLambda(tempP, tempDir, GTList, A, Iu, Iv));
                
                // Vertical cut at TempX with direction (0, 1), feeding lambdaV.
                tempP.x = TempX;
                tempP.y = 0;
                tempDir.x = 0;
                tempDir.y = 1;
                lambdaV = System.Math.Max(lambdaV, DetermineLambda(tempP, tempDir, GTList, A, Iu, Iv));
            }
        }
        
        internal Double DetermineLambda(doublexy P, doublexy dir, List<TTriangle2D >ListTriangle, Double A, Double Iu, Double Iv) {
            TIntersectionData TheList;
            Double b, s;
            // The normal is dir turned a quarter turn counter-clockwise: (1, 0) gives (0, 1) and
            // (0, 1) gives (-1, 0).
            doublexy perpendicular = default(doublexy);
            perpendicular.x = -dir.y;
            perpendicular.y = dir.x;
            b = 0;
            s = 0;
            for (int i = 0; i <= ListTriangle.Count - 1; i++) {
                TheList = new TIntersectionData(ListTriangle[i], P, dir, perpendicular);
                b =b+ TheList.Thickness;
                s =s+ TheList.S;
            }
            // Despite their names, these hold angles in radians from Acos, not cosines. For dir =
            // (1, 0) they are 0 and π/2; for dir = (0, 1) they are π/2 and 0. The sign flip
            // applies only when the normal's angle exceeds π/2, which neither direction used by
            // CalculateLambdasUandV produces.
            Double cosPhi = System.Math.Acos(perpendicular.y);
            Double cosAlfa = System.Math.Acos(dir.y);
            if (cosPhi > System.Math.PI*0.5) {
                cosAlfa = -cosAlfa;
            }
            // Rotates Iu and Iv to the cut direction with the cos 2α formula. With α = π/2
            // (horizontal cut), cos π = -1 and I = Iv; with α = 0 (vertical cut), cos 0 = 1 and I
            // = Iu. For Iu = 100, Iv = 300 and α = π/2: 200 + 100 = 300.
            Double I = (Iu + Iv) * 0.5 - (Iv - Iu) * 0.5 * System.Math.Cos(2 * cosAlfa);
            Double result = 0;
            if (b > 0) {
                // Example: s = 50, A = 20, b = 5 and I = 100 give 50 × 20 / (5 × 100) = 2.
                result =s * A / (b * I);
            }
            return result;
        }
        #endregion
        
        /// <summary>
        /// Keep internal and sectionproperties data synchronized
        /// </summary>
        /// <param name="Value"></param>
        internal void SetData(SectionProperties Value) {
            // Replaces the stored properties without copying and rebuilds tools around the new
            // object, so tools and FProperties always refer to the same instance. A null value is
            // handed to the TUBSMSectionTools constructor as well.
            FProperties = Value;
            tools = new TUBSMSectionTools(FProperties);
        }
        
        internal void CalculateSectionProperty(Standards standard, int group, Boolean recalculate = true) {
            throw new NotImplementedException("CalculateSectionProperty not implemented");
        }
        
        /// <summary>
        /// Reads the cached bounding box in uDimension units, loading it first if needed, and
        /// returns only its upper corner. GetBoundaryMin below is the lower-corner counterpart.
        /// </summary>
        internal doublexy GetBoundaryMax(SectionQuality quality) {
            doublexy result = default(doublexy);
            doublexy boundaryMin = default(doublexy);
            doublexy BoundaryMax = default(doublexy);
            GetBoundary(ref boundaryMin, ref BoundaryMax, quality, EUnitType.uDimension);
            result = BoundaryMax;
            return result;
        }
        
        internal doublexy GetBoundaryMin(SectionQuality quality) {
            doublexy result = default(doublexy);
            doublexy BoundaryMin = default(doublexy);
            doublexy boundaryMax = default(doublexy);
            GetBoundary(ref BoundaryMin, ref boundaryMax, quality, EUnitType.uDimension);
            result = BoundaryMin;
            return result;
        }
        
        /// <summary>
        /// Returns the cached mesh for this quality and builds it through ReloadMesh when HasMesh
        /// is false. HasMesh is then set from KeepReloadingGeometry, so a section that keeps
        /// reloading rebuilds its mesh on every call.
        /// </summary>
        internal List<TTriangle2D > GetMesh(SectionQuality quality) {
            List<TTriangle2D > result = default(List<TTriangle2D >);
            TSectionGeometryOverview geometry = GetGeometryCache(quality);
            if (!geometry.HasMesh) {
                ReloadMesh(geometry);
            }
            result = geometry.Mesh;
            geometry.HasMesh = !KeepReloadingGeometry();
            return result;
        }
        
        /// <summary>
        /// Hands out a clone, so changes to the result, including changes made through the
        /// Properties property, do not reach this section; use the setters or SetSection to change
        /// it. A null FProperties yields null.
        /// </summary>
        internal SectionProperties GetProperties() {
            SectionProperties result = default(SectionProperties);
            if (FProperties == null) {
                result = null;
            } else {
                result = (SectionProperties)FProperties.Clone();
            }
            return result;
        }
        
        /// <summary>
        /// Half the absolute value of twice the signed area, so either winding gives a positive
        /// area. Example (0,0), (4,0), (0,3): 0.5 × |0 × (0 - 3) - 4 × (0 - 3) + 0 × (0 - 0)| = 0.5
        /// × 12 = 6. Collinear points give 0.
        /// </summary>
        protected internal Double CalculSurfaceTriangleAvec3Points2D(Double X1, Double Y1, Double X2, Double Y2, Double X3, Double Y3) {
            Double result = default(Double);
            result = 0.5 * System.Math.Abs(X1 * (Y2 - Y3) - X2 * (Y1 - Y3) + X3 * (Y1 - Y2));
            return result;
        }
        
        /// <summary>
        /// The cached mesh is always built in uDimension units. CalculateSectionProperty,
        /// DetermineGxAndGy and PaintSection do not use this cache; they mesh directly in
        /// uSectionDimension units.
        /// </summary>
        protected internal void ReloadMesh(TSectionGeometryOverview geometry) {
            List<TTriangle2D > mesh = TSectionTools.GetMesh(TSectionTools.gx.th, this, geometry.Quality, false, EUnitType.uDimension);
            geometry.SetMesh(mesh);
        }
        
        /// <summary>
        /// Fills the cache entry from TSectionTools.GetOutlines and derives the bounding box from
        /// every outline vertex; openings do not affect it. The local named BoundaryMax starts at
        /// +∞ and keeps the minimum, while the one named BoundaryMin starts at -∞ and keeps the
        /// maximum. They are passed to SetBoundary in that order, so the minimum corner goes first,
        /// exactly as in ReloadBoundaryStructural.
        /// </summary>
        protected internal void ReloadBoundary(TSectionGeometryOverview geometry, Boolean geo = true) {
            List<Polygon<Vector2>> outlines = null;
            List<Polygon<Vector2>> openings = null;
            TSectionTools.GetOutlines(TSectionTools.gx.th, this, ref outlines, ref openings, geometry.Quality,false,geo);
            
            doublexy BoundaryMax = new doublexy();
            BoundaryMax.x = double.PositiveInfinity;
            BoundaryMax.y = double.PositiveInfinity;
            doublexy BoundaryMin = new doublexy();
            BoundaryMin.x = double.NegativeInfinity;
            BoundaryMin.y = double.NegativeInfinity;
            // Scans every vertex of every outline: outlines with vertices at x = 2 and x = 9 give
            // 2 for the first corner and 9 for the second. With no outlines the corners stay at +∞
            // and -∞, which GetBoundary, GetMaximumHeight and GetMaximumWidth test for.
            for (int i = 0; i <= outlines.Count - 1; i++) {
                for (int j = 0; j <= ((Path<Vector2>)(outlines[i])).PointsCount - 1; j++) {
                    BoundaryMax.x = Borland.Vcl.Units.Math.Min(BoundaryMax.x, ((Path<Vector2>)(outlines[i])).GetPoint(j).X);
                    BoundaryMax.y = Borland.Vcl.Units.Math.Min(BoundaryMax.y, ((Path<Vector2>)(outlines[i])).GetPoint(j).Y);
                    BoundaryMin.x = Borland.Vcl.Units.Math.Max(BoundaryMin.x, ((Path<Vector2>)(outlines[i])).GetPoint(j).X);
                    BoundaryMin.y = Borland.Vcl.Units.Math.Max(BoundaryMin.y, ((Path<Vector2>)(outlines[i])).GetPoint(j).Y);
                }
            }
            geometry.SetBoundary(BoundaryMax, BoundaryMin, outlines, openings);
        }
        
        /// <summary>
        /// Same bounding-box scan, but the outlines and openings come from
        /// TSectionTools.GetStructuralOutlines. It fills the same cache entry and the same
        /// HasBoundary flag as ReloadBoundary. Whichever of GetBoundary or GetOutlines/GetOpenings
        /// loads the entry first therefore decides which outline set it holds, until it is
        /// invalidated or KeepReloadingGeometry forces a reload.
        /// </summary>
        protected internal void ReloadBoundaryStructural(TSectionGeometryOverview geometry, Boolean geo = true) {
            List<Polygon<Vector2>> outlines = null;
            List<Polygon<Vector2>> openings = null;
            TSectionTools.GetStructuralOutlines(TSectionTools.gx.th, this, ref outlines, ref openings, geometry.Quality, geo);

            doublexy BoundaryMin = new doublexy();
            BoundaryMin.x = double.PositiveInfinity;
            BoundaryMin.y = double.PositiveInfinity;
            doublexy BoundaryMax = new doublexy();
            BoundaryMax.x = double.NegativeInfinity;
            BoundaryMax.y = double.NegativeInfinity;
            for (int i = 0; i <= outlines.Count - 1; i++) {
                for (int j = 0; j <= ((Path<Vector2>)(outlines[i])).PointsCount - 1; j++) {
                    BoundaryMin.x = Borland.Vcl.Units.Math.Min(BoundaryMin.x, ((Path<Vector2>)(outlines[i])).GetPoint(j).X);
                    BoundaryMin.y = Borland.Vcl.Units.Math.Min(BoundaryMin.y, ((Path<Vector2>)(outlines[i])).GetPoint(j).Y);
                    BoundaryMax.x = Borland.Vcl.Units.Math.Max(BoundaryMax.x, ((Path<Vector2>)(outlines[i])).GetPoint(j).X);
                    BoundaryMax.y = Borland.Vcl.Units.Math.Max(BoundaryMax.y, ((Path<Vector2>)(outlines[i])).GetPoint(j).Y);
                }
            }
            geometry.SetBoundary(BoundaryMin, BoundaryMax, outlines, openings);
        }
        
        /// <summary>
        /// Appends a group for Standards.None that is not user-defined; GetValue falls back to this
        /// standard when a key is missing for the requested one.
        /// </summary>
        protected internal void AddDefaultPropertyGroup(SectionProperties props) {
            SectionPropertyGroup defaultGroup = new SectionPropertyGroup();
            defaultGroup.Standard = Standards.None;
            defaultGroup.UserDefined = false;
            props.PropertyGroups.Add(defaultGroup);
        }
        
        /// <summary>
        /// Prepares the per-instance state the rest of the class relies on: an empty geometry
        /// cache, a calculation status set to compute everything and reset, and empty reinforcement
        /// overrides. The two argument-taking constructors call it first. The parameterless
        /// constructor does not, so these fields stay null until Initialize is called.
        /// </summary>
        protected internal virtual void Initialize() {
            FGeometryCache = new ArrayList();
            FCalcStatus = new TSectionCalculationStatus();
            FCalcStatus.Option = ESectionCalculationOption.All;
            FCalcStatus.Reset();
            InitReinforcementLineOverride();
        }
        
        protected internal void SetReloadBoundary() {
            // Invalidates bounds, outlines and openings for every cached quality at once, so the
            // next read of each rebuilds them. Meshes are not touched; SetReloadMesh is the
            // matching call for them.
            for (int i = 0; i <= FGeometryCache.Count - 1; i++) {
                (FGeometryCache[i] as TSectionGeometryOverview).HasBoundary = false;
            }
        }
        
        protected internal void SetReloadMesh() {
            for (int i = 0; i <= FGeometryCache.Count - 1; i++) {
                (FGeometryCache[i] as TSectionGeometryOverview).HasMesh = false;
            }
        }
        #region Geometry
        /// <summary>
        /// Linear search that stops at the first entry of this quality. A missing entry is created
        /// and appended, so asking for a new quality grows the cache by one entry.
        /// </summary>
        protected internal TSectionGeometryOverview GetGeometryCache(SectionQuality quality) {
            TSectionGeometryOverview result = null;
            for (int i = 0; i <= FGeometryCache.Count - 1 && result == null; i++) {
                if ((FGeometryCache[i] as TSectionGeometryOverview).Quality == quality) {
                    result = (TSectionGeometryOverview)FGeometryCache[i];
                }
            }
            if (result == null) {
                TSectionGeometryOverview newGeometry = new TSectionGeometryOverview(quality);
                FGeometryCache.Add(newGeometry);
                result = newGeometry;
            }
            return result;
        }
        
        /// <summary>
        /// Frees each entry from the end backwards, clears its slot and then replaces the list with
        /// an empty one. All meshes, bounds and outlines are rebuilt on their next request.
        /// </summary>
        public void ClearGeometryCache() {
            for (int i = FGeometryCache.Count - 1; i >= 0; i--) {
                Borland.Delphi.TObjectHelper.Free(FGeometryCache[i]);
                FGeometryCache[i] = null;
            }
            FGeometryCache = null;
            FGeometryCache = new ArrayList();
        }
        #endregion
        /// <summary>
        /// Determines whether all section properties are completely generated by "an intelligent program", or
        /// if the user gave other values for some section properties<br />
        /// True: Some, or all section properties were given a "user" value!<br />
        /// False: All section properties are generated by the program.
        /// </summary>
        /// <value>
        /// true if property calculated; otherwise, false.
        /// </value>
        [Browsable(false)]
        public Boolean PropertyCalculated
        {
            // Write-only. True marks every group as calculated (UserDefined false); false marks
            // every group as user-defined, which makes CalculateSectionProperty leave them
            // untouched.
            set {
                for (int i = 0; i <= FProperties.PropertyGroups.Count - 1; i++) {
                    FProperties.PropertyGroups[i].UserDefined = !value;
                }
            }
        }
        
        /// <summary>
        /// Sets a section property by material ID.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="standard">The standard.</param>
        /// <param name="materialID">The material ID.</param>
        /// <param name="prop">The PROP.</param>
        public void SetValue(object value, Standards standard, Guid materialID, String prop) {
            
            // The key's registered type chooses the storage call, and the caller's object is
            // unboxed as exactly that type, so a boxed int for a Double key, or a boxed double for
            // an int key, throws InvalidCastException. A Double is divided by the key's conversion
            // factor before storage and GetValue multiplies it back: with factor 1000, 5 is stored
            // as 0.005 and read as 5. Ints are stored as doubles without conversion, and keys of
            // any other type are ignored.
            Type typ = ESectionProperties.GetType(ESectionProperties.gz.tj, prop);
            
            Double conv = ESectionProperties.GetConversionFactor(ESectionProperties.gz.tj, prop);
            if (object.Equals(typ, typeof(Double))) {
                tools.SetValue((Double)value / conv, prop, standard, materialID);
            } else if (object.Equals(typ, typeof(int))) {
                tools.SetValue((Double)(int)value, prop, standard, materialID);
            } else if (object.Equals(typ, typeof(bool))) {
                tools.SetValue((bool)value, prop, standard, materialID);
            } else if (object.Equals(typ, typeof(string))) {
                tools.SetValue((String)value, prop, standard, materialID);
            }
        }
        
        /// <summary>
        /// Gets a section property by standard and material ID
        /// </summary>
        /// <param name="standard">The standard.</param>
        /// <param name="materialID">The material ID.</param>
        /// <param name="prop">The PROP.</param>
        /// <param name="useDefault">if set to <c>true</c> [use default].</param>
        /// <param name="useParent">if set to <c>true</c> [use parent].</param>
        /// <returns>Returns the value of the section property "prop".</returns>
        public object GetValue(Standards standard, Guid materialID, String prop, Boolean useDefault = true, Boolean useParent = true) {
            // Resolves the key under the requested standard first and, if it is absent there,
            // under Standards.None. The second Exists check then decides between reading, asking
            // the PropertyNotFound handler and throwing. A Double is multiplied by the key's
            // conversion factor, an int is returned as stored and a bool as its flag.
            object result = null;
            if (!Exists(prop, standard, materialID, useDefault, useParent)) {
                standard = Standards.None;
            }
            if (Exists(prop, standard, materialID, useDefault, useParent)) {
                double conv = ESectionProperties.GetConversionFactor(ESectionProperties.gz.tj, prop);
                Type typ = ESectionProperties.GetType(ESectionProperties.gz.tj, prop);
                if (object.Equals(typ, typeof(Double))) {
                    result = tools.GetValue(prop, standard, materialID) * conv;
                } else if (object.Equals(typ, typeof(int))) {
                    result = tools.GetIntegerValue(prop, standard, materialID);
                } else if (object.Equals(typ, typeof(bool))) {
                    result = tools.GetFlag(prop, standard, materialID);
                }
            } else if (FOnPropertyNotFound != null) {
                result = FOnPropertyNotFound(this, new TPropertyNotFoundEventArgs(prop));
            } else {
                // The message names the key, the standard as an enum name (already Standards.None
                // after the fallback), the material and the section ID.
                throw new Exception(Borland.Vcl.Units.SysUtils.Format("%s not found for standard %s and material %s in section %s", new object[] { prop,
                Borland.Vcl.Units.TypInfo.GetEnumName(standard.GetType(), (int)(uint)standard), materialID.ToString(), ID.ToString() }));
            }
            return result;
        }
        
        // SetSurface: Sets Surface for a specific material and standard
        public void SetSurface(Double value, Standards standard, Guid materialID) {
            // Each of these wrappers only fixes the key passed to SetValue. The key must match a
            // name registered in ESectionProperties, and the value's boxed type must match that
            // key's registered type.
            SetValue(value, standard, materialID, "Surface");
        }
        
        public void SetSy(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "S_y");
        }
        
        public void SetSz(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "S_z");
        }
        
        public void SetIy(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "I_y");
        }
        
        public void SetIz(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "I_z");
        }
        
        public void SetYs(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "Y_s");
        }
        
        public void SetZs(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "Z_s");
        }
        
        public void SetIyz(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "I_yz");
        }
        
        public void Setalpha(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "alpha");
        }
        
        public void SetWyu(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "W_yu");
        }
        
        public void SetWyb(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "W_yb");
        }
        
        public new void SetWzl(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "W_zl");
        }
        
        public new void SetWzr(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "W_zr");
        }
        
        public void Setry(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "r_y");
        }
        
        public void Setrz(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "r_z");
        }
        
        public void SetIpsi(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "I_psi");
        }
        
        /// <summary>
        /// The key is spelled I_zeta, not as in the method name. Wzetau, Wzetab, Zplpsizeta,
        /// Yplpsizeta and Wplzeta below are spelled the same way, and the matching getters read
        /// those same keys.
        /// </summary>
        public void SetIzetha(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "I_zeta");
        }
        
        public void SetWply(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "W_ply");
        }
        
        public new void SetWplz(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "W_plz");
        }
        
        public void SetYplyz(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "Y_plyz");
        }
        
        public void SetZplyz(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "Z_plyz");
        }
        
        public void SetAvz(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "Avz");
        }
        
        public new void SetAvy(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "Avy");
        }
        
        public void SetlambdaU(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "lambdaU");
        }
        
        public void SetlambdaV(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "lambdaV");
        }
        
        public new void SetIT(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "IT");
        }
        
        public new void SetIw(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "Iw");
        }
        
        public void SetWzethau(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "Wzetau");
        }
        
        public void SetWzethab(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "Wzetab");
        }
        
        public void SetWpsiu(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "Wpsiu");
        }
        
        public void SetWpsib(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "Wpsib");
        }
        
        public void SetZplpsizetha(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "Zplpsizeta");
        }
        
        public void SetYplpsizetha(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "Yplpsizeta");
        }
        
        public void SetWplzetha(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "Wplzeta");
        }
        
        public void SetWplpsi(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "Wplpsi");
        }
        
        /// <summary>
        /// The value is boxed as an int, so SetValue accepts it only if the key is registered as
        /// int; the three CalculationType setters follow the same rule.
        /// </summary>
        public void SetSectionClassN(int value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "SectionClassN");
        }
        
        public void SetSectionClassMy(int value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "SectionClassMy");
        }
        
        public void SetSectionClassMz(int value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "SectionClassMz");
        }
        
        public void SetSectionClassNCalculationType(int value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "SectionClassNCalculationType");
        }
        
        public void SetSectionClassMyCalculationType(int value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "SectionClassMyCalculationType");
        }
        
        public void SetSectionClassMzCalculationType(int value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "SectionClassMzCalculationType");
        }
        
        public new void SetWT(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "WT");
        }
        
        public void SetAceffC(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "AceffC");
        }
        
        public void SetWeffYu(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "WeffYu");
        }
        
        public void SetWeffYb(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "WeffYb");
        }
        
        public void SeteNy(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "eNy");
        }
        
        public void SetalphaY(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "alphaY");
        }
        
        public void SetWeffZu(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "WeffZu");
        }
        
        public void SetWeffZb(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "WeffZb");
        }
        
        public void SeteNz(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "eNz");
        }
        
        public void SetalphaZ(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "alphaZ");
        }
        
        public void Setfya(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "fya");
        }
        
        public void SetGpm(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "Gpm");
        }
        
        public void SetIye(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "Iye");
        }
        
        public void SetIze(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "Ize");
        }
        
        public void SetVyRd(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "VyRd");
        }
        
        public void SetVzRd(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "VzRd");
        }
        
        public new void SetAfl(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "Afl");
        }
        
        public new void SetIfl(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "Ifl");
        }
        
        public void SetWflweb(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "Wflweb");
        }
        
        public void SetWfllip(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "Wfllip");
        }
        
        public void SetWeffUu(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "WeffUu");
        }
        
        public void SetWeffUb(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "WeffUb");
        }
        
        public void SetWeffVl(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "WeffVl");
        }
        
        public void SetWeffVr(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "WeffVr");
        }
        
        public new void SetFy_Thickness(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "Fy_Thickness");
        }
        
        public void SetShearCenterY(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "ShearCenterY");
        }
        
        public void SetShearCenterZ(Double value, Standards standard, Guid materialID) {
            SetValue(value,standard, materialID, "ShearCenterZ");
        }
        
        public void SetalphaLT(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "alphaLT");
        }
        
        public void SetNu(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "Nu");
        }
        
        public new void SetMox(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "Mox");
        }
        
        public new void SetMoy(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "Moy");
        }
        
        public new void SetS(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "S");
        }
        
        public new void SetC(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "C");
        }
        
        public void SetW(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "W");
        }
        
        public new void SetLp(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "Lp");
        }
        
        public new void SetPerimeter(Double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "Perimeter");
        }
        
        /// <summary>
        /// Looks for the exact group of this standard and material without fallbacks, and creates
        /// one through tools.AddGroup when none exists. Marking a combination therefore always
        /// changes its own group, never the default one.
        /// </summary>
        public void SetUserDefined(Boolean value, Standards standard, Guid materialID) {
            int index = tools.IndexOf(standard, materialID, false, false);
            if (index == -1) {
                index = tools.AddGroup(standard, materialID);
            }
            FProperties.PropertyGroups[index].UserDefined = value;
        }
        
        public void Setkhup(double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "Khup");
        }
        
        public void Setkhdown(double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "Khdown");
        }
        
        /// <summary>
        /// The key is built from the sheeting type by ESectionProperties.GetSheetingType. True is
        /// passed here and false in SetKdown, so the two setters write different keys for the same
        /// sheeting type.
        /// </summary>
        public void SetKup(double value, ESheetingType sheetingType, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, ESectionProperties.GetSheetingType(ESectionProperties.gz.tj, sheetingType, true));
        }
        
        public void SetKdown(double value, ESheetingType sheetingType, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, ESectionProperties.GetSheetingType(ESectionProperties.gz.tj, sheetingType, false));
        }
        
        public void SetLinkedUp(Boolean value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "LinkedUp");
        }
        
        public void SetN(double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "N");
        }
        
        /// <summary>
        /// Writes true into the Standards.None group with Guid.Empty as the material. IsOverlay
        /// reads that same slot and reports false when it is missing.
        /// </summary>
        public void SetIsOverlay() {
            SetValue(true, Standards.None, Guid.Empty, "IsOverlay");
        }
        
        public void SetCoating_Thickness(double value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "Coating_Thickness");
        }
        
        /// <summary>
        /// The key is Coating_ForType, not Coating_Type; GetCoating_Type reads the same key.
        /// </summary>
        public void SetCoating_Type(int value, Standards standard, Guid materialID) {
            SetValue(value, standard, materialID, "Coating_ForType");
        }
        
        public double GetSurface(Standards standard, Guid materialID) {
            // Unboxes GetValue's result. A missing key with no handler throws inside GetValue, and
            // a handler that returns null or a non-double makes this unboxing throw. Every other
            // Double getter here behaves the same way.
            double result = (Double)GetValue(standard, materialID, "Surface");
            return result;
        }
        
        public double GetSy(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "S_y");
            return result;
        }
        
        public double GetSz(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "S_z");
            return result;
        }
        
        public double GetIy(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "I_y");
            return result;
        }
        
        public double GetIz(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "I_z");
            return result;
        }
        
        public double GetYs(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "Y_s");
            return result;
        }
        
        public double GetZs(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "Z_s");
            return result;
        }
        
        public double GetIyz(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "I_yz");
            return result;
        }
        
        public double Getalpha(Standards standard, Guid materialID) {
            double result =(Double) GetValue(standard, materialID, "alpha");
            return result;
        }
        
        public double GetWyu(Standards standard, Guid materialID) {
            double result =(Double) GetValue(standard, materialID, "W_yu");
            return result;
        }
        
        public double GetWyb(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "W_yb");
            return result;
        }
        
        public new double GetWzl(Standards standard, Guid materialID) {
            double result =(Double) GetValue(standard, materialID, "W_zl");
            return result;
        }
        
        public new double GetWzr(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "W_zr");
            return result;
        }
        
        public double Getry(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "r_y");
            return result;
        }
        
        public double Getrz(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "r_z");
            return result;
        }
        
        public double GetIpsi(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "I_psi");
            return result;
        }
        
        public double GetIzetha(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "I_zeta");
            return result;
        }
        
        public double GetWply(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "W_ply");
            return result;
        }
        
        public new double GetWplz(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "W_plz");
            return result;
        }
        
        public double GetYplyz(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "Y_plyz");
            return result;
        }
        
        public double GetZplyz(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "Z_plyz");
            return result;
        }
        
        public double GetAvz(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "Avz");
            return result;
        }
        
        public new double GetAvy(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "Avy");
            return result;
        }
        
        public double GetlambdaU(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "lambdaU");
            return result;
        }
        
        public double GetlambdaV(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "lambdaV");
            return result;
        }
        
        public new double GetIT(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "IT");
            return result;
        }
        
        public new double GetIw(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "Iw");
            return result;
        }
        
        public double GetWzethau(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "Wzetau");
            return result;
        }
        
        public double GetWzethab(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "Wzetab");
            return result;
        }
        
        public double GetWpsiu(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "Wpsiu");
            return result;
        }
        
        public double GetWpsib(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "Wpsib");
            return result;
        }
        
        public double GetZplpsizetha(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "Zplpsizeta");
            return result;
        }
        
        public double GetYplpsizetha(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "Yplpsizeta");
            return result;
        }
        
        public double GetWplzetha(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "Wplzeta");
            return result;
        }
        
        public double GetWplpsi(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "Wplpsi");
            return result;
        }
        
        /// <summary>
        /// A stored non-zero SectionClassNCalculationType takes precedence and is returned as the
        /// class. SectionClassN itself is read only when that value is missing or 0, so with a
        /// calculation type of 3 the result is 3 whatever SectionClassN holds. Both reads go
        /// straight to tools and bypass GetValue, so its Standards.None retry and the
        /// PropertyNotFound handler do not apply.
        /// </summary>
        public int GetSectionClassN(Standards standard, Guid materialID) {
            int result;
            int temp;
            if (Exists("SectionClassNCalculationType", standard, materialID, true, true)) {
                temp = tools.GetIntegerValue("SectionClassNCalculationType", standard, materialID);
            } else {
                temp = 0;
            }
            if (temp == 0) {
                result = tools.GetIntegerValue("SectionClassN", standard, materialID);
            } else {
                result = temp;
            }
            return result;
        }
        
        /// <summary>
        /// Same precedence rule as GetSectionClassN, applied to the My class and its calculation
        /// type.
        /// </summary>
        public int GetSectionClassMy(Standards standard, Guid materialID) {
            int result;
            int temp;
            if (Exists("SectionClassMyCalculationType", standard, materialID, true, true)) {
                temp = tools.GetIntegerValue("SectionClassMyCalculationType", standard, materialID);
            } else {
                temp = 0;
            }
            if (temp == 0) {
                result = tools.GetIntegerValue("SectionClassMy", standard, materialID);
            } else {
                result = temp;
            }
            return result;
        }
        
        /// <summary>
        /// Same precedence rule as GetSectionClassN, applied to the Mz class and its calculation
        /// type.
        /// </summary>
        public int GetSectionClassMz(Standards standard, Guid materialID) {
            int result;
            int temp;
            if (Exists("SectionClassMzCalculationType", standard, materialID, true, true)) {
                temp = tools.GetIntegerValue("SectionClassMzCalculationType", standard, materialID);
            } else {
                temp = 0;
            }
            if (temp == 0) {
                result = tools.GetIntegerValue("SectionClassMz", standard, materialID);
            } else {
                result = temp;
            }
            return result;
        }
        
        /// <summary>
        /// Unboxes GetValue's result as int, so the key must be registered as int. A missing key
        /// goes through the usual fallback, handler or exception.
        /// </summary>
        public new int GetSectionClassNCalculationType(Standards standard, Guid materialID) {
            int result = (int)GetValue(standard, materialID, "SectionClassNCalculationType");
            return result;
        }
        
        public new int GetSectionClassMyCalculationType(Standards standard, Guid materialID) {
            int result = (int)GetValue(standard, materialID, "SectionClassMyCalculationType");
            return result;
        }
        
        public new int GetSectionClassMzCalculationType(Standards standard, Guid materialID) {
            int result = (int)GetValue(standard, materialID, "SectionClassMzCalculationType");
            return result;
        }
        
        public new double GetWT(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "WT");
            return result;
        }
        
        public double GetAceffC(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "AceffC");
            return result;
        }
        
        public double GetWeffYu(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "WeffYu");
            return result;
        }
        
        public double GetWeffYb(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "WeffYb");
            return result;
        }
        
        public double GeteNy(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "eNy");
            return result;
        }
        
        public double GetalphaY(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "alphaY");
            return result;
        }
        
        public double GetWeffZu(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "WeffZu");
            return result;
        }
        
        public double GetWeffZb(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "WeffZb");
            return result;
        }
        
        public double GeteNz(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "eNz");
            return result;
        }
        
        public double GetalphaZ(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "alphaZ");
            return result;
        }
        
        public double Getfya(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "fya");
            return result;
        }
        
        public double GetGpm(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "Gpm");
            return result;
        }
        
        public double GetIye(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "Iye");
            return result;
        }
        
        public double GetIze(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "Ize");
            return result;
        }
        
        public double GetVyRd(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "VyRd");
            return result;
        }
        
        public double GetVzRd(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "VzRd");
            return result;
        }
        
        public new double GetAfl(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "Afl");
            return result;
        }
        
        public new double GetIfl(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "Ifl");
            return result;
        }
        
        public double GetWflweb(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "Wflweb");
            return result;
        }
        
        public double GetWfllip(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "Wfllip");
            return result;
        }
        
        public double GetWeffUu(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "WeffUu");
            return result;
        }
        
        public double GetWeffUb(Standards standard, Guid materialID) {
            double result = (Double) GetValue(standard, materialID, "WeffUb");
            return result;
        }
        
        public double GetWeffVl(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "WeffVl");
            return result;
        }
        
        public double GetWeffVr(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "WeffVr");
            return result;
        }
        
        public new double GetFy_Thickness(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "Fy_Thickness");
            return result;
        }
        
        public double GetShearCenterY(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "ShearCenterY");
            return result;
        }
        
        public double GetShearCenterZ(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "ShearCenterZ");
            return result;
        }
        
        public double GetalphaLT(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "alphaLT");
            return result;
        }
        
        public double GetNu(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "Nu");
            return result;
        }
        
        public new double GetMox(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "Mox");
            return result;
        }
        
        public new double GetMoy(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "Moy");
            return result;
        }
        
        public new double GetS(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "S");
            return result;
        }
        
        public new double GetC(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "C");
            return result;
        }
        
        public double GetW(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "W");
            return result;
        }
        
        public new double GetLp(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "Lp");
            return result;
        }
        
        /// <summary>
        /// Does not read a stored Perimeter value, and the standard and material arguments do not
        /// affect the result. It sums the perimeters of all Contour outlines from GetOutlines, with
        /// openings left out, each multiplied by the Perimeter key's conversion factor. Two
        /// outlines of perimeter 0.4 and 0.2 with a factor of 1000 give 600.
        /// </summary>
        public new double GetPerimeter(Standards standard, Guid materialID) {
            double result = 0;
            if ("Perimeter" != null) {
                ArrayList outlines = GetOutlines(SectionQuality.Contour, false);
                
                for (int i = 0; i <= outlines.Count - 1; i++) {
                    Polygon<Vector2> path = (Polygon<Vector2>)outlines[i];
                    result = result + path.Perimeter * ESectionProperties.GetConversionFactor(ESectionProperties.gz.tj, "Perimeter");
                }
            }
            return result;
        }
        
        /// <summary>
        /// Uses the group lookup with the given fallbacks. A combination with no group at all reads
        /// as not user-defined, which lets CalculateSectionProperty run for it.
        /// </summary>
        public Boolean GetUserDefined( Standards standard, Guid materialID, Boolean useDefault = true, Boolean useParent = true) {
            int index = tools.IndexOf(standard, materialID, useDefault, useParent);
            Boolean result;
            if (index == -1) {
                result = false;
            } else {
                result = FProperties.PropertyGroups[index].UserDefined;
            }
            return result;
        }
        
        public double Getkhup(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "Khup");
            return result;
        }
        
        public double Getkhdown(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "Khdown");
            return result;
        }
        
        /// <summary>
        /// Reads the key GetSheetingType builds for this sheeting type; passing true selects the
        /// same key that SetKup writes.
        /// </summary>
        public double GetKup(ESheetingType sheetingType, Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, ESectionProperties.GetSheetingType(ESectionProperties.gz.tj, sheetingType, true));
            return result;
        }
        
        public double GetKdown(ESheetingType sheetingType, Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, ESectionProperties.GetSheetingType(ESectionProperties.gz.tj, sheetingType, false));
            return result;
        }
        
        /// <summary>
        /// A missing flag reads as false instead of reaching the PropertyNotFound handler or the
        /// exception in GetValue.
        /// </summary>
        public new Boolean GetLinkedUp(Standards standard, Guid materialID) {
            bool result;
            if (Exists("LinkedUp", standard, materialID, true, true)) {
                result = (bool)GetValue(standard, materialID, "LinkedUp");
            } else {
                result = false;
            }
            return result;
        }
        
        public double GetN(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "N");
            return result;
        }
        
        /// <summary>
        /// Reads the flag from the Standards.None group with Guid.Empty, the slot SetIsOverlay
        /// writes. A missing flag reads as false.
        /// </summary>
        public Boolean IsOverlay() {
            bool result;
            if (Exists("IsOverlay", Standards.None, Guid.Empty, true, true)) {
                result = (bool)GetValue(Standards.None, Guid.Empty, "IsOverlay", true, true);
            } else {
                result = false;
            }
            return result;
        }
        
        public double GetCoating_Thickness(Standards standard, Guid materialID) {
            double result = (Double)GetValue(standard, materialID, "Coating_Thickness");
            return result;
        }
        
        public new int GetCoating_Type(Standards standard, Guid materialID) {
            int result = (int)GetValue(standard, materialID, "Coating_ForType");
            return result;
        }
        
        /// <summary>
        /// Calculates the IT value.
        /// </summary>
        /// <param name="ListTriangle">The list triangle.</param>
        /// <returns>Double.</returns>
        public virtual Double CalculateIT(List<TTriangle2D > ListTriangle) {
            // Sums sqr4(S) / (40 × (Ix + Iy)) over triangles, where Ix and Iy are each triangle's
            // second moments about its own centroid. Triangles of area 0.001 or less are skipped.
            // The sum starts at 0.00001, so an empty or fully skipped mesh yields that value
            // instead of 0. The method is virtual, and CalculateSectionProperty stores whatever
            // the override returns as IT.
            Double result;
            Double S;
            
            Double calculationIT = 0.00001;
            for (int i = 0; i <= ListTriangle.Count - 1; i++) {
                TSection tempTSec = this;
                S = tempTSec.CalculSurfaceTriangleAvec3Points2D(ListTriangle[i].S1.x, ListTriangle[i].S1.y, ListTriangle[i].S2.x, ListTriangle[i].S2.y, ListTriangle[i].S3.x, ListTriangle[i].S3.y);
                if (S > 0.001) {
                    // computes the centroids
                    doublexy Center = default(doublexy);
                    Center.x = (ListTriangle[i].S1.x + ListTriangle[i].S2.x + ListTriangle[i].S3.x) / 3;
                    Center.y = (ListTriangle[i].S1.y + ListTriangle[i].S2.y + ListTriangle[i].S3.y) / 3;
                    Double Ix = SectionTools.CalculateIxTriangle(ListTriangle[i].S1, ListTriangle[i].S2, ListTriangle[i].S3, Center, Center.y);
                    Double Iy = SectionTools.CalculateIyTriangle(ListTriangle[i].S1, ListTriangle[i].S2, ListTriangle[i].S3, Center, Center.x);
                    calculationIT =calculationIT+ Galretia.Units.MathTools.sqr4(S) / (40 * (Ix + Iy));
                }
            }
            result = calculationIT;
            return result;
        }
        
        /// <summary>
        /// The base shear areas are both 0; CalculateSectionProperty stores whatever an override
        /// returns as Avz and Avy.
        /// </summary>
        public virtual void CalculateAvzAvy(ref Double Avz, ref Double Avy, Standards standard, Guid materialID) {
            
            Avz = 0;
            Avy = 0;
        }
        
        /// <summary>
        /// The base warping value is 0, and CalculateWT below is also 0; the torsion step of
        /// CalculateSectionProperty stores the overrides' results as Iw and WT.
        /// </summary>
        public virtual Double CalculateIw(Standards standard, Guid materialID) {
            Double result = default(Double);
            result = 0;
            return result;
        }
        
        public virtual Double CalculateWT(Standards standard, Guid materialID) {
            Double result = default(Double);
            result = 0;
            return result;
        }
        
        /// <summary>
        /// Without an override, the shear centre is placed at the centroid offsets Ys and Zs, read
        /// back through GetValue. Those values must therefore already be stored, which the
        /// calculation guarantees by this step.
        /// </summary>
        public virtual void CalculateShearCenter(ref Double Y, ref Double Z, Standards standard, Guid materialID) {
            
            Y = GetYs(standard, materialID);
            Z = GetZs(standard, materialID);
        }
        
        /// <summary>
        /// Index i runs 1..4 and is shifted to 0..3, matching the 1-based hIndex used by
        /// setReinforcementLineOverride and GetReinforcementLine.
        /// </summary>
        public void InitReinforcementLineOverride() {
            for (int i = 1; i <= 4; i++) {
                this.FReinforcementLineOverride[(i) - 1] = new doublexy[0];
            }
        }
        
        /// <summary>
        /// hIndex is 1-based (1 upper, 2 lower, 3 left, 4 right). The points are copied element by
        /// element into a new array, so later changes to lPol do not reach the override, and a null
        /// lPol resets the slot to an empty array. An index outside 1..4 throws
        /// IndexOutOfRangeException.
        /// </summary>
        public void setReinforcementLineOverride(int hIndex, doublexy[] lPol) {
            int length = lPol != null ? lPol.Length : 0;
            FReinforcementLineOverride[(hIndex) - 1] = new doublexy[length];
            for (int i = 0; i <= length - 1; i++) {
                FReinforcementLineOverride[(hIndex) - 1][i] = lPol[i];
            }
        }
        
        /// <summary>
        /// Maps the location to a slot, treating any unlisted value as upper, and returns a copy of
        /// the override so callers cannot change the stored points. An empty override gives null.
        /// Example: reinfLeft sets hIndex 3 and reads array slot 2.
        /// </summary>
        public virtual doublexy[] GetReinforcementLine(EReinforcement ReinforcementLocation) {
            int hIndex = default(int);
            
            switch (ReinforcementLocation) {
                case EReinforcement.reinfUpper:
                    hIndex = 1;
                    break;
                case EReinforcement.reinfLower:
                    hIndex = 2;
                    break;
                case EReinforcement.reinfLeft:
                    hIndex = 3;
                    break;
                case EReinforcement.reinfRight:
                    hIndex = 4;
                    break;
                default:
                    hIndex = 1;
                    break;
            }
            doublexy[] result = default(doublexy[]);
            doublexy[] overrideLine = FReinforcementLineOverride[hIndex - 1];
            if ((overrideLine != null ? overrideLine.Length : 0) > 0) {
                result = new doublexy[overrideLine.Length];
                for (int i = 0; i <= overrideLine.Length - 1; i++) {
                    result[i] = overrideLine[i];
                }
            }
            return result;
        }
        
        /// <summary>
        /// Writes the two coordinates as the separate ShearCenterY and ShearCenterZ keys, both with
        /// the same conversion rules as any other Double.
        /// </summary>
        public void SetShearCenter(Double ValueY, Double ValueZ, Standards standard, Guid materialID) {
            SetShearCenterY(ValueY, standard, materialID);
            SetShearCenterZ(ValueZ, standard, materialID);
        }
        
        /// <summary>
        /// Gets the number of properties available.
        /// This number is equal to the number of propertygroups.
        /// </summary>
        /// <returns></returns>
        public int GetNumberofProperties() {
            // The count of property groups; FProperties has to be set before this is called.
            int result = FProperties.PropertyGroups.Count;
            return result;
        }
        
        /// <summary>
        /// Compares the abstract production method with ColdFormed; the Cool property reads this,
        /// and UseXYValues uses it through Cool.
        /// </summary>
        public new Boolean GetColdFormed() {
            Boolean result;
            result = ProductionMethod == ProductionMethodType.ColdFormed;
            return result;
        }
        
        public Boolean GetRolled() {
            Boolean result;
            result = ProductionMethod == ProductionMethodType.Rolled;
            return result;
        }
        
        public Boolean GetWelded() {
            Boolean result;
            result = ProductionMethod == ProductionMethodType.Welded;
            return result;
        }

        public Boolean GetHotFinished() {
            Boolean result;
            result = ProductionMethod == ProductionMethodType.HotFinished;
            return result;
        }
        /// <summary>
        /// Forwards to the abstract getter and setter, so where the value is stored is decided by
        /// the subclass.
        /// </summary>
        [Browsable(false)]
        public ProductionMethodType ProductionMethod {
            get {
                ProductionMethodType result = default(ProductionMethodType);
                result = GetProductionMethod();
                return result;
            }
            set {
                SetProductionMethod(value);
            }
        }
        
        /// <summary>
        /// OnlyArea computes only the surface, AllExceptLambdaUV runs everything except the lambda
        /// step, and All runs everything. The value is kept in FCalcStatus, so FCalcStatus.Assign
        /// in Assign copies it as well.
        /// </summary>
        [Browsable(false)]
        public ESectionCalculationOption CalculationOption {
            
            get {
                ESectionCalculationOption result = default(ESectionCalculationOption);
                result = getcalcoption();
                return result;
            }
            
            set {
                setcalcoption(value);
            }
        }
        
        [Browsable(false)]
        public Boolean Cool {
            get {
                Boolean result = default(Boolean);
                result = GetColdFormed();
                return result;
            }
        }
        
        [Browsable(false)]
        public Boolean Rolled {
            get {
                Boolean result = default(Boolean);
                result = GetRolled();
                return result;
            }
        }
        
        [Browsable(false)]
        public Boolean Welded {
            
            get {
                Boolean result = default(Boolean);
                result = GetWelded();
                return result;
            }
        }
        
        /// <summary>
        /// Runs Initialize and then, unless initObjects is false, installs a fresh
        /// SectionProperties with one default group. SetSection clones it, so the local object is
        /// not the one kept.
        /// </summary>
        public TSection(Boolean initObjects = true) {
            Initialize();
            if (initObjects) {
                // Create default group
                SectionProperties Properties = new SectionProperties();
                AddDefaultPropertyGroup(Properties);
                SetSection(Properties);
            }
        }
        
        /// <summary>
        /// Initializes and takes its properties from s in any form SetSection accepts. Any other
        /// kind of object leaves FProperties and tools unset.
        /// </summary>
        public TSection(object s) {
            Initialize();
            SetSection(s);
        }
        
        /// <summary>
        /// Runs no initialization: the geometry cache, calculation status and tools stay null, and
        /// the reinforcement slots stay null, until Initialize and SetSection or SetData are
        /// called. A call with no arguments binds here, not to the overload with an optional
        /// parameter.
        /// </summary>
        public TSection() {
        }
        
        #region generic methods from the Delphi code
        
        /// <summary>
        /// Resets production method, property groups and reinforcement overrides, in that order.
        /// </summary>
        public void Init(Boolean setAllSizesZero = false) {
            ProductionMethod = ProductionMethodType.Rolled;
            InitProperties();
            InitReinforcementLineOverride();
        }
        
        /// <summary>
        /// Discards every group, including user-defined ones, and leaves a single Standards.None
        /// group holding section class 4 for N, My and Mz. It then resets the calculation status so
        /// the next CalculateSectionProperty recomputes everything. Nothing happens while
        /// FProperties is null.
        /// </summary>
        public void InitProperties() {
            if (FProperties != null) {
                ProductionMethod = ProductionMethodType.Rolled;
                FProperties.PropertyGroups.Clear();
                SectionPropertyGroup propGroup = new SectionPropertyGroup();
                propGroup.Standard = Standards.None;
                FProperties.PropertyGroups.Add(propGroup);
                SetValue(4, Standards.None, Guid.Empty, "SectionClassN");
                SetValue(4, Standards.None, Guid.Empty, "SectionClassMy");
                SetValue(4, Standards.None, Guid.Empty, "SectionClassMz");
                // reset status as all properties are reset too default
                FCalcStatus.Reset();
            }
        }
        
        /// <summary>
        /// Delegates to the static Equals, which handles nulls before comparing property hash codes
        /// and contents.
        /// </summary>
        public Boolean Compare(TSection SectionToCompare, Boolean restricted = true) {
            Boolean result = Equals(TSection.go.sy, this, SectionToCompare);
            return result;
        }
        
        /// <summary>
        /// Distances from the centroid to the outline's extreme edges in each direction.
        /// GetOutlineMax fills the minimum and maximum x into ypos and positive.x, and the minimum
        /// and maximum y into Zpos and positive.y, in the same argument order it uses for XMin,
        /// XMax, YMin and YMax in CalculateSectionProperty. ZzInf and ZyInf therefore equal Zs and
        /// Ys. With Ys = 40 and x from 10 to 110, the centroid is at 50, so ZyInf = 40 and ZySup =
        /// 60.
        /// </summary>
        public void GetMimimumZyAndZz(ref Double ZzSup, ref Double ZzInf, ref Double ZySup, ref Double ZyInf, Standards standard, Guid materialID) {
            Double ypos = 0;
            Double Zpos = 0;
            doublexy positive = default(doublexy);
            TSectionTools.GetOutlineMax(TSectionTools.gx.th, this, ref ypos, ref positive.x, ref Zpos, ref positive.y, SectionQuality.Contour, EUnitType.uDimension);
            doublexy posS;
            posS.x = GetYs(standard, materialID) + ypos;
            posS.y = GetZs(standard, materialID) + Zpos;
            ZzInf = posS.y - Zpos;
            ZzSup = positive.y - posS.y;
            ZyInf = posS.x - ypos;
            ZySup = positive.x - posS.x;
        }
        
        /// <summary>
        /// Computes all properties for one standard and material unless that group is user-defined.
        /// Each step is guarded by an FCalcStatus flag: a step whose flag is clear is computed,
        /// stored through the setters and flagged, while a flagged step has its results read back.
        /// Later steps therefore always work from stored values. recalculate = true clears all
        /// flags first; false continues from the current status, and CalculationComplete skips
        /// everything once all steps are done.
        /// </summary>
        public void CalculateSectionProperty(Standards standard, Guid materialID, Boolean recalculate = true) {
            if (!GetUserDefined(standard, materialID)) {
                
                // procedure added from SECTIONTOOLS.FOR
                // General Conditions
                if (recalculate) {
                    FCalcStatus.Reset();
                }
                if (!FCalcStatus.CalculationComplete()) {
                    // Meshed directly rather than through the cache, in uSectionDimension units,
                    // the same units GetBoundary returns below. Mesh x is the section's y
                    // direction and mesh y its z direction, which is why Ys is measured from XMin
                    // and Zs from YMin.
                    List<TTriangle2D > ListTriangle = TSectionTools.GetMesh(TSectionTools.gx.th, this, SectionQuality.Contour, true, EUnitType.uSectionDimension);
                    doublexy BoundaryMin = default(doublexy);
                    doublexy BoundaryMax = default(doublexy);
                    GetBoundary(ref BoundaryMin, ref BoundaryMax, SectionQuality.Contour, EUnitType.uSectionDimension);
                    Double XMin = BoundaryMin.x;
                    Double YMin = BoundaryMin.y;
                    Double XMax = BoundaryMax.x;
                    Double YMax = BoundaryMax.y;
                    // All and AllExceptLambdaUV run the same sequence apart from the lambda step;
                    // OnlyArea stores only the surface.
                    switch (FCalcStatus.Option) {
                        case ESectionCalculationOption.All:
                            
                            // First: check if Maximum Section Thickness is calculated.
                            if (!(FCalcStatus.ElasticYZStatus.MaximumThickness)) {
                                // Fy_Thickness comes from the subclass's GetMaxThickness and is
                                // stored even when the area later turns out too small.
                                SetFy_Thickness(GetMaxThickness(), standard, materialID);
                                FCalcStatus.ElasticYZStatus.MaximumThickness = true;
                            }
                            // Second: check if Surface is in Database
                            Double sOfC;
                            // A stored area is reused as it is; only a clear Area flag triggers a
                            // fresh sum over the mesh.
                            if (!(FCalcStatus.ElasticYZStatus.Area)) {
                                // If not: Perform calculation
                                CalculateSurface(ListTriangle, out sOfC);
                                SetSurface(sOfC, standard, materialID);
                                FCalcStatus.ElasticYZStatus.Area = true;
                            } else {
                                // If in Database: read data
                                sOfC = GetSurface(standard, materialID);
                            }
                            // Now: check if surface is greater than 0, else no calculation
                            if (sOfC > 0.0001) {
                                Double SY;
                                Double SZ;
                                if (!(FCalcStatus.ElasticYZStatus.SySz)) {
                                    // The moments are taken about the bounding-box edges, so
                                    // dividing by the area gives offsets from XMin and YMin. SY,
                                    // the moment about the line y = YMin, becomes S_y and yields
                                    // Z_s; SZ, about x = XMin, becomes S_z and yields Y_s.
                                    CalculateFirstOrderMoments(ListTriangle, XMin, YMin, out SY, out SZ);
                                    SetSy(SY, standard, materialID);
                                    SetSz(SZ, standard, materialID);
                                    FCalcStatus.ElasticYZStatus.SySz = true;
                                } else {
                                    SY = GetSy(standard, materialID);
                                    SZ = GetSz(standard, materialID);
                                }
                                if (!(FCalcStatus.ElasticYZStatus.YsZs)) {
                                    // Example: SZ = 1,000,000 and an area of 20,000 give Ys = 50
                                    // from the left edge of the box.
                                    SetYs((SZ / sOfC), standard, materialID);
                                    SetZs((SY / sOfC), standard, materialID);
                                    FCalcStatus.ElasticYZStatus.YsZs = true;
                                }
                                
                                doublexy PosS;
                                // Ys and Zs are read back through GetValue rather than taken from
                                // SZ and SY, so this also works when the YsZs step was skipped.
                                // Adding XMin and YMin turns them into absolute mesh coordinates
                                // for the moment and modulus steps.
                                PosS.x = GetYs(standard, materialID) + XMin;
                                PosS.y = GetZs(standard, materialID) + YMin;
                                
                                Double IY;
                                Double IZ;
                                Double Iyz;
                                Double calculation;
                                if (!(FCalcStatus.ElasticYZStatus.IyIzIyzAlpha)) {
                                    
                                    // Second moments about the centroid axes; ry and rz follow as
                                    // square roots of moment over area. For example, IY =
                                    // 8,000,000 and an area of 20,000 give ry = √400 = 20.
                                    CalculateSecondOrderMoments(ListTriangle, PosS.x, PosS.y, out IY, out IZ, out Iyz);
                                    SetIy(IY, standard, materialID);
                                    SetIz(IZ, standard, materialID);
                                    SetIyz(Iyz, standard, materialID);
                                    Setry(Borland.Delphi.Units.System.Sqrt((IY / sOfC)), standard, materialID);
                                    Setrz(Borland.Delphi.Units.System.Sqrt((IZ / sOfC)), standard, materialID);
                                    // Principal angle alpha. It is 0 when the product moment is
                                    // negligible. When IY and IZ agree within 0.1 %, it is 0 if
                                    // Iyz / IY is also small and π/4 otherwise. In the general
                                    // case it is half of arctan(2 Iyz / (IZ - IY)). Example: IY =
                                    // 100, IZ = 50, Iyz = 25 gives arctan(-1) / 2 = -π/8.
                                    if (GeneralTools.CompareReal(Iyz, 0, 1E-05)) {
                                        calculation = 0;
                                    } else if (GeneralTools.CompareReal((IY - IZ) / IY, 0, 0.001)) {
                                        if (GeneralTools.CompareReal(Iyz / IY, 0, 0.001)) {
                                            calculation = 0;
                                        } else {
                                            calculation = System.Math.PI * 0.25;
                                        }
                                    } else {
                                        calculation = Borland.Delphi.Units.System.ArcTan((2 * Iyz / (IZ - IY))) * 0.5;
                                        // The tangent formula fixes the angle only up to π/2, and
                                        // adding π/2 when IZ > IY picks the other solution.
                                        // Example: IY = 50, IZ = 100, Iyz = 25 gives π/8 + π/2 =
                                        // 5π/8.
                                        if (IZ > IY) {
                                            calculation = System.Math.PI * 0.5 + calculation;
                                        }
                                    }
                                    Setalpha(calculation, standard, materialID);
                                    FCalcStatus.ElasticYZStatus.IyIzIyzAlpha = true;
                                } else {
                                    IY = GetIy(standard, materialID);
                                    IZ = GetIz(standard, materialID);
                                    Iyz = GetIyz(standard, materialID);
                                    
                                    // necessary for WyuandWyb
                                    calculation = Getalpha(standard, materialID);
                                }
                                
                                // Determine Wy and Wz
                                // Procedure added from SECTIONTOOLS.FOR
                                // Only done if not already in database!
                                Double divider;
                                if (!(FCalcStatus.ElasticYZStatus.WyuWybWzrWzl)) {
                                    // Elastic moduli divide the moments by the distance from the
                                    // centroid to each bounding-box edge, in the order upper,
                                    // lower, right and left. Example: IY = 8,000,000 with YMax =
                                    // 200 and a centroid height of 100 gives Wyu = 80,000. A
                                    // distance within 1E-05 of zero skips that modulus, leaving
                                    // any earlier stored value in place.
                                    divider = YMax - PosS.y;
                                    if (!GeneralTools.CompareReal(divider, 0, 1E-05)) {
                                        SetWyu((IY / divider), standard, materialID);
                                    }
                                    divider = PosS.y - YMin;
                                    if (!GeneralTools.CompareReal(divider, 0, 1E-05)) {
                                        SetWyb((IY / divider), standard, materialID);
                                    }
                                    divider = XMax - PosS.x;
                                    if (!GeneralTools.CompareReal(divider, 0, 1E-05)) {
                                        SetWzr((IZ / divider), standard, materialID);
                                    }
                                    divider = PosS.x - XMin;
                                    if (!GeneralTools.CompareReal(divider, 0, 1E-05)) {
                                        SetWzl((IZ / divider), standard, materialID);
                                    }
                                    FCalcStatus.ElasticYZStatus.WyuWybWzrWzl = true;
                                }
                                
                                // Determines the section thickness
                                if (!(FCalcStatus.ElasticYZStatus.ItWtDIw)) {
                                    // IT, WT, the shear centre and Iw come from virtual hooks
                                    // whose base versions give the mesh sum, zero, the centroid
                                    // and zero. CalculateShearCenter reads Ys and Zs, which are
                                    // stored by this point.
                                    SetIT( CalculateIT(ListTriangle), standard, materialID);
                                    SetWT(CalculateWT(standard, materialID), standard, materialID);
                                    doublexy ShearCenter = default(doublexy);
                                    CalculateShearCenter(ref ShearCenter.x, ref ShearCenter.y, standard, materialID);
                                    SetShearCenter(ShearCenter.x, ShearCenter.y, standard, materialID);
                                    SetIw(CalculateIw(standard, materialID), standard, materialID);
                                    FCalcStatus.ElasticYZStatus.ItWtDIw = true;
                                }
                                
                                // Determines the plastic Y and Z
                                Double yyyy;
                                Double zzzz;
                                if (!(FCalcStatus.PlasticYZStatus.YplyzZplyz)) {
                                    // Plastic axes from the unrotated mesh. They are stored
                                    // relative to XMin and YMin, and the read-back branch adds
                                    // those offsets again, so yyyy and zzzz are absolute
                                    // coordinates in either branch, as CalculateWpl needs.
                                    CalculatePlasticLines(ListTriangle, XMin, XMax, YMin, YMax, out yyyy, out zzzz);
                                    SetYplyz(yyyy - XMin, standard, materialID);
                                    SetZplyz(zzzz - YMin, standard, materialID);
                                    FCalcStatus.PlasticYZStatus.YplyzZplyz = true;
                                } else {
                                    yyyy = GetYplyz(standard, materialID) +XMin;
                                    zzzz = GetZplyz(standard, materialID) + YMin;
                                }
                                
                                // Determines Wply en Wplz
                                Double temp1X;
                                Double temp1Y;
                                if (!(FCalcStatus.PlasticYZStatus.WplyWplz)) {
                                    CalculateWpl(ListTriangle, yyyy, zzzz, out temp1X, out temp1Y);
                                    SetWply(temp1X, standard, materialID);
                                    SetWplz(temp1Y, standard, materialID);
                                    FCalcStatus.PlasticYZStatus.WplyWplz = true;
                                }
                                
                                // Compute Shear areas, can be overwritten in the different section types
                                if (!(FCalcStatus.PlasticYZStatus.AvzAvy)) {
                                    Double temp2X = 0;
                                    Double temp2Y = 0;
                                    // Shear areas come only from the virtual CalculateAvzAvy; with
                                    // the base version both are stored as 0.
                                    CalculateAvzAvy(ref temp2X, ref temp2Y, standard, materialID);
                                    SetAvz(temp2X, standard, materialID);
                                    SetAvy(temp2Y, standard, materialID);
                                    FCalcStatus.PlasticYZStatus.AvzAvy = true;
                                }

                                // Stays null when rotation is skipped; every use of it further
                                // down sits in a branch that runs only when rotation applies.
                                List<TTriangle2D > ListTriangleUV = null;
                                
                                // checks if rotation can be skipped
                                // necessary for calculating U and V stresses.
                                Boolean skipCalculation = GeneralTools.CompareReal(calculation, 0, 1E-05);
                                Double IU = 0;
                                Double IV = 0;
                                doublexy PosSRot = new doublexy();
                                // When rotating, the mesh is turned by -alpha so the principal
                                // axes become horizontal and vertical. XMin, XMax, YMin and YMax
                                // are then overwritten with the rotated mesh's bounds. Every later
                                // step in this call, including the stored offsets of the u and v
                                // plastic axes, is measured against the rotated box, not the
                                // original one.
                                if (!(skipCalculation)) {
                                    // Rotates the triangles over angle alfa
                                    
                                    ListTriangleUV = TSectionTools.Rotate(TSectionTools.gx.th, ListTriangle, -calculation);
                                    
                                    // PosSRot applies the same rotation by -alpha to the centroid:
                                    // for alpha = π/2, the centroid (3, 4) maps to (0 × 3 + 1 × 4,
                                    // -1 × 3 + 0 × 4) = (4, -3).
                                    PosSRot.x = Borland.Delphi.Units.System.Cos(calculation) * PosS.x + Borland.Delphi.Units.System.Sin(calculation) * PosS.y;
                                    PosSRot.y = -Borland.Delphi.Units.System.Sin(calculation) * PosS.x + Borland.Delphi.Units.System.Cos(calculation) * PosS.y;
                                    // determines max and min values of the rotated triangles
                                    
                                    TSectionTools.GetOutlineMax(TSectionTools.gx.th, ListTriangleUV, ref XMin, ref XMax, ref YMin, ref YMax);
                                }
                                
                                // Computes IU and IV
                                if (!(FCalcStatus.ElasticUVStatus.IpsiIzeta)) {
                                    
                                    if (skipCalculation) {
                                        SetIpsi(GetIy(standard, materialID), standard, materialID);
                                        SetIzetha(GetIz(standard, materialID), standard, materialID);
                                    } else {
                                        // The third output is the product moment in the rotated
                                        // frame; it lands in temp1X and is not stored.
                                        CalculateSecondOrderMoments(ListTriangleUV, PosSRot.x, PosSRot.y, out IU, out IV, out temp1X);
                                        SetIpsi(IU, standard, materialID);
                                        SetIzetha(IV, standard, materialID);
                                    }
                                    FCalcStatus.ElasticUVStatus.IpsiIzeta = true;
                                } else if (!(skipCalculation)) {
                                    // With the step already flagged and rotation applying, IU and
                                    // IV are read back for the moduli below. When rotation is
                                    // skipped they stay 0 and are not needed, because the copy
                                    // branches are used.
                                    IU = GetIpsi(standard, materialID);
                                    IV = GetIzetha(standard, materialID);
                                }
                                
                                // Computes Wpsiu, Wpsib, Wzetau and Wzetab
                                if (!(FCalcStatus.ElasticUVStatus.WzetauWzetabWpsiuWpsib)) {
                                    if (skipCalculation) {
                                        // Without rotation, the u and v moduli are copies: Wzetau
                                        // takes Wzr, Wzetab takes Wzl, Wpsiu takes Wyu and Wpsib
                                        // takes Wyb. The values are read back through GetValue, so
                                        // they must exist for this standard or for Standards.None.
                                        SetWzethau(GetWzr(standard, materialID), standard, materialID);
                                        SetWzethab(GetWzl(standard, materialID), standard, materialID);
                                        SetWpsiu(GetWyu(standard, materialID), standard, materialID);
                                        SetWpsib(GetWyb(standard, materialID), standard, materialID);
                                    } else {
                                        // Same edge-distance rule as for Wy and Wz, using the
                                        // rotated centroid and rotated bounds; a near-zero
                                        // distance again leaves that modulus unset.
                                        divider = YMax - PosSRot.y;
                                        if (!GeneralTools.CompareReal(divider, 0, 1E-05)) {
                                            SetWpsiu((IU / divider), standard, materialID);
                                        }
                                        divider = PosSRot.y - YMin;
                                        if (!GeneralTools.CompareReal(divider, 0, 1E-05)) {
                                            SetWpsib((IU / divider), standard, materialID);
                                        }
                                        divider = XMax - PosSRot.x;
                                        if (!GeneralTools.CompareReal(divider, 0, 1E-05)) {
                                            SetWzethau((IV / divider), standard, materialID);
                                        }
                                        divider = PosSRot.x - XMin;
                                        if (!GeneralTools.CompareReal(divider, 0, 1E-05)) {
                                            SetWzethab((IV / divider), standard, materialID);
                                        }
                                    }
                                    FCalcStatus.ElasticUVStatus.WzetauWzetabWpsiuWpsib = true;
                                }
                                
                                // Determines LambdaU and LambdaV. This Procedure is 400 times faster in the regular VCL form.
                                
                                if (!(FCalcStatus.ElasticUVStatus.LambdaULambdaV)) {
                                    Double lambdaU;
                                    Double lambdaV;
                                    // Izetha goes into the Iu slot and Ipsi into the Iv slot, so
                                    // horizontal cuts divide by Ipsi, the moment about the
                                    // horizontal axis, and vertical cuts divide by Izetha. Without
                                    // rotation the original mesh, absolute centroid and computed
                                    // area are used; with rotation, the rotated mesh, rotated
                                    // centroid and stored surface are used.
                                    if (skipCalculation) {
                                        CalculateLambdasUandV(ListTriangle, PosS, sOfC, GetIzetha(standard, materialID), GetIpsi(standard, materialID), out lambdaU, out lambdaV);
                                    } else {
                                        CalculateLambdasUandV(ListTriangleUV, PosSRot, GetSurface(standard, materialID), GetIzetha(standard, materialID), GetIpsi(standard, materialID), out lambdaU, out lambdaV);
                                    }
                                    // The lambdas are stored even when no cut met material, in
                                    // which case both are 0.
                                    SetlambdaU(lambdaU, standard, materialID);
                                    SetlambdaV(lambdaV, standard, materialID);
                                    FCalcStatus.ElasticUVStatus.LambdaULambdaV = true;
                                }
                                
                                // Computes Yplpsi and Zplpsi
                                if (!(FCalcStatus.PlasticUVStatus.YplpsizetaZplpsizeta)) {
                                    // Without rotation, the u and v plastic values are copies of
                                    // the y and z ones. With rotation, the plastic lines of the
                                    // rotated mesh are found and stored relative to the rotated
                                    // XMin and YMin.
                                    if (skipCalculation) {
                                        SetZplpsizetha(GetZplyz(standard, materialID), standard, materialID);
                                        SetYplpsizetha(GetYplyz(standard, materialID), standard, materialID);
                                    } else {
                                        CalculatePlasticLines(ListTriangleUV, XMin, XMax, YMin, YMax, out yyyy, out zzzz);
                                        SetYplpsizetha(yyyy - XMin, standard, materialID);
                                        SetZplpsizetha(zzzz - YMin, standard, materialID);
                                    }
                                    FCalcStatus.PlasticUVStatus.YplpsizetaZplpsizeta = true;
                                } else if (!(skipCalculation)) {
                                    // Offsets are turned back into absolute rotated coordinates
                                    // for CalculateWpl. Without rotation, yyyy and zzzz keep the y
                                    // and z plastic axes, which the copy branch below does not
                                    // use.
                                    yyyy = GetYplpsizetha(standard, materialID) + XMin;
                                    zzzz = GetZplpsizetha(standard, materialID) + YMin;
                                }
                                
                                
                                // Computes Wplpsi and Wplzeta
                                if (!(FCalcStatus.PlasticUVStatus.WplpsiWplzeta)) {
                                    if (skipCalculation) {
                                        SetWplpsi(GetWply(standard, materialID), standard, materialID);
                                        SetWplzetha(GetWplz(standard, materialID), standard, materialID);
                                    } else {
                                        CalculateWpl(ListTriangleUV, yyyy, zzzz, out temp1X, out temp1Y);
                                        SetWplpsi(temp1X, standard, materialID);
                                        SetWplzetha(temp1Y, standard, materialID);
                                    }
                                    FCalcStatus.PlasticUVStatus.WplpsiWplzeta = true;
                                }
                            }
                            
                            break;
                        case ESectionCalculationOption.OnlyArea:
                            
                            // Always recomputes and stores the area, regardless of the Area flag,
                            // and no other step runs. sOfC is the variable declared in the All
                            // section, because all sections of a switch share one scope.
                            CalculateSurface(ListTriangle, out sOfC);
                            SetSurface(sOfC, standard, materialID);
                            FCalcStatus.ElasticYZStatus.Area = true;
                            break;
                        // Repeats the All sequence step for step except for the lambda step, so a
                        // change to any shared step has to be made in both cases.
                        case ESectionCalculationOption.AllExceptLambdaUV:
                            
                            // First: check if Maximum Section Thickness is calculated.
                            if (!(FCalcStatus.ElasticYZStatus.MaximumThickness)) {
                                SetFy_Thickness(GetMaxThickness(), standard, materialID);
                                FCalcStatus.ElasticYZStatus.MaximumThickness = true;
                            }
                            // Second: check if Surface is in Database
                            if (!(FCalcStatus.ElasticYZStatus.Area)) {
                                // If not: Perform calculation
                                CalculateSurface(ListTriangle, out sOfC);
                                SetSurface(sOfC, standard, materialID);
                                FCalcStatus.ElasticYZStatus.Area = true;
                            } else {
                                // If in Database: read data
                                sOfC = GetSurface(standard, materialID);
                            }
                            // Now: check if surface is greater than 0, else no calculation
                            if (sOfC > 0.0001) {
                                // As in All, a near-zero area ends the calculation with only
                                // Fy_Thickness and the surface stored.
                                Double SY;
                                Double SZ;
                                if (!(FCalcStatus.ElasticYZStatus.SySz)) {
                                    CalculateFirstOrderMoments(ListTriangle, XMin, YMin, out SY, out SZ);
                                    SetSy(SY, standard, materialID);
                                    SetSz(SZ, standard, materialID);
                                    FCalcStatus.ElasticYZStatus.SySz = true;
                                } else {
                                    SY = GetSy(standard, materialID);
                                    SZ = GetSz(standard, materialID);
                                }
                                if (!(FCalcStatus.ElasticYZStatus.YsZs)) {
                                    SetYs((SZ / sOfC), standard, materialID);
                                    SetZs((SY / sOfC), standard, materialID);
                                    FCalcStatus.ElasticYZStatus.YsZs = true;
                                }
                                
                                doublexy PosS;
                                PosS.x = GetYs(standard, materialID) + XMin;
                                PosS.y = GetZs(standard, materialID) + YMin;
                                
                                Double IY;
                                Double IZ;
                                Double Iyz;
                                Double calculation;
                                if (!(FCalcStatus.ElasticYZStatus.IyIzIyzAlpha)) {
                                    CalculateSecondOrderMoments(ListTriangle, PosS.x, PosS.y, out IY, out IZ, out Iyz);
                                    SetIy(IY, standard, materialID);
                                    SetIz(IZ, standard, materialID);
                                    SetIyz(Iyz, standard, materialID);
                                    Setry(Borland.Delphi.Units.System.Sqrt((IY / sOfC)), standard, materialID);
                                    Setrz(Borland.Delphi.Units.System.Sqrt((IZ / sOfC)), standard, materialID);
                                    
                                    if (GeneralTools.CompareReal(Iyz, 0, 1E-05)) {
                                        calculation = 0;
                                    } else if (GeneralTools.CompareReal((IY - IZ) / IY, 0, 0.001)) {
                                        if (GeneralTools.CompareReal(Iyz / IY, 0, 0.001)) {
                                            calculation = 0;
                                        } else {
                                            calculation = System.Math.PI * 0.25;
                                        }
                                    } else {
                                        calculation = Borland.Delphi.Units.System.ArcTan((2 * Iyz / (IZ - IY))) * 0.5;
                                        if (IZ > IY) {
                                            calculation = System.Math.PI * 0.5 + calculation;
                                        }
                                    }
                                    // writes Alpha to Database
                                    Setalpha(calculation, standard, materialID);
                                    
                                    FCalcStatus.ElasticYZStatus.IyIzIyzAlpha = true;
                                } else {
                                    IY = GetIy(standard, materialID);
                                    IZ = GetIz(standard, materialID);
                                    Iyz = GetIyz(standard, materialID);
                                    calculation = Getalpha(standard, materialID);
                                }
                                
                                // Determine Wy and Wz
                                // Procedure added from SECTIONTOOLS.FOR
                                // Only done if not already in database!
                                Double divider;
                                if (!(FCalcStatus.ElasticYZStatus.WyuWybWzrWzl)) {
                                    divider = YMax - PosS.y;
                                    if (!GeneralTools.CompareReal(divider, 0, 1E-05)) {
                                        SetWyu((IY / divider), standard, materialID);
                                    }
                                    divider = PosS.y - YMin;
                                    if (!GeneralTools.CompareReal(divider, 0, 1E-05)) {
                                        SetWyb((IY / divider), standard, materialID);
                                    }
                                    divider = XMax - PosS.x;
                                    if (!GeneralTools.CompareReal(divider, 0, 1E-05)) {
                                        SetWzr((IZ / divider), standard, materialID);
                                    }
                                    divider = PosS.x - XMin;
                                    if (!GeneralTools.CompareReal(divider, 0, 1E-05)) {
                                        SetWzl((IZ / divider), standard, materialID);
                                    }
                                    FCalcStatus.ElasticYZStatus.WyuWybWzrWzl = true;
                                }
                                
                                // Determines the section thickness
                                if (!(FCalcStatus.ElasticYZStatus.ItWtDIw)) {
                                    SetIT( CalculateIT(ListTriangle), standard, materialID);
                                    SetWT(CalculateWT(standard, materialID), standard, materialID);
                                    doublexy ShearCenter = default(doublexy);
                                    CalculateShearCenter(ref ShearCenter.x, ref ShearCenter.y, standard, materialID);
                                    SetShearCenter(ShearCenter.x, ShearCenter.y, standard, materialID);
                                    SetIw(CalculateIw(standard, materialID), standard, materialID);
                                    FCalcStatus.ElasticYZStatus.ItWtDIw = true;
                                }
                                
                                // Determines the plastic Y and Z
                                Double yyyy;
                                Double zzzz;
                                if (!(FCalcStatus.PlasticYZStatus.YplyzZplyz)) {
                                    CalculatePlasticLines(ListTriangle, XMin, XMax, YMin, YMax, out yyyy, out zzzz);
                                    SetYplyz(yyyy - XMin, standard, materialID);
                                    SetZplyz(zzzz - YMin, standard, materialID);
                                    FCalcStatus.PlasticYZStatus.YplyzZplyz = true;
                                } else {
                                    yyyy = GetYplyz(standard, materialID) + XMin;
                                    zzzz = GetZplyz(standard, materialID) + YMin;
                                }
                                
                                // Determines Wply en Wplz
                                Double temp1X;
                                Double temp1Y;
                                if (!(FCalcStatus.PlasticYZStatus.WplyWplz)) {
                                    CalculateWpl(ListTriangle, yyyy, zzzz, out temp1X, out temp1Y);
                                    SetWply(temp1X, standard, materialID);
                                    SetWplz(temp1Y, standard, materialID);
                                    FCalcStatus.PlasticYZStatus.WplyWplz = true;
                                }
                                
                                // Compute Shear areas, can be overwritten in the different section types
                                if (!(FCalcStatus.PlasticYZStatus.AvzAvy)) {
                                    Double temp2X = 0;
                                    Double temp2Y = 0;
                                    CalculateAvzAvy(ref temp2X, ref temp2Y, standard, materialID);
                                    SetAvz(temp2X, standard, materialID);
                                    SetAvy(temp2Y, standard, materialID);
                                    FCalcStatus.PlasticYZStatus.AvzAvy = true;
                                }
                                
                                List<TTriangle2D > ListTriangleUV = null;
                                
                                // checks if rotation can be skipped
                                // necessary for calculating U and V stresses.
                                Boolean skipCalculation = GeneralTools.CompareReal(calculation, 0, 1E-05);
                                Double IU = 0;
                                Double IV = 0;
                                doublexy PosSRot = new doublexy();
                                if (!(skipCalculation)) {
                                    // Rotates the triangles over angle alfa
                                    
                                    ListTriangleUV = TSectionTools.Rotate(TSectionTools.gx.th, ListTriangle, -calculation);
                                    
                                    PosSRot.x = Borland.Delphi.Units.System.Cos(calculation) * PosS.x + Borland.Delphi.Units.System.Sin(calculation) * PosS.y;
                                    PosSRot.y = -Borland.Delphi.Units.System.Sin(calculation) * PosS.x + Borland.Delphi.Units.System.Cos(calculation) * PosS.y;
                                    // determines max and min values of the rotated triangles
                                    
                                    TSectionTools.GetOutlineMax(TSectionTools.gx.th, ListTriangleUV, ref XMin, ref XMax, ref YMin, ref YMax);
                                }
                                
                                // Computes IU and IV
                                if (!(FCalcStatus.ElasticUVStatus.IpsiIzeta)) {
                                    
                                    if (skipCalculation) {
                                        SetIpsi(GetIy(standard, materialID), standard, materialID);
                                        SetIzetha(GetIz(standard, materialID), standard, materialID);
                                    } else {
                                        CalculateSecondOrderMoments(ListTriangleUV, PosSRot.x, PosSRot.y, out IU, out IV, out temp1X);
                                        SetIpsi(IU, standard, materialID);
                                        SetIzetha(IV, standard, materialID);
                                    }
                                    FCalcStatus.ElasticUVStatus.IpsiIzeta = true;
                                } else if (!(skipCalculation)) {
                                    IU = GetIpsi(standard, materialID);
                                    IV = GetIzetha(standard, materialID);
                                }
                                
                                // Computes Wpsiu, Wpsib, Wzetau and Wzetab
                                if (!(FCalcStatus.ElasticUVStatus.WzetauWzetabWpsiuWpsib)) {
                                    if (skipCalculation) {
                                        SetWzethau(GetWzr(standard, materialID), standard, materialID);
                                        SetWzethab(GetWzl(standard, materialID), standard, materialID);
                                        SetWpsiu(GetWyu(standard, materialID), standard, materialID);
                                        SetWpsib(GetWyb(standard, materialID), standard, materialID);
                                    } else {
                                        divider = YMax - PosSRot.y;
                                        if (!GeneralTools.CompareReal(divider, 0, 1E-05)) {
                                            SetWpsiu((IU / divider), standard, materialID);
                                        }
                                        divider = PosSRot.y - YMin;
                                        if (!GeneralTools.CompareReal(divider, 0, 1E-05)) {
                                            SetWpsib((IU / divider), standard, materialID);
                                        }
                                        divider = XMax - PosSRot.x;
                                        if (!GeneralTools.CompareReal(divider, 0, 1E-05)) {
                                            SetWzethau((IV / divider), standard, materialID);
                                        }
                                        divider = PosSRot.x - XMin;
                                        if (!GeneralTools.CompareReal(divider, 0, 1E-05)) {
                                            SetWzethab((IV / divider), standard, materialID);
                                        }
                                    }
                                    FCalcStatus.ElasticUVStatus.WzetauWzetabWpsiuWpsib = true;
                                }
                                
                                // Computes Yplpsi and Zplpsi
                                if (!(FCalcStatus.PlasticUVStatus.YplpsizetaZplpsizeta)) {
                                    if (skipCalculation) {
                                        SetZplpsizetha(GetZplyz(standard, materialID), standard, materialID);
                                        SetYplpsizetha(GetYplyz(standard, materialID), standard, materialID);
                                    } else {
                                        CalculatePlasticLines(ListTriangleUV, XMin, XMax, YMin, YMax, out yyyy, out zzzz);
                                        SetYplpsizetha(yyyy - XMin, standard, materialID);
                                        SetZplpsizetha(zzzz - YMin, standard, materialID);
                                    }
                                    FCalcStatus.PlasticUVStatus.YplpsizetaZplpsizeta = true;
                                } else if (!(skipCalculation)) {
                                    yyyy = GetYplpsizetha(standard, materialID) + XMin;
                                    zzzz = GetZplpsizetha(standard, materialID) + YMin;
                                }
                                
                                // Computes Wplpsi and Wplzeta
                                if (!(FCalcStatus.PlasticUVStatus.WplpsiWplzeta)) {
                                    if (skipCalculation) {
                                        SetWplpsi(GetWply(standard, materialID), standard, materialID);
                                        SetWplzetha(GetWplz(standard, materialID), standard, materialID);
                                    } else {
                                        CalculateWpl(ListTriangleUV, yyyy, zzzz, out temp1X, out temp1Y);
                                        SetWplpsi(temp1X, standard, materialID);
                                        SetWplzetha(temp1Y, standard, materialID);
                                    }
                                    FCalcStatus.PlasticUVStatus.WplpsiWplzeta = true;
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Runs the calculation once per property group, using the group's standard and the
        /// ReplacedWith of its first material override, or Guid.Empty when the group has no
        /// overrides. FCalcStatus is shared, so with recalculate false the flags set while
        /// computing one group also hold for the next; that group's flagged steps are read back
        /// rather than computed.
        /// </summary>
        public void CalculateSectionProperty(Boolean recalculate = true) {
            // go through all property groups
            for (int i = 0; i <= FProperties.PropertyGroups.Count - 1; i++) {
                Guid material = Guid.Empty;
                // See if we can find a default material
                if (FProperties.PropertyGroups[i].MaterialOverrides.Count > 0) {
                    material = FProperties.PropertyGroups[i].MaterialOverrides[0].ReplacedWith;
                }
                CalculateSectionProperty(FProperties.PropertyGroups[i].Standard, material, recalculate);
            }
        }
        
        /// <summary>
        /// Centroid of the mesh as a running area-weighted average of triangle centres, skipping
        /// triangles under 1E-07; the bounds are returned alongside in uSectionDimension units.
        /// Example: area 2 at (1, 0) gives (1, 0), then area 6 at (5, 0) gives 1 × 2/8 + 5 × 6/8 =
        /// 4. An empty mesh, or one made only of skipped triangles, gives (0, 0).
        /// </summary>
        public void DetermineGxAndGy(ref Double Gx, ref Double Gy, ref Double XMin, ref Double YMin, ref Double XMax, ref Double YMax) {
            // Gets Mesh
            List<TTriangle2D > ListTriangle = TSectionTools.GetMesh(TSectionTools.gx.th, this, SectionQuality.Contour, true, EUnitType.uSectionDimension);
            Double TotalS = 0;
            doublexy Centrum = default(doublexy);
            doublexy BoundaryMin = default(doublexy);
            doublexy BoundaryMax = default(doublexy);
            GetBoundary(ref BoundaryMin, ref BoundaryMax, SectionQuality.Contour, EUnitType.uSectionDimension);
            XMin = BoundaryMin.x;
            YMin = BoundaryMin.y;
            XMax = BoundaryMax.x;
            YMax = BoundaryMax.y;
            if (ListTriangle.Count > 0) {
                TotalS = 0;
                Centrum.x = 0;
                Centrum.y = 0;
                for (int i = 0; i <= ListTriangle.Count - 1; i++) {
                    TSection tempTSec = this;
                    Double S = tempTSec.CalculSurfaceTriangleAvec3Points2D(ListTriangle[i].S1.x, ListTriangle[i].S1.y, ListTriangle[i].S2.x, ListTriangle[i].S2.y, ListTriangle[i].S3.x, ListTriangle[i].S3.y);
                    if (S > 0.0000001) {
                        doublexy Center = default(doublexy);
                        Center = SectionTools.GetTriangleCenter(ListTriangle[i].S1, ListTriangle[i].S2, ListTriangle[i].S3);
                        Centrum.x = Centrum.x * TotalS / (TotalS + S) + Center.x * S / (TotalS + S);
                        Centrum.y = Centrum.y * TotalS / (TotalS + S) + Center.y * S / (TotalS + S);
                        TotalS = TotalS + S;
                    }
                }
            } else {
                Centrum.x = 0;
                Centrum.y = 0;
            }
            Gx = Centrum.x;
            Gy = Centrum.y;
        }
        
        /// <summary>
        /// Draws the mesh in grey, the global Y and Z arrows, the centroid axes and, when alpha is
        /// not zero, the principal axes labelled U and V. Nothing is drawn, not even the
        /// background, unless the mesh has triangles and Y_s, Z_s and alpha exist for the section's
        /// DefaultMaterial. All values are read for DefaultMaterial. Every pixel offset goes
        /// through Scaled, so GlobalScale enlarges margins, line widths and fonts together.
        /// </summary>
        public void PaintSection(Borland.Vcl.TCanvas ACanvas, int H, int W, Borland.Vcl.TColor BackGroundColor, double GlobalScale, Standards standard, Guid materialID, Boolean NormControl = false) {

            PaintContext context = default(PaintContext);
            context.GlobalScale = GlobalScale;
            context.W = W;
            context.H = H;
            
            List<TTriangle2D > ListTriangle = TSectionTools.GetMesh(TSectionTools.gx.th, this, SectionQuality.Contour, true, EUnitType.uSectionDimension);
            doublexy BoundaryMin = default(doublexy);
            doublexy BoundaryMax = default(doublexy);
            GetBoundary(ref BoundaryMin, ref BoundaryMax, SectionQuality.Contour, EUnitType.uSectionDimension);
            context.XMin = BoundaryMin.x;
            context.YMin = BoundaryMin.y;
            context.XMax = BoundaryMax.x;
            context.YMax = BoundaryMax.y;
            
            if (ListTriangle.Count > 0 && Exists("Y_s", standard, DefaultMaterial, true, true) && Exists("Z_s", standard, DefaultMaterial, true, true) && Exists("alpha", standard, DefaultMaterial, true, true)) {
                // clears canvas
                ACanvas.Pen.Color = BackGroundColor;
                ACanvas.Brush.Color = BackGroundColor;
                ACanvas.Rectangle(0, 0, context.W, context.H);
                
                // draw section
                ACanvas.Pen.Color = (Borland.Vcl.TColor)0x808080;
                ACanvas.Brush.Color = (Borland.Vcl.TColor)0x808080;
                ACanvas.Pen.Width = Scaled(ref context, 1);
                
                // A margin of 50 scaled pixels is left, and the smaller of the two axis scales
                // keeps the aspect ratio. Example: W = 450 with a box width of 100 gives 4, H =
                // 350 with a box height of 200 gives 1.5, so the scale is 1.5. A zero-width or
                // zero-height box yields an infinite or NaN scale, which falls back to 0.0001.
                double scaleX = (context.W - Scaled(ref context, 50)) / (context.XMax - context.XMin);
                double scaleY = (context.H - Scaled(ref context, 50)) / (context.YMax - context.YMin);
                if (!double.IsNaN(scaleX) && !double.IsInfinity(scaleX) && !double.IsNaN(scaleY) && !double.IsInfinity(scaleY)) {
                    context.scale = Borland.Vcl.Units.Math.Min(scaleX, scaleY);
                } else {
                    context.scale = 0.0001;
                }
                
                TTriangle2D temp = default(TTriangle2D);
                Borland.Vcl.TPoint[] points = new Borland.Vcl.TPoint[3];
                for (int i = 0; i <= ListTriangle.Count - 1; i++) {
                    temp = ListTriangle[i];
                    // Each triangle is mapped to pixels through the shared context and drawn as a
                    // filled polygon with the grey pen and brush.
                    points[0].X = ToScreenX(ref context, temp.S1.x);
                    points[0].Y = ToScreenY(ref context, temp.S1.y);
                    points[1].X = ToScreenX(ref context, temp.S2.x);
                    points[1].Y = ToScreenY(ref context, temp.S2.y);
                    points[2].X = ToScreenX(ref context, temp.S3.x);
                    points[2].Y = ToScreenY(ref context, temp.S3.y);
                    ACanvas.Polygon(points);
                }
                
                // draw black lines and dims
                ACanvas.Pen.Color = (Borland.Vcl.TColor)0x000000;
                ACanvas.Brush.Color = BackGroundColor;
                ACanvas.Font.Size = Scaled(ref context, 8);
                
                // The small Y and Z arrows start at the lower corner of the bounding box and are
                // 20 scaled pixels long. The Z arrow points up because screen y grows downwards,
                // so it subtracts from y.
                if (!(NormControl)) {
                    ACanvas.MoveTo(ToScreenX(ref context, context.XMin), ToScreenY(ref context, context.YMin));
                    ACanvas.LineTo(ToScreenX(ref context, context.XMin) + Scaled(ref context, 20), ToScreenY(ref context, context.YMin));
                    ACanvas.MoveTo(ToScreenX(ref context, context.XMin), ToScreenY(ref context, context.YMin));
                    ACanvas.LineTo(ToScreenX(ref context, context.XMin), ToScreenY(ref context, context.YMin) - Scaled(ref context, 20));
                    ACanvas.TextOut((int)(ToScreenX(ref context, context.XMin) - (long)System.Math.Round((double)ACanvas.TextWidth("Z")) - 2), ToScreenY(ref context, context.YMin) - Scaled(ref context, 20) - ACanvas.TextHeight("Z"), "Z");
                    ACanvas.TextOut(ToScreenX(ref context, context.XMin) + Scaled(ref context, 20), ToScreenY(ref context, context.YMin) + Scaled(ref context, 2), "Y");
                }

                Borland.Vcl.TPoint PosSpoint = default(Borland.Vcl.TPoint);
                // The centroid is stored as offsets from the box's lower corner, so XMin and YMin
                // are added back before mapping it to the screen.
                PosSpoint.X = ToScreenX(ref context, context.XMin + GetYs(standard, DefaultMaterial));
                PosSpoint.Y = ToScreenY(ref context, context.YMin + GetZs(standard, DefaultMaterial));
                
                // The centroid axes span the whole canvas, inset by 10 scaled pixels on each side.
                ACanvas.MoveTo(PosSpoint.X, Scaled(ref context, 10));
                ACanvas.LineTo(PosSpoint.X, context.H - Scaled(ref context, 10));
                ACanvas.MoveTo(Scaled(ref context, 10), PosSpoint.Y);
                ACanvas.LineTo(context.W - Scaled(ref context, 10), PosSpoint.Y);
                
                // give marks local coordinate system
                ACanvas.TextOut(PosSpoint.X + Scaled(ref context, 2), Scaled(ref context, 5), "Z'");
                ACanvas.TextOut(context.W - Scaled(ref context, 10) - ACanvas.TextWidth("Y'"), PosSpoint.Y + Scaled(ref context, 2), "Y'");
                
                if (!GeneralTools.CompareReal(Getalpha(standard, DefaultMaterial), 0.0, 0.0001)) {
                    ACanvas.Pen.Color = (Borland.Vcl.TColor)0x1919C8;
                    // k is four times the larger canvas side (shifting an int left by 2 multiplies
                    // it by 4), so lines of half-length k through the centroid run far past every
                    // edge before clipping. W = 400 and H = 300 give k = 1600.
                    Double k = Borland.Vcl.Units.Math.Max(context.H << 2, context.W << 2);

                    Borland.Vcl.TPoint firstLine1 = default(Borland.Vcl.TPoint);
                    Borland.Vcl.TPoint secondLine1 = default(Borland.Vcl.TPoint);
                    // The first principal axis runs along (cos alpha, -sin alpha) in pixels, which
                    // is (cos alpha, sin alpha) in section coordinates once the downward screen y
                    // is accounted for. The second uses (sin alpha, cos alpha) on screen,
                    // perpendicular to it.
                    firstLine1.X = (int)(PosSpoint.X - (long)System.Math.Round(Borland.Delphi.Units.System.Cos(Getalpha(standard, DefaultMaterial)) * k));
                    firstLine1.Y = (int)(PosSpoint.Y + (long)System.Math.Round(Borland.Delphi.Units.System.Sin(Getalpha(standard, DefaultMaterial)) * k));
                    secondLine1.X = (int)(PosSpoint.X + (long)System.Math.Round(Borland.Delphi.Units.System.Cos(Getalpha(standard, DefaultMaterial)) * k));
                    secondLine1.Y = (int)(PosSpoint.Y - (long)System.Math.Round(Borland.Delphi.Units.System.Sin(Getalpha(standard, DefaultMaterial)) * k));

                    Borland.Vcl.TPoint firstLine2 = default(Borland.Vcl.TPoint);
                    Borland.Vcl.TPoint secondLine2 = default(Borland.Vcl.TPoint);
                    firstLine2.X = (int)(PosSpoint.X - (long)System.Math.Round(Borland.Delphi.Units.System.Sin(Getalpha(standard, DefaultMaterial)) * k));
                    firstLine2.Y = (int)(PosSpoint.Y - (long)System.Math.Round(Borland.Delphi.Units.System.Cos(Getalpha(standard, DefaultMaterial)) * k));
                    secondLine2.X = (int)(PosSpoint.X + (long)System.Math.Round(Borland.Delphi.Units.System.Sin(Getalpha(standard, DefaultMaterial)) * k));
                    secondLine2.Y = (int)(PosSpoint.Y + (long)System.Math.Round(Borland.Delphi.Units.System.Cos(Getalpha(standard, DefaultMaterial)) * k));

                    var Point1 = firstLine1;
                    var Point2 = secondLine1;
                    var Point3 = firstLine2;
                    var Point4 = secondLine2;

                    // First clipping pass: an end beyond the left or right margin is moved onto
                    // it, with y found by linear interpolation along the unclipped segment.
                    // Example: ends (-100, 0) and (300, 400) with a margin of 10 have slope 1, so
                    // the first end becomes (10, 110). Lines whose ends share x skip this pass,
                    // which avoids a division by zero.
                    if (!GeneralTools.CompareReal(Point2.X, Point1.X, 0.0001)) {
                        if (Point1.X < Scaled(ref context, 10)) {
                            firstLine1.X = Scaled(ref context, 10);
                            firstLine1.Y = (int)((long)System.Math.Round(Point1.Y + ((double)(Point2.Y - Point1.Y) / (double)(Point2.X - Point1.X) * (Scaled(ref context, 10) - Point1.X))));
                        } else if (Point1.X > context.W - Scaled(ref context, 10)) {
                            firstLine1.X = context.W - Scaled(ref context, 10);
                            firstLine1.Y = (int)((long)System.Math.Round(Point1.Y + (double)(Point2.Y - Point1.Y) / (double)(Point2.X - Point1.X) * (context.W - Scaled(ref context, 10) - Point1.X)));
                        }
                        if (Point2.X < Scaled(ref context, 10)) {
                            secondLine1.X = Scaled(ref context, 10);
                            secondLine1.Y = (int)((long)System.Math.Round(Point1.Y + ((double)(Point2.Y - Point1.Y) / (double)(Point2.X - Point1.X)) * (Scaled(ref context, 10) - Point1.X)));
                        } else if (Point2.X > context.W - Scaled(ref context, 10)) {
                            secondLine1.X = context.W - Scaled(ref context, 10);
                            secondLine1.Y = (int)((long)System.Math.Round(Point1.Y + ((double)(Point2.Y - Point1.Y) / (double)(Point2.X - Point1.X)) * (context.W - Scaled(ref context, 10) - Point1.X)));
                        }
                    }
                    
                    if (!GeneralTools.CompareReal(Point4.X, Point3.X, 0.0001)) {
                        if (Point3.X < Scaled(ref context, 10)) {
                            firstLine2.X = Scaled(ref context, 10);
                            firstLine2.Y = (int)((long)System.Math.Round(Point3.Y + ((double)(Point4.Y - Point3.Y) / (double)(Point4.X - Point3.X)) * (Scaled(ref context, 10) - Point3.X)));
                        } else if (Point3.X > context.W - Scaled(ref context, 10)) {
                            firstLine2.X = context.W - Scaled(ref context, 10);
                            firstLine2.Y = (int)((long)System.Math.Round(Point3.Y + ((double)(Point4.Y - Point3.Y) / (double)(Point4.X - Point3.X)) * (context.W - Scaled(ref context, 10) - Point3.X)));
                        }
                        if (Point4.X < Scaled(ref context, 10)) {
                            secondLine2.X = Scaled(ref context, 10);
                            secondLine2.Y = (int)((long)System.Math.Round(Point3.Y + ((double)(Point4.Y - Point3.Y) / (double)(Point4.X - Point3.X)) * (Scaled(ref context, 10) - Point3.X)));
                        } else if (Point4.X > context.W - Scaled(ref context, 10)) {
                            secondLine2.X = context.W - Scaled(ref context, 10);
                            secondLine2.Y = (int)((long)System.Math.Round(Point3.Y + ((double)(Point4.Y - Point3.Y) / (double)(Point4.X - Point3.X)) * (context.W - Scaled(ref context, 10) - Point3.X)));
                        }
                    }
                    
                    // The second pass starts from the x-clipped ends and moves any end beyond the
                    // top or bottom margin onto it, interpolating x the same way. Lines whose ends
                    // share y skip this pass.
                    Point1 = firstLine1;
                    Point2 = secondLine1;
                    Point3 = firstLine2;
                    Point4 = secondLine2;
                    if (!GeneralTools.CompareReal(Point1.Y, Point2.Y, 0.0001)) {
                        if (Point1.Y < Scaled(ref context, 10)) {
                            firstLine1.X = (int)((long)System.Math.Round(Point1.X + ((double)(Point2.X - Point1.X) / (double)(Point2.Y - Point1.Y)) * (Scaled(ref context, 10) - Point1.Y)));
                            firstLine1.Y = Scaled(ref context, 10);
                        } else if (Point1.Y > context.H - Scaled(ref context, 10)) {
                            firstLine1.X = (int)((long)System.Math.Round(Point1.X + ((double)(Point2.X - Point1.X) / (double)(Point2.Y - Point1.Y)) * (context.H - Scaled(ref context, 10) - Point1.Y)));
                            firstLine1.Y = context.H - Scaled(ref context, 10);
                        }
                        if (Point2.Y < Scaled(ref context, 10)) {
                            secondLine1.X = (int)((long)System.Math.Round(Point1.X + ((double)(Point2.X - Point1.X) / (double)(Point2.Y - Point1.Y)) * (Scaled(ref context, 10) - Point1.Y)));
                            secondLine1.Y = Scaled(ref context, 10);
                        } else if (Point2.Y > context.H - Scaled(ref context, 10)) {
                            secondLine1.X = (int)((long)System.Math.Round(Point1.X + ((double)(Point2.X - Point1.X) / (double)(Point2.Y - Point1.Y)) * (context.H - Scaled(ref context, 10) - Point1.Y)));
                            secondLine1.Y = context.H - Scaled(ref context, 10);
                        }
                    }
                    if (!GeneralTools.CompareReal(Point3.Y, Point4.Y, 0.0001)) {
                        if (Point3.Y < Scaled(ref context, 10)) {
                            firstLine2.X = (int)((long)System.Math.Round(Point3.X + ((double)(Point4.X - Point3.X) / (double)(Point4.Y - Point3.Y)) * (Scaled(ref context, 10) - Point3.Y)));
                            firstLine2.Y = Scaled(ref context, 10);
                        } else if (Point3.Y > context.H - Scaled(ref context, 10)) {
                            firstLine2.X = (int)((long)System.Math.Round(Point3.X + ((double)(Point4.X - Point3.X) / (double)(Point4.Y - Point3.Y)) * (context.H - Scaled(ref context, 10) - Point3.Y)));
                            firstLine2.Y = context.H - Scaled(ref context, 10);
                        }
                        if (Point4.Y < Scaled(ref context, 10)) {
                            secondLine2.X = (int)((long)System.Math.Round(Point3.X + ((double)(Point4.X - Point3.X) / (double)(Point4.Y - Point3.Y)) * (Scaled(ref context, 10) - Point3.Y)));
                            secondLine2.Y = Scaled(ref context, 10);
                        } else if (Point4.Y > context.H - Scaled(ref context, 10)) {
                            secondLine2.X = (int)((long)System.Math.Round(Point3.X + ((double)(Point4.X - Point3.X) / (double)(Point4.Y - Point3.Y)) * (context.H - Scaled(ref context, 10) - Point3.Y)));
                            secondLine2.Y = context.H - Scaled(ref context, 10);
                        }
                    }
                    
                    // draw principal axes
                    ACanvas.MoveTo(firstLine1.X, firstLine1.Y);
                    ACanvas.LineTo(secondLine1.X, secondLine1.Y);
                    ACanvas.MoveTo(firstLine2.X, firstLine2.Y);
                    ACanvas.LineTo(secondLine2.X, secondLine2.Y);

                    // mark U and V
                    Double Temp4 = 180 * Getalpha(standard, DefaultMaterial) / System.Math.PI;
                    // alpha in degrees chooses where the labels go; only values of 360 or more are
                    // reduced, after rounding, so negative angles keep their sign and fall into
                    // the last branch. Near 0° (0 to 5, or above 353) V is pulled left, and near
                    // 90° (83 to 95) U is pulled left. For alpha = π/2 the value is 90, so U is
                    // drawn 14 - 7 = 7 scaled pixels left of its line end.
                    if (Temp4 >= 360) {
                        Temp4 = (long)System.Math.Round(Temp4) % 360;
                    }
                    if (Temp4 >= 0 && Temp4 < 5 || Temp4 > 353 && Temp4 < 360) {
                        if (Temp4 > 353) {
                            ACanvas.TextOut(secondLine1.X, secondLine1.Y, "U");
                            ACanvas.TextOut((int)(firstLine2.X - Scaled(ref context, 14) + (long)System.Math.Round(Temp4 - 353)), firstLine2.Y, "V");
                        } else {
                            ACanvas.TextOut(secondLine1.X, secondLine1.Y, "U");
                            ACanvas.TextOut(firstLine2.X - Scaled(ref context, 8), firstLine2.Y, "V");
                        }
                    } else if (Temp4 > 83 && Temp4 < 95) {
                        ACanvas.TextOut((int)(secondLine1.X - Scaled(ref context, 14) + (long)System.Math.Round(Temp4 - 83)), secondLine1.Y, "U");
                        ACanvas.TextOut(firstLine2.X, firstLine2.Y, "V");
                    } else {
                        ACanvas.TextOut(secondLine1.X, secondLine1.Y, "U");
                        ACanvas.TextOut(firstLine2.X, firstLine2.Y, "V");
                    }
                }
            }
        }
        
        /// <summary>
        /// Copies properties (cloned by SetSection), calculation status, production method and ID
        /// from another section. The geometry cache is rebuilt as a fresh list, filled with clones
        /// of the source's entries or left empty when withGeometry is false. Any exception is shown
        /// in a message box and swallowed, which leaves in place whatever was copied before it.
        /// </summary>
        public virtual void Assign(TSection SectionToCopy, Boolean withGeometry = true) {
            try {
                if (SectionToCopy.FProperties == null) {
                    SetSection(null);
                } else {
                    SetSection(SectionToCopy.FProperties.Clone());
                }
                // Copying the status together with the values means a later calculation without
                // recalculate reuses the copied results instead of recomputing them.
                FCalcStatus.Assign(SectionToCopy.FCalcStatus);
                this.ProductionMethod = SectionToCopy.ProductionMethod;
                this.ID = SectionToCopy.ID;
                FGeometryCache = new ArrayList();
                if (withGeometry) {
                    for (int i = 0; i <= SectionToCopy.FGeometryCache.Count - 1; i++) {
                        FGeometryCache.Add((SectionToCopy.FGeometryCache[i] as TSectionGeometryOverview).Clone());
                    }
                }
            } catch (Exception) {
                Borland.Vcl.Units.Dialogs.ShowMessage("Problem in TSection.Assign");
            }
        }
        
        /// <summary>
        /// Clones including geometry through the subclass's Clone(bool).
        /// </summary>
        public override object Clone() {
            object result;
            result = Clone(true);
            return result;
        }
        
        /// <summary>
        /// Accepts null, a SectionProperties, or the MVVM wrapper of one, whose Data is unwrapped
        /// and passed through again. A plain SectionProperties is cloned before SetData, so the
        /// caller's object is not the one stored. Any other type is ignored and the current
        /// properties stay.
        /// </summary>
        public virtual void SetSection(object value) {
            if (value == null) {
                SetData(null);
            } else if (value is GalreTia.MVVM.UBSM.Analysis.SectionProperties) {
                SetSection(((GalreTia.MVVM.NotifyObject<SectionProperties>)(value as GalreTia.MVVM.UBSM.Analysis.SectionProperties)).Data);
            } else if (value is SectionProperties) {
                SetData((SectionProperties)(value as SectionProperties).Clone());
            }
        }
        
        /// <summary>
        /// Always adds a SECTIONPROPERTIES child, which stays empty when the section has no
        /// properties.
        /// </summary>
        public virtual void WriteToXMLDocument(Borland.Vcl.IXMLNode Objet) {
            Borland.Vcl.IXMLNode SectionCIS = GeneralTools.SetXMLChildObject(Objet, "SECTIONPROPERTIES", -1);
            if (FProperties != null) {
                TUBSMXMLGenerator.WriteSectionPropertiesInXMLFile(TUBSMXMLGenerator.ha.tk, FProperties, SectionCIS);
            }
        }
        
        /// <summary>
        /// Loads through ReadUBSM and then makes sure at least one group exists. Failures are shown
        /// to the user and not rethrown, so the caller gets no signal that the read failed.
        /// </summary>
        public virtual void ReadFromXMLDocument(Borland.Vcl.IXMLNode Objet) {
            try {
                ReadUBSM(Objet);
                if (FProperties.PropertyGroups.Count == 0) {
                    AddDefaultPropertyGroup(FProperties);
                }
            } catch (Exception) {
                Borland.Vcl.Units.Dialogs.ShowMessage("Problem in TSection.ReadFromXMLDocument");
            }
        }

        /// <summary>
        /// Same writer as WriteToXMLDocument, for the TXmlNode tree.
        /// </summary>
        public virtual void WriteToXMLDoc(TXmlNode Objet) {
            TXmlNode SectionCIS = GeneralTools.SetXMLChild(Objet, "SECTIONPROPERTIES", -1);
            if (FProperties != null) {
                TUBSMXMLGenerator.WriteSectionPropertiesInXMLFile(TUBSMXMLGenerator.ha.tk, FProperties, SectionCIS);
            }
        }
        
        /// <summary>
        /// Same as ReadFromXMLDocument for a TXmlNode tree, except that the error box receives the
        /// exception itself.
        /// </summary>
        public virtual void ReadFromXMLDoc(TXmlNode Objet) {
            try {
                ReadUBSM(Objet);
                if (FProperties.PropertyGroups.Count == 0) {
                    AddDefaultPropertyGroup(FProperties);
                }
            } catch (Exception e) {
                GalreTia.Units.Dlg_ErrorBox.ErrorBox.Show(e, "Problem in TSection.ReadFromXMLDocument");
            }
        }
        /// <summary>
        /// Replaces the properties only when a SECTIONPROPERTIES child exists. They are read into a
        /// new object and installed with SetData, which also rebuilds tools. Without the child, the
        /// current properties stay, and the calculation status is not reset here in either case.
        /// </summary>
        public virtual void ReadUBSM(Borland.Vcl.IXMLNode Objet) {
            Borland.Vcl.IXMLNode LoadCase;
            bool Ok = false;

            LoadCase = GeneralTools.GetXMLChildObject(Objet, "SECTIONPROPERTIES", ref Ok);
            if (Ok) {
                SectionProperties Properties = new SectionProperties();
                TUBSMXMLGenerator.ReadSectionPropertiesFromXMLFile(TUBSMXMLGenerator.ha.tk, Properties, LoadCase);
                SetData(Properties);
            }
        }
        
        /// <summary>
        /// TXmlNode counterpart of the reader above, with the same replace-only-if-present rule.
        /// </summary>
        public virtual void ReadUBSM(TXmlNode Objet) {
            SectionProperties Properties;
            TXmlNode LoadCase;
            bool Ok = false;

            LoadCase = GeneralTools.GetXMLChild(Objet, "SECTIONPROPERTIES", ref Ok);
            if (Ok) {
                Properties = new SectionProperties();
                TUBSMXMLGenerator.ReadSectionPropertiesFromXMLFile(TUBSMXMLGenerator.ha.tk, Properties, LoadCase);
                SetData(Properties);
            }
        }
        
        /// <summary>
        /// Stores only the given handler, replacing any earlier one.
        /// </summary>
        public virtual void AddPropertyChangedEventHandler(PropertyChangedEventHandler value) {
            FOnPropertyChanged = value;
        }
        
        public virtual void RemovePropertyChangedEventHandler(PropertyChangedEventHandler value) {
            FOnPropertyChanged = null;
        }
        
        /// <summary>
        /// Releases nothing; ClearGeometryCache is the member that frees the cached geometry
        /// entries.
        /// </summary>
        public virtual void Dispose() {
            // do nothing on dispose
        }
        /// <summary>
        /// A clone from GetProperties, so modifying the returned object leaves the section
        /// unchanged.
        /// </summary>
        [Browsable(false)]
        public SectionProperties Properties {
            get {
                SectionProperties result = default(SectionProperties);
                result = GetProperties();
                return result;
            }
        }
        [Browsable(false)]
        public ESectionType SectionType {
            get {
                ESectionType result = default(ESectionType);
                result = GetSectionType();
                return result;
            }
            set {
                SetSectionType(value);
            }
        }
        [Browsable(false)]
        public Guid DefaultMaterial {
            get {
                Guid result = default(Guid);
                result = GetDefaultMaterial();
                return result;
            }
            set {
                SetDefaultMaterial(value);
            }
        }
        
        /// <summary>
        /// The getter, the setter and the event's add accessor are synchronized on this instance.
        /// The event keeps a single handler, so adding one replaces the previous one.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TPropertyNotFoundEventHandler get_PropertyNotFound() {
            TPropertyNotFoundEventHandler result = default(TPropertyNotFoundEventHandler);
            result = FOnPropertyNotFound;
            return result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_PropertyNotFound(TPropertyNotFoundEventHandler Value) {
            FOnPropertyNotFound = Value;
        }
        
        [Browsable(false)]
        public event TPropertyNotFoundEventHandler PropertyNotFound {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                this.set_PropertyNotFound(value);
            }
            remove {
            }
        }
        
        /// <summary>
        /// Indexer by quality that returns the upper corner of the cached bounding box in
        /// uDimension units; IndexerName makes it appear as BoundaryMax to languages without
        /// indexers.
        /// </summary>
        [IndexerName("BoundaryMax")]
        [Browsable(false)]
        public doublexy this[SectionQuality quality] {
            get {
                doublexy result = GetBoundaryMax(quality);
                return result;
            }
        }
        
        public doublexy get_BoundaryMin(SectionQuality quality) {
            doublexy result = GetBoundaryMin(quality);
            return result;
        }
        
        public List<TTriangle2D > get_Mesh(SectionQuality quality) {
            List<TTriangle2D > result = GetMesh(quality);
            return result;
        }
        
        /// <summary>
        /// Height of the bounding box times 1000, read from the cache in uDimension units; bounds
        /// from 0.1 to 0.35 give 250. With no outlines the corners stay infinite, and an exception
        /// naming the section ID and type is thrown instead.
        /// </summary>
        public virtual double GetMaximumHeight(SectionQuality quality = SectionQuality.Contour) {
            Double result = default(Double);
            if (Double.IsNegativeInfinity(this[quality].y) || Double.IsInfinity(get_BoundaryMin(quality).y)) {
                throw new NotImplementedException(Borland.Vcl.Units.SysUtils.Format("Error for section %s: Failed to determine maximum section dimensions for section type %s", new object[] { ID.ToString(), Borland.Vcl.Units.TypInfo.GetEnumName(typeof(ParametricSectionType), (int)(byte)SectionType) }));
            }
            result = (this[quality].y - get_BoundaryMin(quality).y) * 1000;
            return result;
        }
        
        /// <summary>
        /// Width of the bounding box times 1000, with the same infinite-corner check and exception
        /// as GetMaximumHeight.
        /// </summary>
        public virtual double GetMaximumWidth(SectionQuality quality = SectionQuality.Contour) {
            Double result = default(Double);
            if (Double.IsNegativeInfinity(this[quality].x) || Double.IsInfinity(get_BoundaryMin(quality).x)) {
                throw new NotImplementedException(Borland.Vcl.Units.SysUtils.Format("Error for section %s: Failed to determine maximum section dimensions for section type %s", new object[] { ID.ToString(), Borland.Vcl.Units.TypInfo.GetEnumName(typeof(ParametricSectionType), (int)(byte)SectionType) }));
            }
            result = (this[quality].x - get_BoundaryMin(quality).x) * 1000;
            return result;
        }
        
        /// <summary>
        /// Loads the cache entry through ReloadBoundary when needed, then copies both corners. For
        /// uSectionDimension each finite corner is multiplied by 1000, so (0.05, 0.2) becomes (50,
        /// 200); a corner with an infinite coordinate is returned unchanged.
        /// </summary>
        public void GetBoundary(ref doublexy boundaryMin, ref doublexy boundaryMax, SectionQuality quality, EUnitType unitType = EUnitType.uDimension) {
            TSectionGeometryOverview geometry = GetGeometryCache(quality);
            
            if (!geometry.HasBoundary) {
                ReloadBoundary(geometry, true);
            }
            boundaryMin = geometry.BoundaryMin;
            boundaryMax = geometry.BoundaryMax;
            
            if (unitType == EUnitType.uSectionDimension) {
                if (!(Double.IsInfinity(boundaryMin.x) || Double.IsInfinity(boundaryMin.y))) {
                    boundaryMin = 1000d * boundaryMin;
                }
                
                if (!(Double.IsInfinity(boundaryMax.x) || Double.IsInfinity(boundaryMax.y))) {
                    boundaryMax = 1000d * boundaryMax;
                }
            }
            geometry.HasBoundary = !KeepReloadingGeometry();
        }

        /// <summary>
        /// Returns a new list holding the cached outline objects. If the entry needs loading, it is
        /// filled by ReloadBoundaryStructural; since GetBoundary shares the entry, whichever path
        /// loads it first supplies the outlines both see.
        /// </summary>
        public ArrayList GetOutlines(SectionQuality quality = SectionQuality.Contour, Boolean OnlyStructural=false,Boolean geo=true) {
            ArrayList result = new ArrayList();
            TSectionGeometryOverview geometry;
            geometry = GetGeometryCache(quality);
            if (!geometry.HasBoundary) {
                ReloadBoundaryStructural(geometry,geo);
            }
            for (int i = 0; i <= geometry.Outlines.Count - 1; i++) {
                result.Add(geometry.Outlines[i]);
            }
            geometry.HasBoundary = !KeepReloadingGeometry();
            return result;
        }
        
        /// <summary>
        /// Same as GetOutlines, but returns the openings of the shared cache entry.
        /// </summary>
        public ArrayList GetOpenings(SectionQuality quality = SectionQuality.Contour, Boolean OnlyStructural = false,Boolean geo=true) {
            ArrayList result = new ArrayList();
            TSectionGeometryOverview geometry;
            geometry = GetGeometryCache(quality);
            if (!geometry.HasBoundary) {
                ReloadBoundaryStructural(geometry,geo);
            }
            for (int i = 0; i <= geometry.Openings.Count - 1; i++) {
                result.Add(geometry.Openings[i]);
            }
            geometry.HasBoundary = !KeepReloadingGeometry();
            return result;
        }
        
        /// <summary>
        /// True as soon as one outline of this quality has at least one vertex; no outlines, or
        /// only empty ones, give false.
        /// </summary>
        public Boolean ValidGeometry(SectionQuality quality) {
            Boolean result;
            ArrayList geo = GetOutlines(quality);
            if (geo == null) {
                result = false;
            } else {
                result = false;
                for (int i = 0; i <= geo.Count - 1 && !result; i++) {
                    Polygon<Vector2> ol = (Polygon<Vector2>)geo[i];
                    result = ol.VerticesCount > 0;
                }
            }
            return result;
        }
        
        /// <summary>
        /// Asks TSectionTools for the displacement of the outlines at this quality and returns it
        /// in disp. The outlines and openings it also produces are discarded, and the cache entry
        /// is only used for its quality, though it is created if missing.
        /// </summary>
        public void GetOutlinesDisplacement(ref GalreTia.UBSM.Math.Vector2 disp, SectionQuality quality = SectionQuality.Contour, Boolean OnlyStructural = false, Boolean geo = true) {

            TSectionGeometryOverview geometry = GetGeometryCache(quality);
            List<Polygon<Vector2>> outlines = null;
            List<Polygon<Vector2>> openings = null;
            TSectionTools.GetOutlinesDisplacement(TSectionTools.gx.th, this, ref disp, ref outlines, ref openings, geometry.Quality, false,geo);
        }
        
        public virtual GalreTia.UBSM.Physical.MaterialType GetDefaultMaterialType() {
            MaterialType result = default(MaterialType);
            result = (MaterialType)1;
            return result;
        }
        
        /// <summary>
        /// A section counts as real once it has at least one property group.
        /// </summary>
        public virtual Boolean IsARealSection() {
            Boolean result;
            result = FProperties.PropertyGroups.Count > 0;
            return result;
        }
        
        public override String ToString() {
            String result = DefaultName;
            return result;
        }
        
        /// <summary>
        /// Looks up the key through the index helper that matches its registered type: Double and
        /// int values, bool flags or text. The key exists only when both a group index and an
        /// override index are found; a key with any other type counts as missing. useDefault and
        /// useParent are passed on unchanged.
        /// </summary>
        public Boolean Exists(String key, Standards standard, Guid materialID, Boolean useDefault, Boolean useParent) {
            
            Type typ = ESectionProperties.GetType(ESectionProperties.gz.tj, key);
            
            int groupIndex = 0;
            int overrideIndex = 0;
            if (object.Equals(typ, typeof(Double)) || object.Equals(typ, typeof(int))) {
                tools.GetIndexOfValue(key, standard, materialID, useDefault, useParent, ref groupIndex, ref overrideIndex);
            } else if (object.Equals(typ, typeof(bool))) {
                
                tools.GetIndexOfFlag(key, standard, materialID, useDefault, useParent, ref groupIndex, ref overrideIndex);
            } else if (object.Equals(typ, typeof(string))) {
                
                tools.GetIndexOfText(key, standard, materialID, useDefault, useParent, ref groupIndex, ref overrideIndex);
            } else {
                groupIndex = -1;
                overrideIndex = -1;
            }
            Boolean result = !(groupIndex == -1 || overrideIndex == -1);
            return result;
        }
                
        /// <summary>
        /// True when some group has no material overrides and useDefault is set, or when any group
        /// has an override whose ReplacedWith equals materialID. Both operands of &amp; are
        /// evaluated, and both loops stop at the first match.
        /// </summary>
        public Boolean Exists( Guid materialID, Boolean useDefault) {
            Boolean result = false;
            for (int i = 0; i <= FProperties.PropertyGroups.Count - 1 && !result; i++) {
                if (FProperties.PropertyGroups[i].MaterialOverrides.Count == 0 & useDefault) {
                    result = true;
                }
                for (int j = 0; j <= FProperties.PropertyGroups[i].MaterialOverrides.Count - 1 && !result; j++) {
                    result = FProperties.PropertyGroups[i].MaterialOverrides[j].ReplacedWith == materialID;
                }
            }
            return result;
        }
        
        /// <summary>
        /// Removes only an exact match for this standard and material; a missing group is ignored
        /// and no fallback group is touched.
        /// </summary>
        public void Remove(Standards standard, Guid materialID) {
            int index = tools.IndexOf(standard, materialID, false, false);
            if (index != -1) {
                FProperties.PropertyGroups.RemoveAt(index);
            }
        }
        
        /// <summary>
        /// The copy itself is done by tools with the given fallback flags.
        /// </summary>
        public void CopyProperties(Standards srcStandard, Guid srcMaterialID, Standards dstStandard, Guid dstMaterialID, Boolean useDefault, Boolean useParent) {
            tools.Copy(srcStandard, srcMaterialID, dstStandard, dstMaterialID, useDefault, useParent);
        }
        
        /// <summary>
        /// Finds the group that would answer for this standard and material with fallbacks, and the
        /// exact group without them. When they differ, the fallback group's values are copied under
        /// this standard and material; when the exact group exists and is the one found, nothing is
        /// copied.
        /// </summary>
        public void CopyDefaultProperties(Standards standard, Guid materialID) {
            int defaultIndex = tools.IndexOf(standard, materialID, true, true);
            int destinationIndex = tools.IndexOf(standard, materialID, false, false);
            // Do not merge groups if already exists.
            if (defaultIndex != destinationIndex) {
                CopyProperties(FProperties.PropertyGroups[defaultIndex].Standard, materialID, standard, materialID, true, true);
            }
        }
        
        /// <summary>
        /// Sets the flag on every group at once; a section without properties is left alone.
        /// </summary>
        public void SetUserDefined(Boolean value) {
            if (FProperties != null) {
                for (int i = 0; i <= FProperties.PropertyGroups.Count - 1; i++) {
                    FProperties.PropertyGroups[i].UserDefined = value;
                }
            }
        }
        
        /// <summary>
        /// True when alpha is stored and either the section is cold formed, alpha is within 0.001
        /// of π/2, or the group is user-defined with alpha within 0.001 of 0; &amp;&amp; binds
        /// before ||, so the user-defined test applies only to the zero case. When alpha is
        /// missing, a user-defined group throws; otherwise the properties are calculated once and
        /// the test repeated with allowCalculation false. It therefore recurses at most once and
        /// returns false if alpha is still missing.
        /// </summary>
        public Boolean UseXYValues(Standards standard, Guid materialID, Boolean allowCalculation) {
            bool result = false;
            if (Exists("alpha", standard, materialID, true, true)) {
                if (GetUserDefined(standard, materialID) && GeneralTools.CompareReal(Getalpha(standard, materialID), 0, 0.001) || Cool || GeneralTools.CompareReal(Getalpha(standard, materialID), System.Math.PI * 0.5, 0.001)) {
                    result = true;
                } else {
                    result = false;
                }
            } else {
                if (GetUserDefined(standard, materialID)) {
                    throw new Exception(TBDTaalBox.GetString(TBDTaalBox.eq.ra, 114) + DefaultName + TBDTaalBox.GetString(TBDTaalBox.eq.ra, 115));
                }
                if (allowCalculation) {
                    CalculateSectionProperty(standard, materialID);
                    result = UseXYValues(standard, materialID, false);
                }
            }
            return result;
        }
        
        /// <summary>
        /// Lists materials that have a Standards.None group: Guid.Empty for a group with no
        /// overrides, otherwise the ReplacedWith of its first override, each at most once. With
        /// includedefault, the section's default material is appended if not already present.
        /// Groups of other standards are not considered.
        /// </summary>
        public ArrayList GetPossibleMaterials(Boolean includedefault) {
            ArrayList result = new ArrayList();
            if (FProperties != null) {
                for (int i = 0; i <= FProperties.PropertyGroups.Count - 1; i++) {
                    if (FProperties.PropertyGroups[i].Standard == Standards.None) {
                        if (FProperties.PropertyGroups[i].MaterialOverrides.Count == 0) {
                            if (!result.Contains(Guid.Empty)) {
                                result.Add(Guid.Empty);
                            }
                        } else if (!result.Contains(FProperties.PropertyGroups[i].MaterialOverrides[0].ReplacedWith)) {
                            result.Add(FProperties.PropertyGroups[i].MaterialOverrides[0].ReplacedWith);
                        }
                    }
                }
            }
            if (includedefault) {
                Guid material = GetDefaultMaterial();
                if (!result.Contains(material)) {
                    result.Add(material);
                }
            }
            return result;
        }
        
        // =============================================================================
        // CPO overrides
        // =============================================================================
        public override Boolean Equals(object obj) {
            // Compares the properties' static hash codes first and calls the full Equals only when
            // they match, so different hash codes mean unequal without further checks. A null or
            // non-section argument is unequal.
            Boolean result;
            if (obj == null) {
                result = false;
            } else if (obj is TSection) {
                if (FProperties.GetStaticHashCode() == (obj as TSection).FProperties.GetStaticHashCode()) {
                    result = FProperties.Equals((obj as TSection).FProperties);
                } else {
                    result = false;
                }
            } else {
                result = false;
            }
            return result;
        }
        
        /// <summary>
        /// Same pattern as Equals, using the content hash code and HasEqualContent.
        /// </summary>
        public override Boolean EqualContent(Object obj) {
            Boolean result;
            if (obj == null) {
                result = false;
            } else if (obj is TSection) {
                if (FProperties.GetContentHashCode() == ((TSection)obj).FProperties.GetContentHashCode()) {
                    result = FProperties.HasEqualContent(((TSection)obj).FProperties);
                } else {
                    result = false;
                }
            } else {
                result = false;
            }
            return result;
        }
        
        /// <summary>
        /// Null-aware equality: two nulls are equal, exactly one null (the XOR) is unequal, and
        /// otherwise the instance Equals decides.
        /// </summary>
        public static Boolean Equals(TSection.go Self, TSection value1, TSection value2) {
            bool result;
            if (value1 == null && value2 == null) {
                result = true;
            } else if ((value1 == null) ^ (value2 == null)) {
                result = false;
            } else {
                result = value1.Equals((object)value2);
            }
            return result;
        }
        
        public static Boolean EqualContent(TSection.go Self, TSection value1, TSection value2) {
            bool result;
            if (value1 == null && value2 == null) {
                result = true;
            } else if ((value1 == null) ^ (value2 == null)) {
                result = false;
            } else {
                result = value1.EqualContent((object)value2);
            }
            return result;
        }
        
        public static Boolean EqualDefinition(TSection.go Self, TMaterial value1, TMaterial value2) {
            throw new NotImplementedException("EqualDefinition");
        }
        
        /// <summary>
        /// Two materials match only when their IDs are equal and both are read-only.
        /// </summary>
        public static Boolean EqualStandardItem(TSection.go Self, TMaterial value1, TMaterial value2) {
            bool result;
            result =  value1.ID.Equals(value2.ID) && value1.IsReadOnly && value2.IsReadOnly;
            return result;
        }
        
        // =============================================================================
        // CPO class methods
        // =============================================================================
        // Function TSection.GetSectionTypeName
        public static String GetSectionTypeName(TSection.go Self, ESectionType value) {
            // Maps each type to a localized string by text index. T and SlopedT share a name, as
            // do RectangularHollow and RoundedRectangularHollow. None and any unlisted type fall
            // back to the enum identifier.
            String result = "";
            switch (value) {
                // parametric sections
                case ESectionType.Custom:
                    result = TBDTaalBox.GetString(TBDTaalBox.eq.ra, 36);
                    break;
                case ESectionType.SolidRectangular:
                    result = TBDTaalBox.GetString(TBDTaalBox.eq.ra, 13);
                    break;
                case ESectionType.T:
                case ESectionType.SlopedT:
                    result = TBDTaalBox.GetString(TBDTaalBox.eq.ra, 14);
                    break;
                case ESectionType.SymmetricI:
                    result = TBDTaalBox.GetString(TBDTaalBox.eq.ra, 15);
                    break;
                case ESectionType.UnequalI:
                    result = TBDTaalBox.GetString(TBDTaalBox.eq.ra, 16);
                    break;
                case ESectionType.L:
                    result = TBDTaalBox.GetString(TBDTaalBox.eq.ra, 17);
                    break;
                case ESectionType.SolidZ:
                    result = TBDTaalBox.GetString(TBDTaalBox.eq.ra, 31);
                    break;
                case ESectionType.Channel:
                    result = TBDTaalBox.GetString(TBDTaalBox.eq.ra, 27);
                    break;
                case ESectionType.RectangularHollow:
                case ESectionType.RoundedRectangularHollow:
                    result = TBDTaalBox.GetString(TBDTaalBox.eq.ra, 23);
                    break;
                case ESectionType.SolidCircular:
                    result = TBDTaalBox.GetString(TBDTaalBox.eq.ra, 21);
                    break;
                case ESectionType.CircularHollow:
                    result = TBDTaalBox.GetString(TBDTaalBox.eq.ra, 22);
                    break;
                case ESectionType.TriangularHollow:
                    result = TBDTaalBox.GetString(TBDTaalBox.eq.ra, 226);
                    break;
                case ESectionType.S:
                    result = TBDTaalBox.GetString(TBDTaalBox.eq.ra, 24);
                    break;
                case ESectionType.Sigma:
                    result = TBDTaalBox.GetString(TBDTaalBox.eq.ra, 33);
                    break;
                case ESectionType.AsymmetricI:
                    result = TBDTaalBox.GetString(TBDTaalBox.eq.ra, 26);
                    break;
                case ESectionType.LippedZ:
                    result = TBDTaalBox.GetString(TBDTaalBox.eq.ra, 32);
                    break;
                case ESectionType.C:
                    result = TBDTaalBox.GetString(TBDTaalBox.eq.ra, 19);
                    break;
                case ESectionType.SolidSymmetricQuadrilateral:
                    result = TBDTaalBox.GetString(TBDTaalBox.eq.ra, 37);
                    break;
                case ESectionType.OctagonalHollow:
                    result = TBDTaalBox.GetString(TBDTaalBox.eq.ra, 227);
                    break;
                case ESectionType.LippedC:
                    result = TBDTaalBox.GetString(TBDTaalBox.eq.ra, 28);
                    break;
                case ESectionType.DoubleLippedC:
                    result = TBDTaalBox.GetString(TBDTaalBox.eq.ra, 29);
                    break;
                case ESectionType.U:
                    result = TBDTaalBox.GetString(TBDTaalBox.eq.ra, 30);
                    break;
                case ESectionType.LippedSigma:
                    result = TBDTaalBox.GetString(TBDTaalBox.eq.ra, 25);
                    break;
                case ESectionType.None:
                default:
                    result = Borland.Vcl.Units.TypInfo.GetEnumName(typeof(ESectionType), (int)(byte)value);
                    break;
            }
            return result;
        }
        
        /// <summary>
        /// Intersects the material lists of all sections: the first section's list starts the
        /// result, and each later section keeps only entries it also lists. A section whose list
        /// contains Guid.Empty keeps every entry. An empty input gives an empty list. For example,
        /// {A, B} and {B, C} leave {B}, while {A, B} and {Empty} leave {A, B}.
        /// </summary>
        public static ArrayList GetPossibleMaterials(TSection.go Self, ArrayList sections, Boolean includedefault) {
            ArrayList result;
            ArrayList list1;
            ArrayList commonListList;
            int i;
            int j;
            ArrayList commonList = new ArrayList();
            for (i = 0; i <= sections.Count - 1; i++) {
                list1 = (sections[i] as TSection).GetPossibleMaterials(includedefault);
                if (i == 0) {
                    
                    commonList = list1;
                } else {
                    
                    commonListList = new ArrayList();
                    for (j = 0; j <= commonList.Count - 1; j++) {
                        if (list1.Contains(commonList[j]) || list1.Contains(Guid.Empty)) {
                            commonListList.Add(commonList[j]);
                        }
                    }
                    commonList = commonListList;
                }
            }
            result = commonList;
            return result;
        }
        
        /// <summary>
        /// Forces the class constructor of Galretia.Units.Section to run before any TSection member
        /// is used.
        /// </summary>
        static TSection() {
            RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Section).TypeHandle);
        }
        #region Helpers

        /// <summary>
        /// Per-call drawing state passed by reference to the helpers: canvas size, world bounds,
        /// fitted scale and the pixel multiplier GlobalScale.
        /// </summary>
        private struct PaintContext {
            public double GlobalScale;
            public int W;
            public int H;
            public double XMin;
            public double YMin;
            public double XMax;
            public double YMax;
            public double scale;
        }

        /// <summary>
        /// Centres the box horizontally: W/2 plus the offset from the box centre times scale,
        /// rounded. With W = 400, a box from 0 to 100 and scale 3, x = 50 maps to 200 and x = 100
        /// maps to 350.
        /// </summary>
        private static int ToScreenX(ref PaintContext context, double val) {
            int result = 0;
            result = (int)(long)System.Math.Round(context.W / 2.0 + (val - (context.XMin + context.XMax) / 2) * context.scale);
            return result;
        }
        
        /// <summary>
        /// Same as ToScreenX, but the offset is subtracted because screen y grows downwards. With H
        /// = 300, a box from 0 to 100 and scale 2, y = 100 maps to 150 - 100 = 50.
        /// </summary>
        private static int ToScreenY(ref PaintContext context, double val) {
            int result = 0;
            result = (int)(long)System.Math.Round(context.H / 2.0 - (val - (context.YMin + context.YMax) / 2) * context.scale);
            return result;
        }
        
        /// <summary>
        /// Multiplies a pixel distance by GlobalScale and rounds; 10 at GlobalScale 1.5 gives 15.
        /// </summary>
        private static int Scaled(ref PaintContext context, double val) {
            int result = 0;
            result = (int)(long)System.Math.Round(val * context.GlobalScale);
            return result;
        }
        #endregion

        #endregion
    }
}
