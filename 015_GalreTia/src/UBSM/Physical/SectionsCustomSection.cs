/*
 * Describes a composite section: a CustomSection holds point, line and surface regions plus
 * CustomSectionPart entries, each part placing a section Guid at a point and angle. Both types
 * offer full equality over their data fields, a looser content equality that drops bookkeeping
 * fields, and a critical content level that drops a little more; each level has a matching hash.
 * The section-level content hashes sum their list items' hashes, so reordering those lists leaves
 * the result unchanged. The Database hash methods extend the section hashes with the hashes of a
 * SectionProperties object.
 */
using System;
using System.Collections.Generic;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Math;

namespace GalreTia.UBSM.Physical
{
    /// <summary>
    /// One placed part: a section Guid, a reference point, an angle, two flags, material overrides
    /// and tags. ID is left out of every comparison and hash. Version and MaterialOverrides are
    /// left out of both content levels.
    /// </summary>
    [Serializable(), CheckEqualContent()]
    public class CustomSectionPart : ICloneable 
                                   , IEquatable<CustomSectionPart>
                                   , IEquatableContent<CustomSectionPart>
                                   , IEquatableContent
                                   , IHasheable
    {
        //Fields
        [IsForDatabase(), IsNotContent()]
        public int ID;
        public Guid SectionID;
        /// <summary>
        /// Version counts in Equals and GetStaticHashCode but is ignored by both content
        /// comparisons and content hashes. Initialize starts it at 1.
        /// </summary>
        [IsNotContent()]
        public int Version;
        public Vector2 ReferencePoint;
        public double Angle;
        public bool IsOpening;
        public bool MirroredZ;
        /// <summary>
        /// Only Equals and GetStaticHashCode use MaterialOverrides, and GetStaticHashCode folds
        /// them in list order. Neither content comparison nor either content hash reads them.
        /// </summary>
        [IsNotContent(), IgnoreOrderForContent()]
        public List<GuidMapItem> MaterialOverrides;
        /// <summary>
        /// Tags count at every level, each level with its own tag check: static equality and hash
        /// for Equals, tag content for the content level, tag critical content for the critical
        /// level.
        /// </summary>
        public List<Tag> Tags;
        
        //Constructor(s)
        public CustomSectionPart()
        {
            this.ReferencePoint = new Vector2();
            this.MaterialOverrides = new List<GuidMapItem>();
            this.Tags = new List<Tag>();
            Initialize();
        }
        
        //Method(s)
        #region ICloneable Members
        public object Clone()
        {
            CustomSectionPart result = new CustomSectionPart();
            result.ID = this.ID;
            result.SectionID = this.SectionID;
            result.Version = this.Version;
            result.ReferencePoint = (Vector2)this.ReferencePoint.Clone();
            result.Angle = this.Angle;
            result.IsOpening = this.IsOpening;
            result.MirroredZ = this.MirroredZ;
            result.MaterialOverrides = InternalTools.CloneList<GuidMapItem>(this.MaterialOverrides);
            result.Tags = InternalTools.CloneList<Tag>(this.Tags);
            return result;
        }
        #endregion

        #region IEquatable<CustomSectionPart> Members
        /// <summary>
        /// ID is left out but Version is compared, so two parts that differ only in Version are not
        /// equal.
        /// </summary>
        public bool Equals(CustomSectionPart other)
        {
            if (other == null) return false;
            if (this.SectionID != other.SectionID) return false;
            if (this.Version != other.Version) return false;
            if (!this.ReferencePoint.Equals(other.ReferencePoint)) return false;
            // Angle is compared with the CompareDouble helper (within 1e-9), and the hashes use the
            // "G" invariant string form of Angle rounded to 9 decimals, so angles that differ only
            // below that tolerance hash alike (unless they lie on either side of a rounding step).
            if (!InternalTools.CompareDouble(this.Angle, other.Angle)) return false;
            if (this.IsOpening != other.IsOpening) return false;
            if (this.MirroredZ != other.MirroredZ) return false;
            if (!InternalTools.AreEqual(this.MaterialOverrides, other.MaterialOverrides)) return false;
            if (!InternalTools.AreEqual(this.Tags, other.Tags)) return false;
            return true;
        }
        public override bool Equals(object other)
        {
            if (!(other is CustomSectionPart)) return false;
            return this.Equals((CustomSectionPart)other);
        }
        #endregion
        
        #region IHasheable Members
        /// <summary>
        /// Hashes the fields Equals compares, in the same order, multiplying by 65111 at each step.
        /// Both lists are folded by position with 66359 from 47, so reordering overrides or tags
        /// changes the hash. A null list hashes like an empty one.
        /// </summary>
        public int GetStaticHashCode()
        {
            uint hash = 173;
            hash = (65111 * hash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.SectionID);
            hash = (65111 * hash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.Version);
            hash = (65111 * hash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.ReferencePoint);
            // Hashes the culture-invariant "G" text of Angle rounded to the 1e-9 tolerance of
            // Equals, so the value does not change with the current thread culture.
            hash = (65111 * hash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(System.Math.Round(this.Angle, 9).ToString("G", System.Globalization.CultureInfo.InvariantCulture));
            hash = (65111 * hash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.IsOpening);
            hash = (65111 * hash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.MirroredZ);
            uint materialOverridesHash = 47;
            if (this.MaterialOverrides != null)
                for (int i = 0; i < this.MaterialOverrides.Count; i++) materialOverridesHash = (66359 * materialOverridesHash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.MaterialOverrides[i]);
            hash = (65111 * hash) + materialOverridesHash;
            uint tagsHash = 47;
            if (this.Tags != null)
                for (int i = 0; i < this.Tags.Count; i++) tagsHash = (66359 * tagsHash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.Tags[i]);
            hash = (65111 * hash) + tagsHash;
            return (int)hash;
        }

        public override int GetHashCode()
        {
            return this.GetStaticHashCode();
        }
        #endregion
        
        #region IEquatableContent<CustomSectionPart> Members
        public bool HasEqualContent(CustomSectionPart other)
        {
            if (other == null) return false;
            if (this.SectionID != other.SectionID) return false;
            if (!this.ReferencePoint.Equals(other.ReferencePoint)) return false;
            if (!InternalTools.CompareDouble(this.Angle, other.Angle)) return false;
            if (this.IsOpening != other.IsOpening) return false;
            if (this.MirroredZ != other.MirroredZ) return false;
            if (!InternalTools.AreEqualContent(this.Tags, other.Tags)) return false;
            // !!! Don't take material mappings into account
            return true;
        }
        #endregion
        
        /// <summary>
        /// Leaves out the same fields HasEqualContent skips and hashes each tag by its own content
        /// hash. The tags are still folded by position.
        /// </summary>
        public int GetContentHashCode()
        {
            //No ID
            uint hash = 173;
            hash = (65111 * hash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.SectionID);
            //No version
            hash = (65111 * hash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.ReferencePoint);
            hash = (65111 * hash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(System.Math.Round(this.Angle, 9).ToString("G", System.Globalization.CultureInfo.InvariantCulture));
            hash = (65111 * hash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.IsOpening);
            hash = (65111 * hash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.MirroredZ);
            //No material overrides
            uint tagsHash = 47;
            if (this.Tags != null)
            {
                for (int i = 0; i < this.Tags.Count; i++) tagsHash = (66359 * tagsHash) + (uint)this.Tags[i].GetContentHashCode();
            }
            hash = (65111 * hash) + tagsHash;
            return (int)hash;
        }
        
        /// <summary>
        /// Differs from GetContentHashCode only in hashing each tag by its critical content hash.
        /// </summary>
        public int GetCriticalContentHashCode()
        {
            uint hash = 173;
            hash = (65111 * hash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.SectionID);
            hash = (65111 * hash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.ReferencePoint);
            hash = (65111 * hash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(System.Math.Round(this.Angle, 9).ToString("G", System.Globalization.CultureInfo.InvariantCulture));
            hash = (65111 * hash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.IsOpening);
            hash = (65111 * hash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.MirroredZ);
            uint tagsHash = 47;
            if (this.Tags != null)
            {
                for (int i = 0; i < this.Tags.Count; i++) tagsHash = (66359 * tagsHash) + (uint)this.Tags[i].GetCriticalContentHashCode();
            }
            hash = (65111 * hash) + tagsHash;
            return (int)hash;
        }
        
        /// <summary>
        /// Only an exact CustomSectionPart goes to the typed check. Other objects, subclasses
        /// included, fall back to Equals.
        /// </summary>
        public bool HasEqualContent(object other)
        {
            if (other == null) return false;
            if (other.GetType() == typeof(CustomSectionPart)) return this.HasEqualContent((CustomSectionPart)other);
            else return this.Equals(other);
        }

        public bool HasEqualCriticalContent(object other)
        {
            if (other == null) return false;
            if (other.GetType() == typeof(CustomSectionPart)) return this.HasEqualCriticalContent((CustomSectionPart)other);
            else return this.Equals(other);
        }

        /// <summary>
        /// Same checks as HasEqualContent, except that tags are compared by critical content.
        /// </summary>
        public bool HasEqualCriticalContent(CustomSectionPart other)
        {
            if (other == null) return false;
            if (this.SectionID != other.SectionID) return false;
            if (!this.ReferencePoint.Equals(other.ReferencePoint)) return false;
            if (!InternalTools.CompareDouble(this.Angle, other.Angle)) return false;
            if (this.IsOpening != other.IsOpening) return false;
            if (this.MirroredZ != other.MirroredZ) return false;
            if (!InternalTools.AreEqualCriticalContent(this.Tags, other.Tags)) return false;
            return true;
        }
        
        /// <summary>
        /// Runs after the constructor has created the lists. It sets Version to 1, a value that
        /// Equals and GetStaticHashCode take into account.
        /// </summary>
        void Initialize()
        {
            this.Angle = 0.0;
            this.IsOpening = false;
            this.Version = 1;
        }
    }
    
    /// <summary>
    /// A section built from regions and nested parts, identified by a Guid and a name, with
    /// database bookkeeping fields. Equals covers every field but ReadOnly. Content covers the
    /// name, the production method and the four lists. Critical content covers the production
    /// method and the four lists.
    /// </summary>
    [Serializable(), CheckEqualContent()]
    public class CustomSection : ICloneable
                               , IEquatable<CustomSection>
                               , IEquatableContent<CustomSection>
                               , IEquatableContent
                               , IHasheable
    {
        //Fields
        [IsNotContent()]
        public Guid ID;
        /// <summary>
        /// Name counts in Equals and at the content level, but HasEqualCriticalContent and
        /// GetCriticalContentHashCode leave it out.
        /// </summary>
        [IsNotCriticalContent()]
        public AliasedString Name;
        public ProductionMethodType ProductionMethod;
        [IgnoreOrderForContent()]
        public List<PointRegion> Points;
        [IgnoreOrderForContent()]
        public List<LineRegion> Lines;
        [IgnoreOrderForContent()]
        public List<SurfaceRegion> Surfaces;
        [IgnoreOrderForContent()]
        public List<CustomSectionPart> Sections;
        /// <summary>
        /// Version, LastChanged and Status are compared by Equals and hashed by GetStaticHashCode.
        /// No content method uses them.
        /// </summary>
        [IsNotContent()]
        public int Version;
        [IsNotContent()]
        public DateTime LastChanged;
        [IsNotContent()]
        public DatabaseStatus Status;
        /// <summary>
        /// Clone copies ReadOnly, but Equals and all three hashes leave it out, so changing it
        /// changes no comparison or hash.
        /// </summary>
        [IsForDatabase()]
        public bool ReadOnly;
        
        //Constructor(s)
        public CustomSection()
        {
            // Name has to stay non-null: Equals, HasEqualContent and GetContentHashCode call its
            // methods without a null check.
            this.Name = new AliasedString();
            this.Points = new List<PointRegion>();
            this.Lines = new List<LineRegion>();
            this.Surfaces = new List<SurfaceRegion>();
            this.Sections = new List<CustomSectionPart>();
            Initialize();
        }
        
        //Method(s)
        #region ICloneable Members
        public object Clone()
        {
            CustomSection result = new CustomSection();
            result.ID = this.ID;
            result.Name = (AliasedString)this.Name.Clone();
            result.ProductionMethod = this.ProductionMethod;
            result.Points = InternalTools.CloneList<PointRegion>(this.Points);
            result.Lines = InternalTools.CloneList<LineRegion>(this.Lines);
            result.Surfaces = InternalTools.CloneList<SurfaceRegion>(this.Surfaces);
            result.Sections = InternalTools.CloneList<CustomSectionPart>(this.Sections);
            result.Version = this.Version;
            result.LastChanged = this.LastChanged;
            result.Status = this.Status;
            result.ReadOnly = this.ReadOnly;
            return result;
        }
        #endregion
        #region IEquatable<CustomSection> Members
        /// <summary>
        /// Unlike CustomSectionPart, this compares ID. ReadOnly is the only field left out.
        /// </summary>
        public bool Equals(CustomSection other)
        {
            if (other == null) return false;
            if (this.ID != other.ID) return false;
            if (!this.Name.Equals(other.Name)) return false;
            if (this.ProductionMethod != other.ProductionMethod) return false;
            if (!InternalTools.AreEqual(this.Points, other.Points)) return false;
            if (!InternalTools.AreEqual(this.Lines, other.Lines)) return false;
            if (!InternalTools.AreEqual(this.Surfaces, other.Surfaces)) return false;
            if (!InternalTools.AreEqual(this.Sections, other.Sections)) return false;
            if (this.Version != other.Version) return false;
            if (this.LastChanged != other.LastChanged) return false;
            if (this.Status != other.Status) return false;
            return true;
        }
        public override bool Equals(object other)
        {
            if (!(other is CustomSection)) return false;
            return this.Equals((CustomSection)other);
        }
        #endregion
        #region IHasheable Members
        /// <summary>
        /// Hashes the fields Equals compares, in the same order, with multiplier 65269. Each list
        /// is folded by position with 66359 from 47, so null and empty lists hash alike and a
        /// reordered list hashes differently.
        /// </summary>
        public int GetStaticHashCode()
        {
            uint hash = 181;
            hash = (65269 * hash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(ID);
            hash = (65269 * hash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.Name);
            hash = (65269 * hash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.ProductionMethod);
            uint pointsHash = 47;
            if (this.Points != null)
                for (int i = 0; i < this.Points.Count; i++) pointsHash = (66359 * pointsHash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.Points[i]);
            hash = (65269 * hash) + pointsHash;
            uint linesHash = 47;
            if (this.Lines != null)
                for (int i = 0; i < this.Lines.Count; i++) linesHash = (66359 * linesHash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.Lines[i]);
            hash = (65269 * hash) + linesHash;
            uint surfacesHash = 47;
            if (this.Surfaces != null)
                for (int i = 0; i < this.Surfaces.Count; i++) surfacesHash = (66359 * surfacesHash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.Surfaces[i]);
            hash = (65269 * hash) + surfacesHash;
            uint sectionsHash = 47;
            if (this.Sections != null)
                for (int i = 0; i < this.Sections.Count; i++) sectionsHash = (66359 * sectionsHash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.Sections[i]);
            hash = (65269 * hash) + sectionsHash;
            hash = (65269 * hash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.Version);
            hash = (65269 * hash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.LastChanged);
            hash = (65269 * hash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.Status);
            return (int)hash;
        }

        public override int GetHashCode()
        {
            return this.GetStaticHashCode();
        }
        #endregion
        #region IEquatableContent<CustomSection> Members
        public bool HasEqualContent(CustomSection other)
        {
            if (other == null) return false;
            if (!this.Name.HasEqualContent(other.Name)) return false;
            if (this.ProductionMethod != other.ProductionMethod) return false;
            if (!InternalTools.AreEqualContent(this.Points, other.Points)) return false;
            if (!InternalTools.AreEqualContent(this.Lines, other.Lines)) return false;
            if (!InternalTools.AreEqualContent(this.Surfaces, other.Surfaces)) return false;
            if (!InternalTools.AreEqualContent(this.Sections, other.Sections)) return false;
            return true;
        }
        #endregion
        /// <summary>
        /// The four lists are summed rather than folded: items with content hashes a and b give 47
        /// + a + b in either order. Each item uses its own GetContentHashCode, so a nested part's
        /// Version and MaterialOverrides do not affect this value.
        /// </summary>
        public int GetContentHashCode()
        {
            //No ID
            uint hash = 181;
            hash = (65269 * hash) + (uint)this.Name.GetContentHashCode();
            hash = (65269 * hash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.ProductionMethod);
            uint pointsHash = 47;
            if (this.Points != null)
                for (int i = 0; i < this.Points.Count; i++) pointsHash += (uint)this.Points[i].GetContentHashCode();
            hash = (65269 * hash) + pointsHash;
            uint linesHash = 47;
            if (this.Lines != null)
                for (int i = 0; i < this.Lines.Count; i++) linesHash += (uint)this.Lines[i].GetContentHashCode();
            hash = (65269 * hash) + linesHash;
            uint surfacesHash = 47;
            if (this.Surfaces != null)
                for (int i = 0; i < this.Surfaces.Count; i++) surfacesHash += (uint)this.Surfaces[i].GetContentHashCode();
            hash = (65269 * hash) + surfacesHash;
            uint sectionsHash = 47;
            if (this.Sections != null)
                for (int i = 0; i < this.Sections.Count; i++) sectionsHash += (uint)this.Sections[i].GetContentHashCode();
            hash = (65269 * hash) + sectionsHash;
            //No version, lastChanged and Status
            return (int)hash;
        }
        /// <summary>
        /// Same order-free sums as GetContentHashCode, but without Name and with each item's
        /// critical content hash.
        /// </summary>
        public int GetCriticalContentHashCode()
        {
            //No ID
            uint hash = 181;
            //No name
            hash = (65269 * hash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.ProductionMethod);
            uint pointsHash = 47;
            if (this.Points != null)
                for (int i = 0; i < this.Points.Count; i++) pointsHash += (uint)this.Points[i].GetCriticalContentHashCode();
            hash = (65269 * hash) + pointsHash;
            uint linesHash = 47;
            if (this.Lines != null)
                for (int i = 0; i < this.Lines.Count; i++) linesHash += (uint)this.Lines[i].GetCriticalContentHashCode();
            hash = (65269 * hash) + linesHash;
            uint surfacesHash = 47;
            if (this.Surfaces != null)
                for (int i = 0; i < this.Surfaces.Count; i++) surfacesHash += (uint)this.Surfaces[i].GetCriticalContentHashCode();
            hash = (65269 * hash) + surfacesHash;
            uint sectionsHash = 47;
            if (this.Sections != null)
                for (int i = 0; i < this.Sections.Count; i++) sectionsHash += (uint)this.Sections[i].GetCriticalContentHashCode();
            hash = (65269 * hash) + sectionsHash;
            return (int)hash;
        }
        #region IEquatableContent Members
        /// <summary>
        /// Only an exact CustomSection goes to the typed content check. Other objects, subclasses
        /// included, fall back to Equals.
        /// </summary>
        public bool HasEqualContent(object other)
        {
            if (other == null) return false;
            if (other.GetType() == typeof(CustomSection)) return this.HasEqualContent((CustomSection)other);
            else return this.Equals(other);
        }
        public bool HasEqualCriticalContent(object other)
        {
            if (other == null) return false;
            if (other.GetType() == typeof(CustomSection)) return this.HasEqualCriticalContent((CustomSection)other);
            else return this.Equals(other);
        }
        #endregion
        #region IEquatableContent<CustomSection> Members
        /// <summary>
        /// Name is not compared here, so two sections that differ only in name are equal at the
        /// critical level.
        /// </summary>
        public bool HasEqualCriticalContent(CustomSection other)
        {
            if (other == null) return false;
            if (this.ProductionMethod != other.ProductionMethod) return false;
            if (!InternalTools.AreEqualContent(this.Points, other.Points)) return false;
            if (!InternalTools.AreEqualContent(this.Lines, other.Lines)) return false;
            if (!InternalTools.AreEqualContent(this.Surfaces, other.Surfaces)) return false;
            if (!InternalTools.AreEqualContent(this.Sections, other.Sections)) return false;
            return true;
        }
        #endregion
        
        //Local method(s)
        void Initialize()
        {
            this.ReadOnly = false;
            this.Status = DatabaseStatus.Visible;
            this.ProductionMethod = ProductionMethodType.Unknown;
            // LastChanged starts at SqlDateTime.MinValue, the smallest value a SQL Server datetime
            // column can hold, rather than DateTime.MinValue, which that column type cannot store.
            this.LastChanged = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
            this.Version = 1;
        }


        /// <summary>
        /// Combines the section's static hash with the hash of a SectionProperties as hash·66107 +
        /// properties hash. Adding the int result to the uint product yields a long, and the uint
        /// cast keeps its low 32 bits. A null argument returns the section's own static hash
        /// unchanged.
        /// </summary>
        public int DatabaseHashCode(Analysis.SectionProperties arg)
        {
            uint hash = (uint)this.GetStaticHashCode();
            if (arg != null) hash = (uint)((66107 * hash) + arg.GetStaticHashCode());
            return (int)hash;
        }


        /// <summary>
        /// Same combination built from the two content hashes. With a null argument it equals
        /// GetContentHashCode.
        /// </summary>
        public int DatabaseContentHashCode(Analysis.SectionProperties arg)
        {
            uint hash = (uint)this.GetContentHashCode();
            if (arg != null) hash = (uint)((66107 * hash) + arg.GetContentHashCode());
            return (int)hash;
        }


        /// <summary>
        /// Same combination built from the two critical content hashes. With a null argument it
        /// equals GetCriticalContentHashCode.
        /// </summary>
        public int DatabaseCriticalContentHashCode(Analysis.SectionProperties arg)
        {
            uint hash = (uint)this.GetCriticalContentHashCode();
            if (arg != null) hash = (uint)((66107 * hash) + arg.GetCriticalContentHashCode());
            return (int)hash;
        }
    }
}
