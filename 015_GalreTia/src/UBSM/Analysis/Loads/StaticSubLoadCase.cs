using System;
using System.Data.SqlTypes;
using System.Collections.Generic;
using System.Xml.Serialization;
using GalreTia.UBSM.General;

namespace GalreTia.UBSM.Analysis.Loads
{
    /// <summary>
    /// Represents a <see cref="StaticSubLoadCase">load case</see>.
    /// </summary>
    [Serializable]
    public class StaticSubLoadCase : ICloneable, IEquatable<StaticSubLoadCase>, IHasheable
    {
        /// <summary>
        /// The <see cref="AliasedString">name</see> of this load case
        /// </summary>
        public AliasedString Name;

        /// <summary>
        /// The list of <see cref="PointLoad">point loads</see> applied in this load case.
        /// </summary>
        [XmlArrayItem(ElementName = "Load")]
        public List<PointLoad> PointLoads;

        /// <summary>
        /// The list of <see cref="LineLoad">line loads</see> applied in this load case.
        /// </summary>
        [XmlArrayItem(ElementName = "Load")]
        public List<LineLoad> LineLoads;

        /// <summary>
        /// The list of <see cref="SurfaceLoad">surface loads</see> applied in this load case.
        /// </summary>
        [XmlArrayItem(ElementName = "Load")]
        public List<SurfaceLoad> SurfaceLoads;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="StaticSubLoadCase"/> class.
        /// </summary>
        public StaticSubLoadCase()
        {
            // Every list and the name start non-null so that Clone and Equals can call members on
            // them without a null check; deserialization relies on this parameterless constructor.
            Name = new AliasedString();
            PointLoads = new List<PointLoad>();
            LineLoads = new List<LineLoad>();
            SurfaceLoads = new List<SurfaceLoad>();
        }

        #region ICloneable Members

        /// <summary>
        /// Creates a .NET clone of the current object instance.
        /// </summary>
        /// <remarks>This method performs a deep copy of the object, 
        /// similar to invoking <see cref="IModel.CloneBlob"/>.</remarks>
        /// <returns>A new, separate instance of the object, where all properties have the same values.</returns>
        public object Clone()
        {
            // The clone is built through the constructor, so its empty lists are replaced below
            // rather than appended to.
            var clone = new StaticSubLoadCase();
            // Name is cloned, not shared, so editing the clone's name never changes this instance.
            clone.Name = (AliasedString)this.Name.Clone();
            // Each list is cloned as a whole, giving the clone its own list objects in the same
            // order.
            clone.PointLoads = InternalTools.CloneList<PointLoad>(this.PointLoads);
            clone.LineLoads = InternalTools.CloneList<LineLoad>(this.LineLoads);
            clone.SurfaceLoads = InternalTools.CloneList<SurfaceLoad>(this.SurfaceLoads);
            return clone;
        }

        #endregion

        #region IEquatable<StaticSubLoadCase> Members

        /// <summary>
        /// Determines whether the current object instance is equal to the object parameter.
        /// </summary>
        /// <param name="other">An object to compare with this instance.</param>
        /// <returns>True if all the properties of both objects are equal.</returns>
        public bool Equals(StaticSubLoadCase other)
        {
            // A null argument is never equal; the name is compared first and a mismatch ends the
            // check before any list is walked.
            if (other == null) { return false; }
            if (!this.Name.Equals(other.Name)) { return false; }
            // Lists are compared in the order point, line, surface loads; the first differing list
            // returns false.
            if (!InternalTools.AreEqual(this.PointLoads, other.PointLoads, true)) { return false; }
            if (!InternalTools.AreEqual(this.LineLoads, other.LineLoads, true)) { return false; }
            if (!InternalTools.AreEqual(this.SurfaceLoads, other.SurfaceLoads, true)) { return false; }
            return true;
        }

        /// <summary>
        /// Determines whether the current object instance is equal to the object parameter.
        /// </summary>
        /// <param name="other">An object to compare with this instance.</param>
        /// <returns>True if all the properties of both objects are equal and the other object is of the same type as this one.</returns>
        public override bool Equals(object other)
        {
            // The is test also rejects null, so Equals(null) returns false here without reaching
            // the typed overload.
            if (!(other is StaticSubLoadCase)) { return false; }
            return Equals((StaticSubLoadCase)other);
        }

        /// <summary>
        /// Calculates the <see cref="IHasheable.GetStaticHashCode">blob+ hash code</see> for this instance.
        /// </summary>
        /// <returns>The blob hash code.</returns>
        public int GetStaticHashCode()
        {
            // The hash starts from a seed and folds in each field as hash = 65447 * hash +
            // fieldHash, so field order matters. With empty lists, the first step gives 65447 * 79
            // = 5170313 plus the name hash.
            uint hash = 79;
            hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(Name, Hashfunction.CRC32);
            // A list hash starts at 47 and stays 47 when the list is null or empty, so a null list
            // and an empty list hash the same.
            uint PointLoads_hash = 47;
            if (PointLoads != null)
            {
                for (int i = 0; i < PointLoads.Count; i++)
                {
                    // Each element is folded in order, so the same loads in a different order give
                    // a different list hash.
                    PointLoads_hash = 66359 * PointLoads_hash + (uint)ExternalTools.GetStaticHashCode(PointLoads[i], Hashfunction.CRC32);
                };
            };
            // The uint products wrap modulo 2^32 in the default unchecked context instead of
            // overflowing.
            hash = 65447 * hash + PointLoads_hash;
            uint LineLoads_hash = 47;
            if (LineLoads != null)
            {
                for (int i = 0; i < LineLoads.Count; i++)
                {
                    LineLoads_hash = 66359 * LineLoads_hash + (uint)ExternalTools.GetStaticHashCode(LineLoads[i], Hashfunction.CRC32);
                };
            };
            hash = 65447 * hash + LineLoads_hash;
            uint SurfaceLoads_hash = 47;
            if (SurfaceLoads != null)
            {
                for (int i = 0; i < SurfaceLoads.Count; i++)
                {
                    SurfaceLoads_hash = 66359 * SurfaceLoads_hash + (uint)ExternalTools.GetStaticHashCode(SurfaceLoads[i], Hashfunction.CRC32);
                };
            };
            hash = 65447 * hash + SurfaceLoads_hash;
            // The unchecked cast keeps all 32 bits, so values above int.MaxValue become negative
            // ints rather than throwing.
            return unchecked((int)hash);
        }

        /// <summary>
        /// Calculates the <see cref="IHasheable.GetStaticHashCode">blob+ hash code</see> for this instance.
        /// </summary>
        /// <returns>The blob hash code.</returns>
        public override int GetHashCode()
        {
            // GetHashCode uses the same static hash, so equal instances that hash their fields
            // alike land in the same bucket.
            return GetStaticHashCode();
        }

        #endregion
    }
}
