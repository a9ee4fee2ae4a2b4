/*
 * Serializable visual settings. AnalysisVisualisation holds lists of point, bar and plate entries
 * for one model, and DisplayOptions gathers layers, physical-model settings and a list of
 * AnalysisVisualisation. Both support three comparisons: Equals checks every field with lists in
 * order; content equality ignores ModelID and list order through InternalTools.AreEqualContent;
 * critical-content equality matches content equality except for DisplayOptions' physical part.
 * Hash codes fold per-element CRC32 codes from ExternalTools into a UInt32, and Clone builds new
 * objects and lists through InternalTools.CloneList.
 */
using System;
using System.Collections.Generic;
using GalreTia.UBSM;

namespace GalreTia.UBSM.Visualisation
{
    /// <summary>
    /// [Serializable] lets BinaryFormatter write it. When ExternalTools hashes an instance,
    /// IHasheable is checked first, so GetStaticHashCode below is used instead of serialization.
    /// </summary>
    [Serializable]
    [CheckEqualContent]
    public class AnalysisVisualisation : ICloneable, IEquatable<AnalysisVisualisation>, IEquatableContent<AnalysisVisualisation>, IEquatableContent, IHasheable
    {
        /// <summary>
        /// The content methods below list their fields explicitly and leave this one out. A field
        /// that should not count as content must therefore be both marked with this attribute and
        /// left out of those methods.
        /// </summary>
        [IsNotContent]
        public Guid ModelID;
        public List<ElementInformation> Points;
        public List<ElementInformation> Bars;
        public List<ElementInformation> Plates;

        /// <summary>
        /// Lists start empty rather than null.
        /// </summary>
        public AnalysisVisualisation()
        {
            Points = new List<ElementInformation>();
            Bars = new List<ElementInformation>();
            Plates = new List<ElementInformation>();
        }

        #region object.member(s)
        /// <summary>
        /// ModelID is a Guid and is copied by value. Whether entries are deep-copied depends on
        /// ElementInformation implementing ICloneable, since CloneList decides by item type.
        /// </summary>
        public object Clone()
        {
            AnalysisVisualisation output = new AnalysisVisualisation();
            output.ModelID = this.ModelID;
            output.Points = InternalTools.CloneList(this.Points);
            output.Bars = InternalTools.CloneList(this.Bars);
            output.Plates = InternalTools.CloneList(this.Plates);
            return output;
        }

        /// <summary>
        /// Full equality: same ModelID and all three lists equal position by position; a null other
        /// is never equal.
        /// </summary>
        public bool Equals(AnalysisVisualisation other)
        {
            if (other == null) { return false; }
            if (ModelID != other.ModelID) { return false; }
            if (!InternalTools.AreEqual(Points, other.Points, true)) { return false; }
            if (!InternalTools.AreEqual(Bars, other.Bars, true)) { return false; }
            if (!InternalTools.AreEqual(Plates, other.Plates, true)) { return false; }
            return true;
        }

        /// <summary>
        /// Any object that is not an AnalysisVisualisation, including null, is unequal; derived
        /// types pass the is test and are compared as the base type.
        /// </summary>
        public override bool Equals(object other)
        {
            if (!(other is AnalysisVisualisation)) { return false; }
            else { return this.Equals((AnalysisVisualisation)other); }
        }


        /// <summary>
        /// Folds the CRC32 code of ModelID and then each list's element codes, in list order, so
        /// the result agrees with the ordered Equals. Arithmetic wraps modulo 2^32 inside
        /// unchecked.
        /// </summary>
        public int GetStaticHashCode()
        {
            unchecked
            {
                // With ModelID code c, the first step gives 167 × 66107 + c = 11039869 + c.
                UInt32 hash = 167;
                hash = hash * 66107 + (UInt32)ExternalTools.GetStaticHashCode(ModelID, Hashfunction.CRC32);
                UInt32 hash2 = 47;
                // A null list and an empty list both leave hash2 at 47, so they hash alike.
                if (Points != null)
                { for (int i = 0; i < Points.Count; i++) { hash2 = hash2 * 66359 + (UInt32)ExternalTools.GetStaticHashCode(Points[i], Hashfunction.CRC32); } }
                hash = hash * 66107 + hash2;
                hash2 = 47;
                if (Bars != null)
                { for (int i = 0; i < Bars.Count; i++) { hash2 = hash2 * 66359 + (UInt32)ExternalTools.GetStaticHashCode(Bars[i], Hashfunction.CRC32); } }
                hash = hash * 66107 + hash2;
                hash2 = 47;
                if (Plates != null)
                { for (int i = 0; i < Plates.Count; i++) { hash2 = hash2 * 66359 + (UInt32)ExternalTools.GetStaticHashCode(Plates[i], Hashfunction.CRC32); } }
                hash = hash * 66107 + hash2;
                // The UInt32 bits are reinterpreted as Int32, so results above 2^31 − 1 come out
                // negative.
                return (Int32)hash;
            }
        }

        /// <summary>
        /// Delegates to GetStaticHashCode, so objects equal under Equals get equal codes as long as
        /// their equal entries hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return GetStaticHashCode();
        }

        /// <summary>
        /// If a property within the object is unimportant for TPC, it should be decorated with [IsNotContent]!
        /// </summary>
        public int GetContentHashCode()
        {
            // Same fold as GetStaticHashCode without the ModelID step, so two objects that differ
            // only in ModelID get the same content hash. With all three lists empty, the first
            // step gives 167 × 66107 + 47 = 11039916.
            unchecked
            {
                UInt32 hash = 167;
                UInt32 hash2 = 47;
                if (Points != null)
                { for (int i = 0; i < Points.Count; i++) { hash2 = hash2 * 66359 + (UInt32)ExternalTools.GetStaticHashCode(Points[i], Hashfunction.CRC32); } }
                hash = hash * 66107 + hash2;
                hash2 = 47;
                if (Bars != null)
                { for (int i = 0; i < Bars.Count; i++) { hash2 = hash2 * 66359 + (UInt32)ExternalTools.GetStaticHashCode(Bars[i], Hashfunction.CRC32); } }
                hash = hash * 66107 + hash2;
                hash2 = 47;
                if (Plates != null)
                { for (int i = 0; i < Plates.Count; i++) { hash2 = hash2 * 66359 + (UInt32)ExternalTools.GetStaticHashCode(Plates[i], Hashfunction.CRC32); } }
                hash = hash * 66107 + hash2;
                return (Int32)hash;
            }
        }

        /// <summary>
        /// Same computation as GetContentHashCode, so the content hash and the critical content
        /// hash are always equal for this class.
        /// </summary>
        public int GetCriticalContentHashCode()
        {
            unchecked
            {
                UInt32 hash = 167;
                UInt32 hash2 = 47;
                if (Points != null)
                { for (int i = 0; i < Points.Count; i++) { hash2 = hash2 * 66359 + (UInt32)ExternalTools.GetStaticHashCode(Points[i], Hashfunction.CRC32); } }
                hash = hash * 66107 + hash2;
                hash2 = 47;
                if (Bars != null)
                { for (int i = 0; i < Bars.Count; i++) { hash2 = hash2 * 66359 + (UInt32)ExternalTools.GetStaticHashCode(Bars[i], Hashfunction.CRC32); } }
                hash = hash * 66107 + hash2;
                hash2 = 47;
                if (Plates != null)
                { for (int i = 0; i < Plates.Count; i++) { hash2 = hash2 * 66359 + (UInt32)ExternalTools.GetStaticHashCode(Plates[i], Hashfunction.CRC32); } }
                hash = hash * 66107 + hash2;
                return (Int32)hash;
            }
        }

        /// <summary>
        /// Only an exact AnalysisVisualisation goes to the content comparison. Any other type,
        /// derived ones included, is judged by Equals, which still counts ModelID and list order.
        /// </summary>
        public bool HasEqualContent(object other)
        {
            if (other == null) { return false; }
            if (other.GetType() == typeof(AnalysisVisualisation)) { return HasEqualContent((AnalysisVisualisation)other); }
            else { return this.Equals(other); }
        }

        /// <summary>
        /// Routed the same way as HasEqualContent(object).
        /// </summary>
        public bool HasEqualCriticalContent(object other)
        {
            if (other == null) { return false; }
            if (other.GetType() == typeof(AnalysisVisualisation)) { return HasEqualCriticalContent((AnalysisVisualisation)other); }
            else { return this.Equals(other); }
        }

        /// <summary>
        /// If a property within the object is unimportant for TPC, it should be decorated with [IsNotContent]!
        /// </summary>
        public bool HasEqualContent(AnalysisVisualisation other)
        {
            // ModelID is not compared, and each list matches as a multiset: passing false to
            // AreEqualContent lets entries appear in any order but pairs each one only once.
            if (other == null) { return false; }

            if (!InternalTools.AreEqualContent(Points, other.Points, false)) { return false; }
            if (!InternalTools.AreEqualContent(Bars, other.Bars, false)) { return false; }
            if (!InternalTools.AreEqualContent(Plates, other.Plates, false)) { return false; }
            return true;
        }

        /// <summary>
        /// Identical to HasEqualContent for this class; entries are compared by full content, not
        /// critical content.
        /// </summary>
        public bool HasEqualCriticalContent(AnalysisVisualisation other)
        {
            if (other == null) { return false; }
            if (!InternalTools.AreEqualContent(Points, other.Points, false)) { return false; }
            if (!InternalTools.AreEqualContent(Bars, other.Bars, false)) { return false; }
            if (!InternalTools.AreEqualContent(Plates, other.Plates, false)) { return false; }
            return true;
        }
        #endregion
    }


    /// <summary>
    /// Has no identifier field, so every field takes part in all three comparisons.
    /// </summary>
    [Serializable]
    [CheckEqualContent]
    public class DisplayOptions : ICloneable, IEquatable<DisplayOptions>, IEquatableContent<DisplayOptions>, IEquatableContent, IHasheable
    {
        public List<Layer> Layers;
        /// <summary>
        /// Set by the constructor. Clone, Equals and the content methods call members on it
        /// directly, so it must stay non-null.
        /// </summary>
        public PhysicalVisualisation PhysicalModelInformation;
        public List<AnalysisVisualisation> AnalysisModelInformation;

        public DisplayOptions()
        {
            Layers = new List<Layer>();
            PhysicalModelInformation = new PhysicalVisualisation();
            AnalysisModelInformation = new List<AnalysisVisualisation>();
        }

        #region object.member(s)
        /// <summary>
        /// The physical part is cloned through its own Clone. The lists go through CloneList, which
        /// clones AnalysisVisualisation entries because that type implements ICloneable.
        /// </summary>
        public object Clone()
        {
            DisplayOptions output = new DisplayOptions();
            output.Layers = InternalTools.CloneList(this.Layers);
            output.PhysicalModelInformation = (PhysicalVisualisation)this.PhysicalModelInformation.Clone();
            output.AnalysisModelInformation = InternalTools.CloneList(this.AnalysisModelInformation);
            return output;
        }

        /// <summary>
        /// Layers and analysis entries must match in order, while the physical part uses its own
        /// Equals.
        /// </summary>
        public bool Equals(DisplayOptions other)
        {
            if (other == null) { return false; }
            if (!InternalTools.AreEqual(Layers, other.Layers, true)) { return false; }
            if (!(PhysicalModelInformation.Equals(other.PhysicalModelInformation))) { return false; }
            if (!InternalTools.AreEqual(AnalysisModelInformation, other.AnalysisModelInformation, true)) { return false; }
            return true;
        }

        public override bool Equals(object other)
        {
            if (!(other is DisplayOptions)) { return false; }
            else { return this.Equals((DisplayOptions)other); }
        }

        /// <summary>
        /// Same folding scheme with seed 173 and multiplier 65111. The physical part contributes
        /// one code from ExternalTools, which uses its IHasheable implementation if it has one.
        /// </summary>
        public int GetStaticHashCode()
        {
            unchecked
            {
                UInt32 hash = 173;
                UInt32 hash2 = 47;
                if (Layers != null)
                { for (int i = 0; i < Layers.Count; i++) { hash2 = hash2 * 66359 + (UInt32)ExternalTools.GetStaticHashCode(Layers[i], Hashfunction.CRC32); } }
                hash = hash * 65111 + hash2;
                hash = hash * 65111 + (UInt32)ExternalTools.GetStaticHashCode(PhysicalModelInformation, Hashfunction.CRC32);
                hash2 = 47;
                if (AnalysisModelInformation != null)
                { for (int i = 0; i < AnalysisModelInformation.Count; i++) { hash2 = hash2 * 66359 + (UInt32)ExternalTools.GetStaticHashCode(AnalysisModelInformation[i], Hashfunction.CRC32); } }
                hash = hash * 65111 + hash2;
                return (Int32)hash;
            }
        }

        public override int GetHashCode()
        {
            return GetStaticHashCode();
        }

        /// <summary>
        /// If a property within the object is unimportant for TPC, it should be decorated with [IsNotContent]!
        /// </summary>
        public int GetContentHashCode()
        {
            // Unlike AnalysisVisualisation, the nested parts are hashed by their own content hash
            // methods, so ModelID drops out of each analysis entry's contribution. Layers still
            // use their full static code.
            unchecked
            {
                UInt32 hash = 173;
                UInt32 hash2 = 47;
                if (Layers != null)
                { for (int i = 0; i < Layers.Count; i++) { hash2 = hash2 * 66359 + (UInt32)ExternalTools.GetStaticHashCode(Layers[i], Hashfunction.CRC32); } }
                hash = hash * 65111 + hash2;
                hash = hash * 65111 + (UInt32)PhysicalModelInformation.GetContentHashCode();
                hash2 = 47;
                if (AnalysisModelInformation != null)
                { for (int i = 0; i < AnalysisModelInformation.Count; i++) { hash2 = hash2 * 66359 + (UInt32)AnalysisModelInformation[i].GetContentHashCode(); } }
                hash = hash * 65111 + hash2;
                return (Int32)hash;
            }
        }

        /// <summary>
        /// Mirrors GetContentHashCode but takes the critical codes of the physical part and of each
        /// analysis entry; for AnalysisVisualisation these equal its content codes.
        /// </summary>
        public int GetCriticalContentHashCode()
        {
            unchecked
            {
                UInt32 hash = 173;
                UInt32 hash2 = 47;
                if (Layers != null)
                { for (int i = 0; i < Layers.Count; i++) { hash2 = hash2 * 66359 + (UInt32)ExternalTools.GetStaticHashCode(Layers[i], Hashfunction.CRC32); } }
                hash = hash * 65111 + hash2;
                hash = hash * 65111 + (UInt32)PhysicalModelInformation.GetCriticalContentHashCode();
                hash2 = 47;
                if (AnalysisModelInformation != null)
                { for (int i = 0; i < AnalysisModelInformation.Count; i++) { hash2 = hash2 * 66359 + (UInt32)AnalysisModelInformation[i].GetCriticalContentHashCode(); } }
                hash = hash * 65111 + hash2;
                return (Int32)hash;
            }
        }

        /// <summary>
        /// Routed as in AnalysisVisualisation: an exact type match goes to the typed comparison and
        /// everything else to Equals.
        /// </summary>
        public bool HasEqualContent(object other)
        {
            if (other == null) { return false; }
            if (other.GetType() == typeof(DisplayOptions)) { return HasEqualContent((DisplayOptions)other); }
            else { return this.Equals(other); }
        }

        public bool HasEqualCriticalContent(object other)
        {
            if (other == null) { return false; }
            if (other.GetType() == typeof(DisplayOptions)) { return HasEqualCriticalContent((DisplayOptions)other); }
            else { return this.Equals(other); }
        }

        /// <summary>
        /// If a property within the object is unimportant for TPC, it should be decorated with [IsNotContent]!
        /// </summary>
        public bool HasEqualContent(DisplayOptions other)
        {
            // Layers and analysis entries are matched in any order, each used once. An
            // AnalysisVisualisation entry is compared through HasEqualContent because
            // AreEqualContent tests IEquatableContent<> before IEquatable<>.
            if (other == null) { return false; }
            if (!InternalTools.AreEqualContent(Layers, other.Layers, false)) { return false; }
            if (!PhysicalModelInformation.HasEqualContent(other.PhysicalModelInformation)) { return false; }
            if (!InternalTools.AreEqualContent(AnalysisModelInformation, other.AnalysisModelInformation, false)) { return false; }
            return true;
        }

        /// <summary>
        /// Only the physical part is compared by critical content; layers and analysis entries
        /// still use full content.
        /// </summary>
        public bool HasEqualCriticalContent(DisplayOptions other)
        {
            if (other == null) { return false; }
            if (!InternalTools.AreEqualContent(Layers, other.Layers, false)) { return false; }
            if (!PhysicalModelInformation.HasEqualCriticalContent(other.PhysicalModelInformation)) { return false; }
            if (!InternalTools.AreEqualContent(AnalysisModelInformation, other.AnalysisModelInformation, false)) { return false; }
            return true;
        }
        #endregion
    }
}
