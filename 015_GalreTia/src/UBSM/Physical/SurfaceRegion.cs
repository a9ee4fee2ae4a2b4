/*
 * Describes a surface region as a contour of Bezier curves, a triangle list, an opening flag, tags
 * and a material Guid, and compares regions at three levels. Equals and GetStaticHashCode use
 * every field but the database ID. The content level also drops MaterialID and compares tags by
 * their content. The critical level compares tags by their critical content. Every hash here folds
 * the contour and triangle lists by position. The object overloads send an exact SurfaceRegion to
 * the typed content checks and anything else to Equals.
 */
using System;
using System.Collections.Generic;
using GalreTia.UBSM.Math;
using GalreTia.UBSM.General;

namespace GalreTia.UBSM.Physical
{
    [Serializable, CheckEqualContent()]
    public class SurfaceRegion : ICloneable
                               , IEquatable<SurfaceRegion>
                               , IEquatableContent<SurfaceRegion>
                               , IEquatableContent
                               , IHasheable
    {
        //Fields
        [IsForDatabase(), IsNotContent()]
        public int ID;
        /// <summary>
        /// MaterialID counts only in Equals and GetStaticHashCode. Both content comparisons and
        /// both content hashes leave it out.
        /// </summary>
        [IsNotContent()]
        public Guid MaterialID;
        /// <summary>
        /// At every level, Contour and Triangles are hashed by position with each item's static
        /// hash, even in the content and critical content hashes.
        /// </summary>
        public List<BezierCurve2D> Contour;
        public List<Triangle2D> Triangles;
        public bool IsOpening;
        public List<Tag> Tags;
        
        //Constructor(s)
        public SurfaceRegion()
        {
            this.Contour = new List<BezierCurve2D>();
            this.Triangles = new List<Triangle2D>();
            this.Tags = new List<Tag>();
            Initialize();
        }
        
        //Method(s)
        #region ICloneable Members
        public object Clone()
        {
            SurfaceRegion result = new SurfaceRegion();
            result.ID = this.ID;
            result.MaterialID = this.MaterialID;
            result.Contour = InternalTools.CloneList<BezierCurve2D>(this.Contour);
            result.Triangles = InternalTools.CloneList<Triangle2D>(this.Triangles);
            result.IsOpening = this.IsOpening;
            result.Tags = InternalTools.CloneList<Tag>(this.Tags);
            return result;
        }
        #endregion
        
        #region IEquatable<SurfaceRegion> Members
        /// <summary>
        /// ID is not compared, matching GetStaticHashCode, which also leaves it out.
        /// </summary>
        public bool Equals(SurfaceRegion other)
        {
            if (other == null) return false;
            if (this.MaterialID != other.MaterialID) return false;
            if (!InternalTools.AreEqual(this.Contour, other.Contour)) return false;
            if (!InternalTools.AreEqual(this.Triangles, other.Triangles)) return false;
            if (this.IsOpening != other.IsOpening) return false;
            if (!InternalTools.AreEqual(this.Tags, other.Tags)) return false;
            return true;
        }
        public override bool Equals(object other)
        {
            if (!(other is SurfaceRegion)) return false;
            return this.Equals((SurfaceRegion)other);
        }
        #endregion
        
        #region IHasheable Members
        /// <summary>
        /// Multiplies by 65731 at each field. Each list is folded by position with 66359 from 47,
        /// so a null list and an empty list hash alike, and swapping two triangles changes the
        /// result.
        /// </summary>
        public int GetStaticHashCode()
        {
            uint hash = 139;
            hash = (65731 * hash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.MaterialID);
            uint contourHash = 47;
            if (this.Contour != null)
                for (int i = 0; i < this.Contour.Count; i++) contourHash = (66359 * contourHash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.Contour[i]);
            hash = (65731 * hash) + contourHash;
            uint trianglesHash = 47;
            if (this.Triangles != null)
                for (int i = 0; i < this.Triangles.Count; i++) trianglesHash = (66359 * trianglesHash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.Triangles[i]);
            hash = (65731 * hash) + trianglesHash;
            hash = (65731 * hash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.IsOpening);
            uint tagsHash = 47;
            if (this.Tags != null)
                for (int i = 0; i < this.Tags.Count; i++) tagsHash = (66359 * tagsHash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.Tags[i]);
            hash = (65731 * hash) + tagsHash;
            return (int)hash;
        }        

        public override int GetHashCode()
        {
            return this.GetStaticHashCode();
        }
        #endregion
        
        #region IEquatableContent<SurfaceRegion> Members
        public bool HasEqualContent(SurfaceRegion other)
        {
            if (other == null) return false;
            if (!InternalTools.AreEqualContent(this.Contour, other.Contour)) return false;
            if (!InternalTools.AreEqualContent(this.Triangles, other.Triangles)) return false;
            if (this.IsOpening != other.IsOpening) return false;
            if (!InternalTools.AreEqualContent(this.Tags, other.Tags)) return false;
            return true;
        }
        #endregion
        
        /// <summary>
        /// Same steps as GetStaticHashCode with MaterialID dropped and each tag hashed by its
        /// content hash. The seed 139 is kept, so the first field step is 139·65731 plus the
        /// contour hash.
        /// </summary>
        public int GetContentHashCode()
        {
            uint hash = 139;
            //No MaterialID
            uint contourHash = 47;
            if (this.Contour != null)
                for (int i = 0; i < this.Contour.Count; i++) contourHash = (66359 * contourHash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.Contour[i]);
            hash = (65731 * hash) + contourHash;
            uint trianglesHash = 47;
            if (this.Triangles != null)
                for (int i = 0; i < this.Triangles.Count; i++) trianglesHash = (66359 * trianglesHash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.Triangles[i]);
            hash = (65731 * hash) + trianglesHash;
            hash = (65731 * hash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.IsOpening);
            uint tagsHash = 47;
            if (this.Tags != null)
                for (int i = 0; i < this.Tags.Count; i++) tagsHash = (66359 * tagsHash) + (uint)this.Tags[i].GetContentHashCode();
            hash = (65731 * hash) + tagsHash;
            return (int)hash;
        }
        
        /// <summary>
        /// Differs from GetContentHashCode only in hashing each tag by its critical content hash.
        /// </summary>
        public int GetCriticalContentHashCode()
        {
            uint hash = 139;
            uint contourHash = 47;
            if (this.Contour != null)
                for (int i = 0; i < this.Contour.Count; i++) contourHash = (66359 * contourHash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.Contour[i]);
            hash = (65731 * hash) + contourHash;
            uint trianglesHash = 47;
            if (this.Triangles != null)
                for (int i = 0; i < this.Triangles.Count; i++) trianglesHash = (66359 * trianglesHash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.Triangles[i]);
            hash = (65731 * hash) + trianglesHash;
            hash = (65731 * hash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.IsOpening);
            uint tagsHash = 47;
            if (this.Tags != null)
                for (int i = 0; i < this.Tags.Count; i++) tagsHash = (66359 * tagsHash) + (uint)this.Tags[i].GetCriticalContentHashCode();
            hash = (65731 * hash) + tagsHash;
            return (int)hash;
        }
        
        /// <summary>
        /// Only an exact SurfaceRegion goes to the typed content check. Other objects, subclasses
        /// included, are matched with Equals.
        /// </summary>
        public bool HasEqualContent(object other)
        {
            if (other == null) return false;
            if (other.GetType() == typeof(SurfaceRegion)) return this.HasEqualContent((SurfaceRegion)other);
            else return this.Equals(other);
        }
        
        /// <summary>
        /// Dispatches like HasEqualContent(object), sending an exact SurfaceRegion to the typed
        /// critical check.
        /// </summary>
        public bool HasEqualCriticalContent(object other)
        {
            if (other == null) return false;
            if (other.GetType() == typeof(SurfaceRegion)) return this.HasEqualCriticalContent((SurfaceRegion)other);
            else return this.Equals(other);
        }
        
        /// <summary>
        /// Compares the same fields as HasEqualContent, but tags by their critical content, as in
        /// the matching hash methods.
        /// </summary>
        public bool HasEqualCriticalContent(SurfaceRegion other)
        {
            if (other == null) return false;
            if (!InternalTools.AreEqualContent(this.Contour, other.Contour)) return false;
            if (!InternalTools.AreEqualContent(this.Triangles, other.Triangles)) return false;
            if (this.IsOpening != other.IsOpening) return false;
            if (!InternalTools.AreEqualCriticalContent(this.Tags, other.Tags)) return false;
            return true;
        }
        
        //Local method(s)
        void Initialize()
        {
            // Runs after the constructor has created the three lists, so a new region starts with
            // empty lists and as a non-opening.
            this.IsOpening = false;
        }
    }
}
