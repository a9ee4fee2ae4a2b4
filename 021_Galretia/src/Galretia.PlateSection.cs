/*
 * Models a plate cross-section from a thickness, an integer plate type and a variable-length array
 * of extra double parameters, and turns it into drawable triangles, a centroid and TSection
 * objects for two directions. The geometry methods read parameters through
 * GetOrthotropicParameters, which yields 0 for missing indices, and build rectangles with
 * triangulateRectangle; paintSection, getClipRectangle and getG all consume triangulate's output.
 * GetSectionX and GetSectionZ cache their computed sections in sectionX and sectionZ. The setters
 * and loaders that change thickness, type or parameters go through DimensionsChanged to drop those
 * caches. Two pairs of XML read/write methods persist the same fields through different node
 * types.
 */
namespace GalreTia
{
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    using Borland.Delphi;
    using Borland.Vcl;
    using Galretia;


    /// <summary>
    /// State lives in F-prefixed fields exposed through properties; cover values default to 35 in
    /// Init and in both XML readers, and are written to XML only when they differ from 35 by more
    /// than 0.0001.
    /// </summary>
    [Serializable()]
    [TUnitName(@"GalreTia.PlateSection")]
    public class TPlateSection : System.IDisposable
    {
        /// <summary>
        /// XML element name for the flag, shared by both serialization pairs so the key stays
        /// identical on write and read.
        /// </summary>
        internal const string cCALCWITHREDUCEDHEIGHT = @"CalcWithReducedHeight";
        /// <summary>
        /// Set only by the constructor; nothing in this class reads it.
        /// </summary>
        internal object ParentElement = null;

        internal string FPlateSectionName = null;

        internal double Fthickness = 0;

        internal int FPlateType = 0;

        /// <summary>
        /// Positional parameters whose meaning depends on FPlateType; for types 2 and 3 in
        /// triangulate, index 0 is the rib spacing, 1 the rib width and 2 the depth reached by the
        /// ribs. The array stays null until Init, Assign, a reader or
        /// SetSizeOfOrthotropicParameters sizes it, and the accessors treat null as empty.
        /// </summary>
        internal double[] OrthotropicParameters = null;

        internal double FUpperCoverX = 0;

        internal double FLowerCoverX = 0;

        internal double FUpperCoverZ = 0;

        internal double FLowerCoverZ = 0;

        internal bool FCalcWithReducedHeight = false;
        /// <summary>
        /// Cached computed section for the X direction; null means GetSectionX must rebuild it.
        /// Cleared by DimensionsChanged.
        /// </summary>
        internal Galretia.TSection sectionX = null;

        /// <summary>
        /// Cached computed section for the Z direction, with the same null-means-rebuild rule, used
        /// by GetSectionZ.
        /// </summary>
        internal Galretia.TSection sectionZ = null;

        /// <summary>
        /// Set by Dispose; nothing else in this class checks it.
        /// </summary>
        protected internal bool Disposed_;

        /// <summary>
        /// Screen-mapping state for one paintSection call: canvas size in pixels, model bounds, and
        /// the pixels-per-model-unit scale used by ToScreenX and ToScreenY.
        /// </summary>
        private struct PaintArea
        {
            public int W;
            public int H;
            public double xMin;
            public double xMax;
            public double yMin;
            public double yMax;
            public double scale;
        }

        /// <summary>
        /// Turns NaN or infinite results into OverflowException, so a zero parameter used as a
        /// divisor (p0 = 0 in GetSectionX gives 0.2 * 1000 / 0 = Infinity) fails where it is
        /// computed instead of yielding non-finite coordinates. paintSection catches it to fall
        /// back to a fixed scale; the other callers let it propagate.
        /// </summary>
        private static double CheckFinite(double value)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                throw new System.OverflowException();
            }

            return value;
        }

        /// <summary>
        /// Builds outlines as point arrays, one per polygon, with points listed in order around
        /// each outline. Types 1, 3, 9 and 99 give one rectangle of width 1 and height thickness,
        /// type 4 gives three eight-point rib outlines, and any other type returns an empty outer
        /// array.
        /// </summary>
        internal doublexy[][] getContour()
        {
            double offset;
            doublexy[][] contour = new doublexy[0][];
            switch (FPlateType)
            {
                case 1:
                case 3:
                case 9:
                case 99:
                    contour = new doublexy[1][];
                    contour[0] = new doublexy[4];
                    contour[0][0].x = 0;
                    contour[0][0].y = 0;
                    contour[0][1].x = 1;
                    contour[0][1].y = 0;
                    contour[0][2].x = 1;
                    contour[0][2].y = thickness;
                    contour[0][3].x = 0;
                    contour[0][3].y = thickness;
                    break;
                // Each rib outline covers one bay of width p0: a base strip from y 0 to thickness
                // across the bay, then a stem of width p1 centered in the bay rising to y = p2.
                // Example p0 = 0.6, p1 = 0.2, p2 = 0.5, thickness 0.2, rib 1: offset 0.6, points
                // (0.6,0), (1.2,0), (1.2,0.2), (1.0,0.2), (1.0,0.5), (0.8,0.5), (0.8,0.2),
                // (0.6,0.2).
                case 4:
                    contour = new doublexy[3][];
                    for (int rib = 0; rib < 3; rib++)
                    {
                        contour[rib] = new doublexy[8];
                        offset = CheckFinite(rib * GetOrthotropicParameters(0));
                        contour[rib][0].x = offset;
                        contour[rib][0].y = 0;
                        contour[rib][1].x = CheckFinite(offset + GetOrthotropicParameters(0));
                        contour[rib][1].y = 0;
                        contour[rib][2].x = contour[rib][1].x;
                        contour[rib][2].y = thickness;
                        contour[rib][3].x = CheckFinite(offset + (GetOrthotropicParameters(0) + GetOrthotropicParameters(1)) / 2);
                        contour[rib][3].y = contour[rib][2].y;
                        contour[rib][4].x = contour[rib][3].x;
                        contour[rib][4].y = GetOrthotropicParameters(2);
                        contour[rib][5].x = CheckFinite(offset + (GetOrthotropicParameters(0) - GetOrthotropicParameters(1)) / 2);
                        contour[rib][5].y = contour[rib][4].y;
                        contour[rib][6].x = contour[rib][5].x;
                        contour[rib][6].y = contour[rib][3].y;
                        contour[rib][7].x = contour[rib][0].x;
                        contour[rib][7].y = contour[rib][2].y;
                    }

                    break;
            }

            return contour;
        }

        /// <summary>
        /// Splits the front view into rectangles, each added as two triangles, for painting, bounds
        /// and the centroid. Unknown plate types yield an empty list. Parameters a type does not
        /// store read as 0 and can produce zero-area rectangles, which getG skips.
        /// </summary>
        internal List<TTriangle2D> triangulate()
        {
            double left;
            double right;
            double top;
            double bottom;
            double height;
            List<TTriangle2D> triangles = new List<TTriangle2D>();
            TTriangle2D first = default(TTriangle2D);
            TTriangle2D second = default(TTriangle2D);
            switch (FPlateType)
            {
                // These types draw one solid strip four times as wide as it is thick; case 8 below
                // builds the same strip in its own branch.
                case 1:
                case 4:
                case 7:
                case 9:
                case 99:
                    left = 0;
                    right = CheckFinite(4 * thickness);
                    top = thickness;
                    bottom = 0;
                    GalreTia.Units.PlateSection.triangulateRectangle(left, right, top, bottom, ref first, ref second);
                    triangles.Add(first);
                    triangles.Add(second);
                    break;
                // Height is the largest of p2, p5 and thickness, so the drawing sits between y 0
                // and height; the slab takes the top thickness and spans three bays of width p0.
                case 2:
                case 3:
                    height = System.Math.Max(GetOrthotropicParameters(2), System.Math.Max(GetOrthotropicParameters(5), thickness));
                    left = 0;
                    right = CheckFinite(GetOrthotropicParameters(0) * 3);
                    top = height;
                    bottom = CheckFinite(height - thickness);
                    GalreTia.Units.PlateSection.triangulateRectangle(left, right, top, bottom, ref first, ref second);
                    triangles.Add(first);
                    triangles.Add(second);
                    // Ribs of width p1 are centered in each bay and hang from the slab underside
                    // down to height - p2. Example p0 = 0.6, p1 = 0.2, p2 = 0.5, thickness 0.2, p5
                    // at most 0.5: height 0.5, slab y 0.3 to 0.5, rib 0 x 0.2 to 0.4, y 0 to 0.3.
                    for (int rib = 0; rib < 3; rib++)
                    {
                        left = CheckFinite(GetOrthotropicParameters(0) * rib + (GetOrthotropicParameters(0) - GetOrthotropicParameters(1)) / 2);
                        right = CheckFinite(left + GetOrthotropicParameters(1));
                        top = CheckFinite(height - thickness);
                        bottom = CheckFinite(height - GetOrthotropicParameters(2));
                        GalreTia.Units.PlateSection.triangulateRectangle(left, right, top, bottom, ref first, ref second);
                        triangles.Add(first);
                        triangles.Add(second);
                    }

                    break;
                // Two slabs, with the overall depth equal to thickness: a top one of depth p2
                // ending at y = thickness, and a bottom one from 0 to p3.
                case 5:
                case 6:
                    left = 0;
                    right = CheckFinite(GetOrthotropicParameters(0) * 3);
                    top = thickness;
                    bottom = CheckFinite(thickness - GetOrthotropicParameters(2));
                    GalreTia.Units.PlateSection.triangulateRectangle(left, right, top, bottom, ref first, ref second);
                    triangles.Add(first);
                    triangles.Add(second);
                    top = GetOrthotropicParameters(3);
                    bottom = 0;
                    GalreTia.Units.PlateSection.triangulateRectangle(left, right, top, bottom, ref first, ref second);
                    triangles.Add(first);
                    triangles.Add(second);
                    // Ribs fill the band between the slabs. Example thickness 0.5, p2 0.1, p3 0.1:
                    // top slab 0.4 to 0.5, bottom slab 0 to 0.1, ribs 0.1 to 0.4.
                    for (int rib = 0; rib < 3; rib++)
                    {
                        left = CheckFinite(GetOrthotropicParameters(0) * rib + (GetOrthotropicParameters(0) - GetOrthotropicParameters(1)) / 2);
                        right = CheckFinite(left + GetOrthotropicParameters(1));
                        top = CheckFinite(thickness - GetOrthotropicParameters(2));
                        bottom = GetOrthotropicParameters(3);
                        GalreTia.Units.PlateSection.triangulateRectangle(left, right, top, bottom, ref first, ref second);
                        triangles.Add(first);
                        triangles.Add(second);
                    }

                    break;
                case 8:
                    left = 0;
                    right = CheckFinite(4 * thickness);
                    top = thickness;
                    bottom = 0;
                    GalreTia.Units.PlateSection.triangulateRectangle(left, right, top, bottom, ref first, ref second);
                    triangles.Add(first);
                    triangles.Add(second);
                    break;
            }

            return triangles;
        }

        /// <summary>
        /// Builds the geometry that paintSection draws before, and underneath, the front triangles.
        /// Only types 3 and 6 add anything, and for type 3 the list stays empty unless p5 exceeds
        /// thickness.
        /// </summary>
        internal List<TTriangle2D> triangulateBack()
        {
            double left;
            double right;
            double top;
            double bottom;
            double height;
            List<TTriangle2D> triangles = new List<TTriangle2D>();
            TTriangle2D first = default(TTriangle2D);
            TTriangle2D second = default(TTriangle2D);
            switch (FPlateType)
            {
                // With p5 above thickness, height is max(p2, p5). The filled band runs from height
                // - p5 up to the slab underside and covers the two half-bays at the ends and the
                // gaps between ribs.
                case 3:
                    if (GetOrthotropicParameters(5) > thickness)
                    {
                        height = System.Math.Max(GetOrthotropicParameters(2), System.Math.Max(GetOrthotropicParameters(5), thickness));
                        left = 0;
                        right = CheckFinite((GetOrthotropicParameters(0) - GetOrthotropicParameters(1)) / 2);
                        top = CheckFinite(height - thickness);
                        bottom = CheckFinite(height - GetOrthotropicParameters(5));
                        GalreTia.Units.PlateSection.triangulateRectangle(left, right, top, bottom, ref first, ref second);
                        triangles.Add(first);
                        triangles.Add(second);
                        left = CheckFinite(2 * GetOrthotropicParameters(0) + (GetOrthotropicParameters(0) + GetOrthotropicParameters(1)) / 2);
                        right = CheckFinite(GetOrthotropicParameters(0) * 3);
                        GalreTia.Units.PlateSection.triangulateRectangle(left, right, top, bottom, ref first, ref second);
                        triangles.Add(first);
                        triangles.Add(second);
                        // Gap g runs from g*p0 - (p0-p1)/2 to g*p0 + (p0-p1)/2, between adjacent
                        // front ribs. Example p0 = 0.6, p1 = 0.2: end pieces 0 to 0.2 and 1.6 to
                        // 1.8, gaps 0.4 to 0.8 and 1.0 to 1.4, leaving the ribs at 0.2–0.4,
                        // 0.8–1.0 and 1.4–1.6 to the front list.
                        for (int gap = 1; gap < 3; gap++)
                        {
                            left = CheckFinite(GetOrthotropicParameters(0) * gap - (GetOrthotropicParameters(0) - GetOrthotropicParameters(1)) / 2);
                            right = CheckFinite(left + GetOrthotropicParameters(0) - GetOrthotropicParameters(1));
                            GalreTia.Units.PlateSection.triangulateRectangle(left, right, top, bottom, ref first, ref second);
                            triangles.Add(first);
                            triangles.Add(second);
                        }

                        // When p5 is deeper than p2, the front ribs stop short of y 0. Rib-width
                        // rectangles therefore extend from the rib bottom at height - p2 down to
                        // 0.
                        if (GetOrthotropicParameters(5) > GetOrthotropicParameters(2))
                        {
                            for (int rib = 0; rib < 3; rib++)
                            {
                                left = CheckFinite(GetOrthotropicParameters(0) * rib + (GetOrthotropicParameters(0) - GetOrthotropicParameters(1)) / 2);
                                right = CheckFinite(left + GetOrthotropicParameters(1));
                                top = CheckFinite(height - GetOrthotropicParameters(2));
                                bottom = 0;
                                GalreTia.Units.PlateSection.triangulateRectangle(left, right, top, bottom, ref first, ref second);
                                triangles.Add(first);
                                triangles.Add(second);
                            }
                        }
                    }

                    break;
                // Uses the same end pieces and gaps as type 3, but over the rib band between the
                // two slabs, from p3 up to thickness - p2; the right end piece is measured back
                // from 3*p0.
                case 6:
                    left = 0;
                    right = CheckFinite((GetOrthotropicParameters(0) - GetOrthotropicParameters(1)) / 2);
                    top = CheckFinite(thickness - GetOrthotropicParameters(2));
                    bottom = GetOrthotropicParameters(3);
                    GalreTia.Units.PlateSection.triangulateRectangle(left, right, top, bottom, ref first, ref second);
                    triangles.Add(first);
                    triangles.Add(second);
                    right = CheckFinite(GetOrthotropicParameters(0) * 3);
                    left = CheckFinite(right - (GetOrthotropicParameters(0) - GetOrthotropicParameters(1)) / 2);
                    GalreTia.Units.PlateSection.triangulateRectangle(left, right, top, bottom, ref first, ref second);
                    triangles.Add(first);
                    triangles.Add(second);
                    for (int gap = 1; gap < 3; gap++)
                    {
                        left = CheckFinite(GetOrthotropicParameters(0) * gap - (GetOrthotropicParameters(0) - GetOrthotropicParameters(1)) / 2);
                        right = CheckFinite(left + GetOrthotropicParameters(0) - GetOrthotropicParameters(1));
                        GalreTia.Units.PlateSection.triangulateRectangle(left, right, top, bottom, ref first, ref second);
                        triangles.Add(first);
                        triangles.Add(second);
                    }

                    break;
            }

            return triangles;
        }

        /// <summary>
        /// Drops both cached sections so the next GetSectionX or GetSectionZ rebuilds from current
        /// values. A change to thickness, plate type or parameters that skips this leaves the
        /// caches returning old properties.
        /// </summary>
        internal void DimensionsChanged()
        {
            sectionX = null;
            sectionZ = null;
        }

        public TPlateSection(object Parent)
        {
            ParentElement = Parent;
        }

        /// <summary>
        /// Only sets Disposed_; a second call changes nothing.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Sets defaults: thickness 0.2, type 1 and all covers 35, with thickness and PlateType
        /// going through setters that clear the caches. Array.Resize keeps existing values and
        /// zero-fills new slots, so a fresh instance gets eight zero parameters.
        /// </summary>
        public void Init()
        {
            PlateSectionName = "";
            thickness = 0.2;
            PlateType = 1;
            System.Array.Resize(ref OrthotropicParameters, 8);
            FUpperCoverX = 35;
            FLowerCoverX = 35;
            FUpperCoverZ = 35;
            FLowerCoverZ = 35;
            FCalcWithReducedHeight = false;
        }

        /// <summary>
        /// Copies every field except ParentElement, the parameters element by element into this
        /// instance's own resized array. Any exception, including a null argument, is replaced by a
        /// message box and can leave this instance partly copied.
        /// </summary>
        public void Assign(TPlateSection PlateSectionToCopy)
        {
            try
            {
                PlateSectionName = PlateSectionToCopy.PlateSectionName;
                thickness = PlateSectionToCopy.thickness;
                PlateType = PlateSectionToCopy.PlateType;
                UpperCoverX = PlateSectionToCopy.UpperCoverX;
                UpperCoverZ = PlateSectionToCopy.UpperCoverZ;
                LowerCoverX = PlateSectionToCopy.LowerCoverX;
                LowerCoverZ = PlateSectionToCopy.LowerCoverZ;
                FCalcWithReducedHeight = PlateSectionToCopy.FCalcWithReducedHeight;
                // Size comes from the source; a null source array gives 0, which resizes this
                // array to empty.
                int count = PlateSectionToCopy.GetSizeOfOrthotropicParameters();
                System.Array.Resize(ref OrthotropicParameters, count);
                for (int index = 0; index < count; index++)
                {
                    OrthotropicParameters[index] = PlateSectionToCopy.OrthotropicParameters[index];
                }

                // The cover setters do not clear caches and the loop writes the array directly, so
                // this explicit call is what drops sections built from the old parameters.
                DimensionsChanged();
            }
            catch (System.Exception)
            {
                Borland.Vcl.Units.Dialogs.ShowMessage(@"Problem in TPlateSection.Assign");
            }
        }

        /// <summary>
        /// Field-by-field equality with exact double comparison, so values differing only by
        /// rounding count as different. The name is compared ordinally with null treated as empty,
        /// and is skipped when WithoutName is true. The argument must not be null.
        /// </summary>
        public bool Compare(TPlateSection PlateSectionToCompare, bool WithoutName = false)
        {
            bool Result = true;
            if (!WithoutName)
            {
                Result = Result && string.CompareOrdinal(FPlateSectionName ?? "", PlateSectionToCompare.FPlateSectionName ?? "") == 0;
            }

            Result = Result && thickness == PlateSectionToCompare.thickness;
            Result = Result && PlateType == PlateSectionToCompare.PlateType;
            Result = Result && UpperCoverX == PlateSectionToCompare.UpperCoverX;
            Result = Result && UpperCoverZ == PlateSectionToCompare.UpperCoverZ;
            Result = Result && LowerCoverX == PlateSectionToCompare.LowerCoverX;
            Result = Result && LowerCoverZ == PlateSectionToCompare.LowerCoverZ;
            Result = Result && FCalcWithReducedHeight == PlateSectionToCompare.FCalcWithReducedHeight;
            // This instance, not the argument, grows from 6 to 8 parameters before the size check,
            // zero-padding indices 6 and 7. The change persists and clears the cached sections,
            // and lets a 6-entry instance match an 8-entry one whose last two values are 0.
            if (GetSizeOfOrthotropicParameters() == 6)
            {
                SetSizeOfOrthotropicParameters(8);
            }

            Result = Result && GetSizeOfOrthotropicParameters() == PlateSectionToCompare.GetSizeOfOrthotropicParameters();
            // Elements are compared only when the sizes match, since the loop indexes both arrays
            // up to this count.
            if (Result)
            {
                int count = GetSizeOfOrthotropicParameters();
                for (int index = 0; index < count; index++)
                {
                    Result = Result && OrthotropicParameters[index] == PlateSectionToCompare.OrthotropicParameters[index];
                }
            }

            return Result;
        }

        /// <summary>
        /// Writes the name, then the flag only when true. A dimensions child holds thickness, type
        /// and any cover differing from 35, and a separate OrthotropicParameters child of Objet
        /// holds one indexed "v" per entry. Omitted values equal the reader's defaults, so a round
        /// trip restores them. An error shows a message and keeps whatever was already written.
        /// </summary>
        public void WriteToXMLDocument(IXMLNode Objet)
        {
            try
            {
                Galretia.Units.GeneralTools.WriteStringInXMLFile(Objet, @"PlateSectionName", FPlateSectionName, -1);
                if (FCalcWithReducedHeight)
                {
                    Galretia.Units.GeneralTools.WriteBooleanInXMLFile(Objet, cCALCWITHREDUCEDHEIGHT, FCalcWithReducedHeight, -1);
                }

                IXMLNode node = Galretia.Units.GeneralTools.SetXMLChildObject(Objet, @"platesection_dimensions", -1);
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(node, @"thickness", thickness, -1);
                Galretia.Units.GeneralTools.WriteIntegerInXMLFile(node, @"platetype", PlateType, -1);
                if (!Galretia.Units.GeneralTools.CompareReal(FUpperCoverX, 35, 0.0001))
                {
                    Galretia.Units.GeneralTools.WriteDoubleInXMLFile(node, @"UpperCoverX", FUpperCoverX, -1);
                }

                if (!Galretia.Units.GeneralTools.CompareReal(FUpperCoverZ, 35, 0.0001))
                {
                    Galretia.Units.GeneralTools.WriteDoubleInXMLFile(node, @"UpperCoverZ", FUpperCoverZ, -1);
                }

                if (!Galretia.Units.GeneralTools.CompareReal(FLowerCoverX, 35, 0.0001))
                {
                    Galretia.Units.GeneralTools.WriteDoubleInXMLFile(node, @"LowerCoverX", FLowerCoverX, -1);
                }

                if (!Galretia.Units.GeneralTools.CompareReal(FLowerCoverZ, 35, 0.0001))
                {
                    Galretia.Units.GeneralTools.WriteDoubleInXMLFile(node, @"LowerCoverZ", FLowerCoverZ, -1);
                }

                // No parameters child is written for an empty or null array; ReadFromXMLDocument
                // then empties the array, or gives type 7 one zero entry.
                if (GetSizeOfOrthotropicParameters() > 0)
                {
                    node = Galretia.Units.GeneralTools.SetXMLChildObject(Objet, @"OrthotropicParameters", -1);
                    int count = GetSizeOfOrthotropicParameters();
                    for (int index = 0; index < count; index++)
                    {
                        Galretia.Units.GeneralTools.WriteDoubleInXMLFile(node, @"v", OrthotropicParameters[index], index);
                    }
                }
            }
            catch (System.Exception)
            {
                Borland.Vcl.Units.Dialogs.ShowMessage(@"Problem in TPlateSection.WriteToXMLDocument");
            }
        }

        /// <summary>
        /// Reverse of WriteToXMLDocument. Name and flag are read unconditionally, falling back to
        /// "" and false. Everything else changes only when the dimensions child exists, so a
        /// missing child leaves thickness, type, covers and parameters as they were and does not
        /// clear the caches.
        /// </summary>
        public void ReadFromXMLDocument(IXMLNode Objet)
        {
            IXMLNode node;
            bool found = false;
            try
            {
                FPlateSectionName = Galretia.Units.GeneralTools.ReadStringInXMLFile(Objet, @"PlateSectionName", "", -1);
                FCalcWithReducedHeight = Galretia.Units.GeneralTools.ReadBooleanInXMLFile(Objet, cCALCWITHREDUCEDHEIGHT, false, -1);
                node = Galretia.Units.GeneralTools.GetXMLChildObject(Objet, @"platesection_dimensions", ref found);
                if (found)
                {
                    thickness = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(node, @"thickness", 0.2, -1);
                    PlateType = Galretia.Units.GeneralTools.ReadIntegerInXMLFile(node, @"platetype", 1, -1);
                    FUpperCoverX = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(node, @"UpperCoverX", 35, -1);
                    FUpperCoverZ = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(node, @"UpperCoverZ", 35, -1);
                    FLowerCoverX = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(node, @"LowerCoverX", 35, -1);
                    FLowerCoverZ = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(node, @"LowerCoverZ", 35, -1);
                    // The parameters child is looked up on Objet, not on the dimensions node,
                    // matching where the writer puts it; found is overwritten by this lookup.
                    node = Galretia.Units.GeneralTools.GetXMLChildObject(Objet, @"OrthotropicParameters", ref found);
                    if (found)
                    {
                        // The array length follows the child-node count, and each entry is read by
                        // index with 0 as the default.
                        int count = node.GetChildNodes().GetCount();
                        System.Array.Resize(ref OrthotropicParameters, System.Math.Max(count, 0));
                        for (int index = 0; index < count; index++)
                        {
                            OrthotropicParameters[index] = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(node, @"v", 0, index);
                        }
                    }
                    else if (PlateType == 7)
                    {
                        // Only type 7 gets one zero parameter when the child is missing; other
                        // types end up with an empty array.
                        System.Array.Resize(ref OrthotropicParameters, 1);
                        OrthotropicParameters[0] = 0;
                    }
                    else
                    {
                        System.Array.Resize(ref OrthotropicParameters, 0);
                    }

                    // Needed because the direct array writes bypass the setters; the thickness and
                    // PlateType setters have already cleared the caches.
                    DimensionsChanged();
                }
            }
            catch (System.Exception)
            {
                Borland.Vcl.Units.Dialogs.ShowMessage(@"Problem in TPlateSection.ReadFromXMLDocument");
            }
        }

        /// <summary>
        /// Same layout and omission rules as WriteToXMLDocument, written through the TXmlNode
        /// helpers instead of IXMLNode.
        /// </summary>
        public void WriteToXMLDoc(TXmlNode Objet)
        {
            try
            {
                Galretia.Units.GeneralTools.WriteStringInXML(Objet, @"PlateSectionName", FPlateSectionName, -1);
                if (FCalcWithReducedHeight)
                {
                    Galretia.Units.GeneralTools.WriteBooleanInXML(Objet, cCALCWITHREDUCEDHEIGHT, FCalcWithReducedHeight, -1);
                }

                TXmlNode node = Galretia.Units.GeneralTools.SetXMLChild(Objet, @"platesection_dimensions", -1);
                Galretia.Units.GeneralTools.WriteDoubleInXML(node, @"thickness", thickness, -1);
                Galretia.Units.GeneralTools.WriteIntegerInXML(node, @"platetype", PlateType, -1);
                if (!Galretia.Units.GeneralTools.CompareReal(FUpperCoverX, 35, 0.0001))
                {
                    Galretia.Units.GeneralTools.WriteDoubleInXML(node, @"UpperCoverX", FUpperCoverX, -1);
                }

                if (!Galretia.Units.GeneralTools.CompareReal(FUpperCoverZ, 35, 0.0001))
                {
                    Galretia.Units.GeneralTools.WriteDoubleInXML(node, @"UpperCoverZ", FUpperCoverZ, -1);
                }

                if (!Galretia.Units.GeneralTools.CompareReal(FLowerCoverX, 35, 0.0001))
                {
                    Galretia.Units.GeneralTools.WriteDoubleInXML(node, @"LowerCoverX", FLowerCoverX, -1);
                }

                if (!Galretia.Units.GeneralTools.CompareReal(FLowerCoverZ, 35, 0.0001))
                {
                    Galretia.Units.GeneralTools.WriteDoubleInXML(node, @"LowerCoverZ", FLowerCoverZ, -1);
                }

                if (GetSizeOfOrthotropicParameters() > 0)
                {
                    node = Galretia.Units.GeneralTools.SetXMLChild(Objet, @"OrthotropicParameters", -1);
                    int count = GetSizeOfOrthotropicParameters();
                    for (int index = 0; index < count; index++)
                    {
                        Galretia.Units.GeneralTools.WriteDoubleInXML(node, @"v", OrthotropicParameters[index], index);
                    }
                }
            }
            catch (System.Exception)
            {
                Borland.Vcl.Units.Dialogs.ShowMessage(@"Problem in TPlateSection.WriteToXMLDoc");
            }
        }

        /// <summary>
        /// TXmlNode counterpart of ReadFromXMLDocument, with two differences. DimensionsChanged
        /// runs even when the dimensions child is missing. A missing parameters child empties the
        /// array for every type, type 7 included.
        /// </summary>
        public void ReadFromXMLDoc(TXmlNode Objet)
        {
            TXmlNode node;
            bool found = false;
            try
            {
                FPlateSectionName = Galretia.Units.GeneralTools.ReadStringInXML(Objet, @"PlateSectionName", "", -1);
                FCalcWithReducedHeight = Galretia.Units.GeneralTools.ReadBooleanInXML(Objet, cCALCWITHREDUCEDHEIGHT, false, -1);
                node = Galretia.Units.GeneralTools.GetXMLChild(Objet, @"platesection_dimensions", ref found);
                if (found)
                {
                    thickness = Galretia.Units.GeneralTools.ReadDoubleInXML(node, @"thickness", 0.2, -1);
                    PlateType = Galretia.Units.GeneralTools.ReadIntegerInXML(node, @"platetype", 1, -1);
                    FUpperCoverX = Galretia.Units.GeneralTools.ReadDoubleInXML(node, @"UpperCoverX", 35, -1);
                    FUpperCoverZ = Galretia.Units.GeneralTools.ReadDoubleInXML(node, @"UpperCoverZ", 35, -1);
                    FLowerCoverX = Galretia.Units.GeneralTools.ReadDoubleInXML(node, @"LowerCoverX", 35, -1);
                    FLowerCoverZ = Galretia.Units.GeneralTools.ReadDoubleInXML(node, @"LowerCoverZ", 35, -1);
                    node = Galretia.Units.GeneralTools.GetXMLChild(Objet, @"OrthotropicParameters", ref found);
                    if (found)
                    {
                        // NodeCount sizes the array, and Math.Max keeps the resize from receiving
                        // a negative size.
                        int count = node.NodeCount;
                        System.Array.Resize(ref OrthotropicParameters, System.Math.Max(count, 0));
                        for (int index = 0; index < count; index++)
                        {
                            OrthotropicParameters[index] = Galretia.Units.GeneralTools.ReadDoubleInXML(node, @"v", 0, index);
                        }
                    }
                    else
                    {
                        System.Array.Resize(ref OrthotropicParameters, 0);
                    }
                }

                DimensionsChanged();
            }
            catch (System.Exception)
            {
                Borland.Vcl.Units.Dialogs.ShowMessage(@"Problem in TPlateSection.ReadFromXMLDoc");
            }
        }

        /// <summary>
        /// Bounds-checked read that returns 0 for negative indices, indices past the end and a null
        /// array. This lets the geometry and section code read indices a type does not store
        /// without throwing; with 6 entries, index 7 reads as 0.
        /// </summary>
        public double GetOrthotropicParameters(int index)
        {
            double Result = 0;
            if ((index > -1) && (index < GetSizeOfOrthotropicParameters()))
            {
                Result = OrthotropicParameters[index];
            }
            else
            {
                Result = 0;
            }

            return Result;
        }

        /// <summary>
        /// Writes to indices outside the current size are silently ignored, so grow the array with
        /// SetSizeOfOrthotropicParameters first. A valid write clears the cached sections.
        /// </summary>
        public void SetOrthotropicParameters(int index, double Value)
        {
            if ((index > -1) && (index < GetSizeOfOrthotropicParameters()))
            {
                OrthotropicParameters[index] = Value;
                DimensionsChanged();
            }
        }

        /// <summary>
        /// Negative sizes become 0. Array.Resize keeps the values that fit and zero-fills new
        /// slots, so resizing {0.6, 0.2} to 4 gives {0.6, 0.2, 0, 0}.
        /// </summary>
        public void SetSizeOfOrthotropicParameters(int Size)
        {
            System.Array.Resize(ref OrthotropicParameters, System.Math.Max(Size, 0));
            DimensionsChanged();
        }

        /// <summary>
        /// Treats a null array as size 0, which lets every accessor work before Init.
        /// </summary>
        public int GetSizeOfOrthotropicParameters()
        {
            int Result = 0;
            Result = OrthotropicParameters != null ? OrthotropicParameters.Length : 0;
            return Result;
        }

        /// <summary>
        /// Draws the section scaled to fit a W by H canvas in layers: background, back triangles,
        /// front triangles on top, then two axes labelled Y' and Z'. The axes cross at the
        /// horizontal middle of the bounds and at the centroid height.
        /// </summary>
        public void paintSection(TCanvas aCanvas, int H, int W, TColor backGroundColor)
        {
            PaintArea area = default(PaintArea);
            area.W = W;
            area.H = H;
            List<TTriangle2D> front = triangulate();
            List<TTriangle2D> back = triangulateBack();
            aCanvas.Pen.Color = backGroundColor;
            aCanvas.Brush.Color = backGroundColor;
            aCanvas.Rectangle(0, 0, area.W, area.H);
            // Bounds come from the front triangles; back bounds are merged in only when the back
            // list has triangles.
            TSectionTools.GetOutlineMax(TSectionTools.gx.th, front, ref area.xMin, ref area.xMax, ref area.yMin, ref area.yMax);
            double backXMin = 0, backXMax = 0, backYMin = 0, backYMax = 0;
            TSectionTools.GetOutlineMax(TSectionTools.gx.th, back, ref backXMin, ref backXMax, ref backYMin, ref backYMax);
            if (back.Count > 0)
            {
                area.xMin = System.Math.Min(area.xMin, backXMin);
                area.xMax = System.Math.Max(area.xMax, backXMax);
                area.yMin = System.Math.Min(area.yMin, backYMin);
                area.yMax = System.Math.Max(area.yMax, backYMax);
            }

            try
            {
                // Fit scale leaves 50 pixels of slack on each axis and takes the tighter axis.
                // Example W = 350, H = 250, x span 1.8, y span 0.5: min(300/1.8, 200/0.5) =
                // min(166.7, 400) = 166.7. A zero span makes a division non-finite, CheckFinite
                // throws, and the catch falls back to 0.0001.
                area.scale = System.Math.Min(CheckFinite((area.W - 50) / (area.xMax - area.xMin)), CheckFinite((area.H - 50) / (area.yMax - area.yMin)));
            }
            catch (System.Exception)
            {
                area.scale = 0.0001;
            }

            // One point buffer is reused for every triangle; Polygon receives it only after all
            // three entries are set.
            TPoint[] points = new TPoint[3];
            aCanvas.Pen.Color = (TColor)12632256;
            aCanvas.Brush.Color = (TColor)12632256;
            foreach (TTriangle2D triangle in back)
            {
                points[0].X = ToScreenX(ref area, triangle.S1.x);
                points[0].Y = ToScreenY(ref area, triangle.S1.y);
                points[1].X = ToScreenX(ref area, triangle.S2.x);
                points[1].Y = ToScreenY(ref area, triangle.S2.y);
                points[2].X = ToScreenX(ref area, triangle.S3.x);
                points[2].Y = ToScreenY(ref area, triangle.S3.y);
                aCanvas.Polygon(points);
            }

            // Front triangles are drawn after the back ones so they cover any overlap.
            aCanvas.Pen.Color = (TColor)8421504;
            aCanvas.Brush.Color = (TColor)8421504;
            foreach (TTriangle2D triangle in front)
            {
                points[0].X = ToScreenX(ref area, triangle.S1.x);
                points[0].Y = ToScreenY(ref area, triangle.S1.y);
                points[1].X = ToScreenX(ref area, triangle.S2.x);
                points[1].Y = ToScreenY(ref area, triangle.S2.y);
                points[2].X = ToScreenX(ref area, triangle.S3.x);
                points[2].Y = ToScreenY(ref area, triangle.S3.y);
                aCanvas.Polygon(points);
            }

            // The centroid y from getG is offset by yMin to place the horizontal axis. The
            // vertical axis uses the middle of the bounds, not the centroid x.
            doublexy center = getG();
            TPoint origin = default(TPoint);
            origin.X = ToScreenX(ref area, CheckFinite((area.xMax + area.xMin) / 2));
            origin.Y = ToScreenY(ref area, CheckFinite(area.yMin + center.y));
            aCanvas.Pen.Color = (TColor)0;
            aCanvas.Brush.Color = backGroundColor;
            aCanvas.Font.Size = 8;
            // Axes span the canvas with a 10-pixel inset. The Y' label sits just right of the
            // vertical axis at the top, and the Z' label is right-aligned just below the
            // horizontal axis.
            aCanvas.MoveTo(origin.X, 10);
            aCanvas.LineTo(origin.X, area.H - 10);
            aCanvas.MoveTo(10, origin.Y);
            aCanvas.LineTo(area.W - 10, origin.Y);
            aCanvas.TextOut(origin.X + 2, 5, "Y'");
            aCanvas.TextOut(area.W - 10 - aCanvas.TextWidth("Y'"), origin.Y + 2, "Z'");
        }

        /// <summary>
        /// Reports the bounds of the front triangles only; unlike paintSection's bounds, it leaves
        /// out triangulateBack geometry.
        /// </summary>
        public void getClipRectangle(ref double XMin, ref double YMin, ref double XMax, ref double YMax)
        {
            List<TTriangle2D> triangles = triangulate();
            TSectionTools.GetOutlineMax(TSectionTools.gx.th, triangles, ref XMin, ref XMax, ref YMin, ref YMax);
        }

        /// <summary>
        /// Area-weighted centroid of the front triangles, kept as a running average. Adding a
        /// triangle of area a and center c to a total A with center C gives C*A/(A+a) + c*a/(A+a).
        /// Example: areas 1 then 3 with center y 0.25 and 0.75 give 0.25*1/4 + 0.75*3/4 = 0.625.
        /// Triangles whose area is not above 0.0000001 are skipped, and if none remain the result
        /// stays (0, 0).
        /// </summary>
        public doublexy getG()
        {
            List<TTriangle2D> triangles = triangulate();
            double totalArea = 0;
            doublexy center = default(doublexy);
            foreach (TTriangle2D triangle in triangles)
            {
                double area = Galretia.Units.SectionTools.CalculSurfaceTriangleAvec3Points2D(triangle.S1.x, triangle.S1.y, triangle.S2.x, triangle.S2.y, triangle.S3.x, triangle.S3.y);
                if (area > 0.0000001)
                {
                    doublexy triangleCenter = Galretia.Units.SectionTools.GetTriangleCenter(triangle.S1, triangle.S2, triangle.S3);
                    center.x = CheckFinite(center.x * totalArea / (totalArea + area) + triangleCenter.x * area / (totalArea + area));
                    center.y = CheckFinite(center.y * totalArea / (totalArea + area) + triangleCenter.y * area / (totalArea + area));
                    totalArea = CheckFinite(totalArea + area);
                }
            }

            return center;
        }

        /// <summary>
        /// Returns an X-direction section plus a fresh cover object, ignoring the incoming values
        /// of both ref arguments. A cached sectionX is handed out through Clone. Otherwise types 2
        /// and 3 build a T section and types 5 and 6 an UnequalI section, from parameters scaled by
        /// 1000 over a 1000-wide strip. Other types return null for both.
        /// </summary>
        public void GetSectionX(ref Galretia.TSection section, ref TConcreteCover cover)
        {
            if (sectionX == null)
            {
                section = null;
            }
            else
            {
                section = (Galretia.TSection)sectionX.Clone();
            }

            cover = null;
            TParametricSection parametric;
            switch (FPlateType)
            {
                case 2:
                case 3:
                    if (section == null)
                    {
                        parametric = new TParametricSection(true);
                        parametric.SectionType = Galretia.ESectionType.T;
                        parametric.Initialize(true);
                        // Rib width is spread over the 1000 strip in proportion to rib width over
                        // spacing: p1 = 0.2 and p0 = 0.6 give tw = 200 / 0.6 = 333.33. p0 = 0
                        // makes this infinite, and CheckFinite throws out of this method.
                        parametric["tw"] = CheckFinite(GetOrthotropicParameters(1) * 1000 / GetOrthotropicParameters(0));
                        parametric["H"] = CheckFinite(GetOrthotropicParameters(2) * 1000);
                        parametric["B"] = 1000;
                        parametric["tf"] = CheckFinite(thickness * 1000);
                        section = parametric;
                    }

                    // Cover is rebuilt on each call from the current X cover values, with zero
                    // side covers, so changing a cover needs no cache clearing.
                    cover = new TConcreteCover();
                    cover.bottom = LowerCoverX;
                    cover.top = UpperCoverX;
                    cover.left = 0;
                    cover.right = 0;
                    break;
                case 5:
                case 6:
                    if (section == null)
                    {
                        parametric = new TParametricSection(true);
                        parametric.SectionType = Galretia.ESectionType.UnequalI;
                        parametric.Initialize(true);
                        parametric["tw"] = CheckFinite(GetOrthotropicParameters(1) * 1000 / GetOrthotropicParameters(0));
                        parametric["H"] = CheckFinite(thickness * 1000);
                        // Overhangs on each side make the web plus both overhangs total 1000: tw
                        // 333.33 gives 333.33 per side. Top flange depth is p2 and bottom flange
                        // depth p3, matching the slabs in triangulate.
                        parametric["atl"] = CheckFinite((1000 - parametric["tw"]) / 2);
                        parametric["atr"] = CheckFinite((1000 - parametric["tw"]) / 2);
                        parametric["abl"] = CheckFinite((1000 - parametric["tw"]) / 2);
                        parametric["abr"] = CheckFinite((1000 - parametric["tw"]) / 2);
                        parametric["btl"] = CheckFinite(GetOrthotropicParameters(2) * 1000);
                        parametric["btr"] = CheckFinite(GetOrthotropicParameters(2) * 1000);
                        parametric["bbl"] = CheckFinite(GetOrthotropicParameters(3) * 1000);
                        parametric["bbr"] = CheckFinite(GetOrthotropicParameters(3) * 1000);
                        section = parametric;
                    }

                    cover = new TConcreteCover();
                    cover.bottom = LowerCoverX;
                    cover.top = UpperCoverX;
                    cover.left = 0;
                    cover.right = 0;
                    break;
            }

            // Only a freshly built section gets its properties calculated, and the cache stores a
            // Clone of it rather than the returned object. A cache hit skips this step.
            if ((section != null) && (sectionX == null))
            {
                section.CalculationOption = Galretia.ESectionCalculationOption.AllExceptLambdaUV;
                section.CalculateSectionProperty(true);
                sectionX = (Galretia.TSection)section.Clone();
            }
        }

        /// <summary>
        /// Z-direction counterpart of GetSectionX using the Z covers. Only types 3, 5 and 6 are
        /// handled, so type 2 returns null here even though it has an X section.
        /// </summary>
        public void GetSectionZ(ref Galretia.TSection section, ref TConcreteCover cover)
        {
            if (sectionZ == null)
            {
                section = null;
            }
            else
            {
                section = (Galretia.TSection)sectionZ.Clone();
            }

            cover = null;
            TParametricSection parametric;
            switch (FPlateType)
            {
                case 3:
                    if (section == null)
                    {
                        parametric = new TParametricSection(true);
                        parametric.SectionType = Galretia.ESectionType.T;
                        parametric.Initialize(true);
                        // Type 3 uses a second rib set in this direction: p3 as spacing, p4 as
                        // width and p5 as depth, the same p5 that triangulateBack uses.
                        parametric["tw"] = CheckFinite(GetOrthotropicParameters(4) * 1000 / GetOrthotropicParameters(3));
                        parametric["H"] = CheckFinite(GetOrthotropicParameters(5) * 1000);
                        parametric["B"] = 1000;
                        parametric["tf"] = CheckFinite(thickness * 1000);
                        section = parametric;
                    }

                    cover = new TConcreteCover();
                    cover.bottom = LowerCoverZ;
                    cover.top = UpperCoverZ;
                    cover.left = 0;
                    cover.right = 0;
                    break;
                case 5:
                    if (section == null)
                    {
                        parametric = new TParametricSection(true);
                        parametric.SectionType = Galretia.ESectionType.UnequalI;
                        parametric.Initialize(true);
                        // Type 5 gets a fixed tw of 1 in this direction, leaving overhangs of
                        // 499.5 per side; flange depths still come from p2 and p3.
                        parametric["tw"] = 1;
                        parametric["H"] = CheckFinite(thickness * 1000);
                        parametric["atl"] = CheckFinite((1000 - parametric["tw"]) / 2);
                        parametric["atr"] = CheckFinite((1000 - parametric["tw"]) / 2);
                        parametric["abl"] = CheckFinite((1000 - parametric["tw"]) / 2);
                        parametric["abr"] = CheckFinite((1000 - parametric["tw"]) / 2);
                        parametric["btl"] = CheckFinite(GetOrthotropicParameters(2) * 1000);
                        parametric["btr"] = CheckFinite(GetOrthotropicParameters(2) * 1000);
                        parametric["bbl"] = CheckFinite(GetOrthotropicParameters(3) * 1000);
                        parametric["bbr"] = CheckFinite(GetOrthotropicParameters(3) * 1000);
                        section = parametric;
                    }

                    cover = new TConcreteCover();
                    cover.bottom = LowerCoverZ;
                    cover.top = UpperCoverZ;
                    cover.left = 0;
                    cover.right = 0;
                    break;
                case 6:
                    if (section == null)
                    {
                        parametric = new TParametricSection(true);
                        parametric.SectionType = Galretia.ESectionType.UnequalI;
                        parametric.Initialize(true);
                        // Type 6 takes its web from p5 over p4, with the same flanges as its X
                        // section.
                        parametric["tw"] = CheckFinite(GetOrthotropicParameters(5) * 1000 / GetOrthotropicParameters(4));
                        parametric["H"] = CheckFinite(thickness * 1000);
                        parametric["atl"] = CheckFinite((1000 - parametric["tw"]) / 2);
                        parametric["atr"] = CheckFinite((1000 - parametric["tw"]) / 2);
                        parametric["abl"] = CheckFinite((1000 - parametric["tw"]) / 2);
                        parametric["abr"] = CheckFinite((1000 - parametric["tw"]) / 2);
                        parametric["btl"] = CheckFinite(GetOrthotropicParameters(2) * 1000);
                        parametric["btr"] = CheckFinite(GetOrthotropicParameters(2) * 1000);
                        parametric["bbl"] = CheckFinite(GetOrthotropicParameters(3) * 1000);
                        parametric["bbr"] = CheckFinite(GetOrthotropicParameters(3) * 1000);
                        section = parametric;
                    }

                    cover = new TConcreteCover();
                    cover.bottom = LowerCoverZ;
                    cover.top = UpperCoverZ;
                    cover.left = 0;
                    cover.right = 0;
                    break;
            }

            if ((section != null) && (sectionZ == null))
            {
                section.CalculationOption = Galretia.ESectionCalculationOption.AllExceptLambdaUV;
                section.CalculateSectionProperty(true);
                sectionZ = (Galretia.TSection)section.Clone();
            }
        }

        /// <summary>
        /// Changing the type clears the cached sections, since both triangulation and section
        /// building switch on it.
        /// </summary>
        [Browsable(false)]
        public int PlateType
        {
            get
            {
                int Result = FPlateType;
                return Result;
            }

            [param: In]
            set
            {
                FPlateType = value;
                DimensionsChanged();
            }
        }

        /// <summary>
        /// The name takes no part in geometry, so its setter leaves the caches alone.
        /// </summary>
        [Browsable(false)]
        public string PlateSectionName
        {
            get
            {
                string Result = FPlateSectionName;
                return Result;
            }

            [param: In]
            set
            {
                FPlateSectionName = value;
            }
        }

        /// <summary>
        /// Setter clears the cached sections; the geometry branches for every handled type depend
        /// on thickness.
        /// </summary>
        [Browsable(false)]
        public double thickness
        {
            get
            {
                double Result = Fthickness;
                return Result;
            }

            [param: In]
            set
            {
                Fthickness = value;
                DimensionsChanged();
            }
        }

        /// <summary>
        /// Cover values only feed the cover objects built on each GetSectionX/GetSectionZ call, so
        /// this and the other cover setters do not clear caches.
        /// </summary>
        [Browsable(false)]
        public double UpperCoverX
        {
            get
            {
                double Result = FUpperCoverX;
                return Result;
            }

            [param: In]
            set
            {
                FUpperCoverX = value;
            }
        }

        [Browsable(false)]
        public double LowerCoverX
        {
            get
            {
                double Result = FLowerCoverX;
                return Result;
            }

            [param: In]
            set
            {
                FLowerCoverX = value;
            }
        }

        [Browsable(false)]
        public double UpperCoverZ
        {
            get
            {
                double Result = FUpperCoverZ;
                return Result;
            }

            [param: In]
            set
            {
                FUpperCoverZ = value;
            }
        }

        [Browsable(false)]
        public double LowerCoverZ
        {
            get
            {
                double Result = FLowerCoverZ;
                return Result;
            }

            [param: In]
            set
            {
                FLowerCoverZ = value;
            }
        }

        /// <summary>
        /// Used only in copying, comparison and serialization; no calculation in this class reads
        /// it.
        /// </summary>
        [Browsable(false)]
        public bool CalcWithReducedHeight
        {
            get
            {
                bool Result = FCalcWithReducedHeight;
                return Result;
            }

            set
            {
                FCalcWithReducedHeight = value;
            }
        }

        /// <summary>
        /// Maps model x so the middle of the bounds lands at the canvas middle, scaled by
        /// area.scale. The rounding to long is checked, so a non-finite or huge value throws
        /// OverflowException.
        /// </summary>
        private static int ToScreenX(ref PaintArea area, double val)
        {
            return (int)checked((long)System.Math.Round(area.W / 2.0 + (val - (area.xMin + area.xMax) / 2) * area.scale));
        }

        /// <summary>
        /// Same mapping as ToScreenX but subtracting, which flips y so larger model y appears
        /// higher on screen.
        /// </summary>
        private static int ToScreenY(ref PaintArea area, double val)
        {
            return (int)checked((long)System.Math.Round(area.H / 2.0 - (val - (area.yMin + area.yMax) / 2) * area.scale));
        }
    }
}
