/*
 * Holds the geometry of a cross-section: a triangle mesh, a boundary box given as minimum and
 * maximum corners, and lists of outline and opening polygons, together with the quality value
 * fixed at construction. The mesh and the boundary are set and cleared independently: SetMesh
 * stores a list, and SetBoundary stores the box and both polygon lists together and raises the
 * boundary flag. The HasMesh and HasBoundary setters can only clear their state, while the Mesh
 * getter and Clone hand out fresh lists, so a caller's edits do not reach the stored mesh list.
 * The remaining public methods pass straight through to TObjectHelper.
 */
using System;
using System.Collections.Generic;
using static GalreTia.UBSM.Tools.Sections;
using GalreTia.Math.LinAlg;
using GalreTia.Math.Geometry;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Galretia.Units;
using Borland.Delphi;
using TClass = Borland.Delphi.__na21253d601aa31a4612b438b;
namespace Galretia
{
    [TUnitNameAttribute("Galretia.Section")]
    public partial class TSectionGeometryOverview : ICloneable, IDisposable
    {
        internal SectionQuality FQuality;
        /// <summary>
        /// A null list means no mesh; HasMesh tests exactly this, so there is no separate flag for
        /// the mesh.
        /// </summary>
        internal List<TTriangle2D> FMesh;
        /// <summary>
        /// Set only by SetBoundary, and then stored by reference, so the caller's list and this
        /// object share it.
        /// </summary>
        internal List<Polygon<Vector2>> FOutlines;
        internal List<Polygon<Vector2>> FOpenings;
        internal doublexy FBoundaryMin;
        internal doublexy FBoundaryMax;
        /// <summary>
        /// Raised only by SetBoundary and lowered by RemoveAll or the HasBoundary setter; the box
        /// and polygon fields keep their last values after it is lowered.
        /// </summary>
        internal bool FHasBoundary;
        internal bool GetHasBoundary()
        {
            bool Result = FHasBoundary;
            return Result;
        }

        internal bool GetHasMesh()
        {
            bool Result = FMesh != null;
            return Result;
        }

        /// <summary>
        /// Passing true does nothing: the flag can be raised only through SetBoundary, which also
        /// provides the data the flag vouches for.
        /// </summary>
        internal void SetHasBoundary([In] bool Value)
        {
            if (!Value) {
                FHasBoundary = false;
            }
        }

        /// <summary>
        /// Passing true does nothing, and passing false drops the stored list reference without
        /// clearing the list itself.
        /// </summary>
        internal void SetHasMesh([In] bool Value)
        {
            if (!Value) {
                FMesh = null;
            }
        }

        protected internal bool Disposed_;
        public TSectionGeometryOverview(SectionQuality quality)
        {
            FQuality = quality;
            // Starts with no boundary and no mesh; the outline and opening fields keep their
            // default null.
            RemoveAll();
        }

        /// <summary>
        /// Clears and drops all three lists on the first call and does nothing on later calls,
        /// because Disposed_ guards the whole body.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_) {
                if (FMesh != null) {
                    FMesh.Clear();
                    FMesh = null;
                }
                if (FOutlines != null) {
                    FOutlines.Clear();
                    FOutlines = null;
                }
                if (FOpenings != null) {
                    FOpenings.Clear();
                    FOpenings = null;
                }
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Leaves the outline and opening lists and the box corners in place; only the flag and the
        /// mesh reference are reset.
        /// </summary>
        public void RemoveAll()
        {
            FHasBoundary = false;
            FMesh = null;
        }

        /// <summary>
        /// The box corners are taken as given, with no check that the minimum is below the maximum.
        /// </summary>
        public void SetBoundary(doublexy boundaryMin, doublexy boundaryMax, List<Polygon<Vector2>> outlines, List<Polygon<Vector2>> openings)
        {
            FBoundaryMin = boundaryMin;
            FBoundaryMax = boundaryMax;
            FOutlines = outlines;
            FOpenings = openings;
            FHasBoundary = true;
        }

        public void SetMesh([In] List<TTriangle2D> Value)
        {
            // Stores the caller's list itself, so later edits to that list change this object's
            // mesh until a new list is set or the mesh is cleared.
            FMesh = Value;
        }

        /// <summary>
        /// Returns null when there is no mesh; otherwise it returns a new list of new TTriangle2D
        /// items whose S1, S2 and S3 are assigned from the stored triangles. Each call allocates
        /// again, so repeated reads through Mesh cost a full pass over the triangles.
        /// </summary>
        public List<TTriangle2D> GetMesh()
        {
            List<TTriangle2D> Result;
            if (FMesh == null) {
                Result = null;
            } else {
                Result = new List<TTriangle2D>();
                for (int i = 0; i <= FMesh.Count - 1; i++) {
                    TTriangle2D Item = new TTriangle2D();
                    TTriangle2D firstSource = FMesh[i];
                    Item.S1 = firstSource.S1;
                    TTriangle2D secondSource = FMesh[i];
                    Item.S2 = secondSource.S2;
                    Item.S3 = FMesh[i].S3;
                    Result.Add(Item);
                }
            }
            return Result;
        }

        /// <summary>
        /// Builds a new instance with the same quality, then rebuilds each list: the mesh field by
        /// field as in GetMesh, and each polygon through its own Clone. Null lists stay null and
        /// empty lists stay empty in the copy.
        /// </summary>
        public object Clone()
        {
            // The constructor has already cleared the flag and the mesh, so the steps below set
            // every field that matters explicitly.
            TSectionGeometryOverview geometryCopy = new TSectionGeometryOverview(FQuality);
            int lastMeshIndex;
            int lastOutlineIndex;
            int lastOpeningIndex;
            if (FMesh == null) {
                geometryCopy.FMesh = null;
            } else {
                geometryCopy.FMesh = new List<TTriangle2D>();
                lastMeshIndex = FMesh.Count - 1;
                for (int i = 0; i <= lastMeshIndex; i++) {
                    TTriangle2D Item = new TTriangle2D();
                    TTriangle2D firstSource = FMesh[i];
                    Item.S1 = firstSource.S1;
                    TTriangle2D secondSource = FMesh[i];
                    Item.S2 = secondSource.S2;
                    Item.S3 = FMesh[i].S3;
                    geometryCopy.FMesh.Add(Item);
                }
            }
            if (FOutlines == null) {
                geometryCopy.FOutlines = null;
            } else {
                geometryCopy.FOutlines = new List<Polygon<Vector2>>();
                lastOutlineIndex = FOutlines.Count - 1;
                for (int i = 0; i <= lastOutlineIndex; i++) {
                    // Polygon.Clone returns object, so each clone is cast back to
                    // Polygon<Vector2>; a clone of any other type would throw an
                    // InvalidCastException here.
                    geometryCopy.FOutlines.Add((Polygon<Vector2>)(object)FOutlines[i].Clone());
                }
            }
            if (FOpenings == null) {
                geometryCopy.FOpenings = null;
            } else {
                geometryCopy.FOpenings = new List<Polygon<Vector2>>();
                lastOpeningIndex = FOpenings.Count - 1;
                for (int i = 0; i <= lastOpeningIndex; i++) {
                    geometryCopy.FOpenings.Add((Polygon<Vector2>)(object)FOpenings[i].Clone());
                }
            }
            // The corners and the flag are copied even when the flag is false, so the stale
            // corners carry over as well.
            geometryCopy.FBoundaryMin = FBoundaryMin;
            geometryCopy.FBoundaryMax = FBoundaryMax;
            geometryCopy.FHasBoundary = FHasBoundary;
            object Result = geometryCopy;
            return Result;
        }

        [Browsable(false)]
        public bool HasMesh
        {
            get
            {
                bool Result = GetHasMesh();
                return Result;
            }

            [param: In]
            set
            {
                SetHasMesh(value);
            }
        }

        [Browsable(false)]
        public bool HasBoundary
        {
            get
            {
                bool Result = GetHasBoundary();
                return Result;
            }

            [param: In]
            set
            {
                SetHasBoundary(value);
            }
        }

        [Browsable(false)]
        public List<TTriangle2D> Mesh
        {
            get
            {
                List<TTriangle2D> Result = GetMesh();
                return Result;
            }

            [param: In]
            set
            {
                SetMesh(value);
            }
        }

        [Browsable(false)]
        public doublexy BoundaryMin
        {
            get
            {
                doublexy Result = FBoundaryMin;
                return Result;
            }
        }

        [Browsable(false)]
        public doublexy BoundaryMax
        {
            get
            {
                doublexy Result = FBoundaryMax;
                return Result;
            }
        }

        /// <summary>
        /// Returns the stored list, not a copy, and null if SetBoundary has never been called.
        /// </summary>
        [Browsable(false)]
        public List<Polygon<Vector2>> Outlines
        {
            get
            {
                List<Polygon<Vector2>> Result = FOutlines;
                return Result;
            }
        }

        [Browsable(false)]
        public List<Polygon<Vector2>> Openings
        {
            get
            {
                List<Polygon<Vector2>> Result = FOpenings;
                return Result;
            }
        }

        [Browsable(false)]
        public SectionQuality Quality
        {
            get
            {
                SectionQuality Result = FQuality;
                return Result;
            }
        }

        /// <summary>
        /// Hands this instance to TObjectHelper.Free, which also handles disposal.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(TClass))]
        public TClass ClassType()
        {
            TClass Result = TObjectHelper.ClassType(this);
            return Result;
        }

        [TMethod(4u)]
        public static string ClassName(MetaClass Self)
        {
            string Result = TObjectHelper.ClassName((TClass)Self);
            return Result;
        }

        [TMethod(4u)]
        public static bool ClassNameIs(MetaClass Self, [In] string Name)
        {
            bool Result = TObjectHelper.ClassNameIs((TClass)Self, Name);
            return Result;
        }

        [TMethod(4u)]
        [return: TAliasType(typeof(TClass))]
        public static TClass ClassParent(MetaClass Self)
        {
            TClass Result = TObjectHelper.ClassParent((TClass)Self);
            return Result;
        }

        [TMethod(4u)]
        public static Type ClassInfo(MetaClass Self)
        {
            Type Result = TObjectHelper.ClassInfo((TClass)Self);
            return Result;
        }

        [TMethod(4u)]
        public static bool InheritsFrom(MetaClass Self, TClass AClass)
        {
            bool Result = TObjectHelper.InheritsFrom((TClass)Self, AClass);
            return Result;
        }

        [TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(MetaClass Self, [In] string AName)
        {
            System.Reflection.MemberInfo Result = TObjectHelper.MethodAddress((TClass)Self, AName);
            return Result;
        }

        [TMethod(4u)]
        public static string MethodName(MetaClass Self, System.Reflection.MemberInfo ACode)
        {
            string Result = TObjectHelper.MethodName((TClass)Self, ACode);
            return Result;
        }

        public object FieldAddress([In] string AName)
        {
            // Looks up a field by name on this instance through TObjectHelper.
            object Result = TObjectHelper.FieldAddress(this, AName);
            return Result;
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static TSectionGeometryOverview()
        {
            // Forces the static initializer of Galretia.Units.Section to run before this class is
            // used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Section).TypeHandle);
        }

    }
}
