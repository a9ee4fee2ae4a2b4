using System;
using System.Data.SqlTypes;
using System.Collections.Generic;
using System.Xml.Serialization;
using GalreTia.UBSM.General;

namespace GalreTia.UBSM.Analysis.Loads
{
    /// <summary>
    /// Represents a dynamic <see cref="SubLoadCase">load case</see>.
    /// </summary>
    [Serializable]
    public class DynamicSubLoadCase : ICloneable, IEquatable<DynamicSubLoadCase>, IHasheable
    {
        /// <summary>
        /// The <see cref="AliasedString">name</see> of this load case
        /// </summary>
        public AliasedString Name;

        /// <summary>
        /// The general <see cref="DynamicBehaviour"/> of this load case.
        /// </summary>
        public DynamicBehaviour Behaviour;

        /// <summary>
        /// The list of <see cref="PointLoad">point loads</see> applied in this load case.
        /// </summary>
        [XmlArrayItem(ElementName="PointLoad")]
        public List<PointLoad> PointLoads;

        /// <summary>
        /// The list of <see cref="LineLoad">line loads</see> applied in this load case.
        /// </summary>
        [XmlArrayItem(ElementName = "LineLoad")]
        public List<LineLoad> LineLoads;

        /// <summary>
        /// The list of <see cref="SurfaceLoad">surface loads</see> applied in this load case.
        /// </summary>
        [XmlArrayItem(ElementName = "SurfaceLoad")]
        public List<SurfaceLoad> SurfaceLoads;

        /// <summary>
        /// Initializes a new instance of the <see cref="GalreTia.UBSM.Analysis.Loads.DynamicSubLoadCase"/> class.
        /// </summary>
        public DynamicSubLoadCase()
        {
            // Name, Behaviour and all three lists start non-null, so Clone and Equals can
            // dereference them directly.
            Name = new AliasedString();
            Behaviour = new DynamicBehaviour();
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
            // The clone starts from fresh defaults, and each one is overwritten with a copy of
            // this instance's value.
            var clone = new DynamicSubLoadCase();
            clone.Name = (AliasedString)this.Name.Clone();
            // Behaviour is cloned, not shared, so changing the clone's dynamic behaviour leaves
            // this instance untouched.
            clone.Behaviour = (DynamicBehaviour)this.Behaviour.Clone();
            // Each load list is cloned as a whole and keeps its element order.
            clone.PointLoads = InternalTools.CloneList<PointLoad>(this.PointLoads);
            clone.LineLoads = InternalTools.CloneList<LineLoad>(this.LineLoads);
            clone.SurfaceLoads = InternalTools.CloneList<SurfaceLoad>(this.SurfaceLoads);
            return clone;
        }

        #endregion

        #region IEquatable<DynamicSubLoadCase> Members

        /// <summary>
        /// Determines whether the current object instance is equal to the object parameter.
        /// </summary>
        /// <param name="other">An object to compare with this instance.</param>
        /// <returns>True if all the properties of both objects are equal.</returns>
        public bool Equals(DynamicSubLoadCase other)
        {
            // A null argument is never equal; Name and Behaviour are checked before the lists so a
            // cheap mismatch exits early.
            if (other == null) { return false; }
            if (!this.Name.Equals(other.Name)) { return false; }
            // Behaviour is part of equality, so two cases with the same loads but different
            // behaviour are not equal.
            if (!this.Behaviour.Equals(other.Behaviour)) { return false; }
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
            // The is test rejects null and every other type, including StaticSubLoadCase with the
            // same fields.
            if (!(other is DynamicSubLoadCase)) { return false; }
            return Equals((DynamicSubLoadCase)other);
        }

        /// <summary>
        /// Calculates the <see cref="IHasheable.GetStaticHashCode">blob+ hash code</see> for this instance.
        /// </summary>
        /// <returns>The blob hash code.</returns>
        public int GetStaticHashCode()
        {
            // The seed is 131 and the multiplier 65929; the fold order is Name, Behaviour, point,
            // line, surface loads, and changing it changes every stored hash.
            uint hash = 131;
            // The first step gives 65929 * 131 = 8636699 plus the name hash, wrapped to 32 bits.
            hash = 65929 * hash + (uint)ExternalTools.GetStaticHashCode(Name, Hashfunction.CRC32);
            hash = 65929 * hash + (uint)ExternalTools.GetStaticHashCode(Behaviour, Hashfunction.CRC32);
            // The list hash is 47 for a null or empty list, so null and empty are not told apart.
            uint PointLoads_hash = 47;
            if (PointLoads != null)
            {
                for (int i = 0; i < PointLoads.Count; i++)
                {
                    // Elements are folded in list order with multiplier 66359, so reordering loads
                    // changes the hash.
                    PointLoads_hash = 66359 * PointLoads_hash + (uint)ExternalTools.GetStaticHashCode(PointLoads[i], Hashfunction.CRC32);
                };
            };
            // Each list hash is folded into the running hash only after its loop completes.
            hash = 65929 * hash + PointLoads_hash;
            uint LineLoads_hash = 47;
            if (LineLoads != null)
            {
                for (int i = 0; i < LineLoads.Count; i++)
                {
                    LineLoads_hash = 66359 * LineLoads_hash + (uint)ExternalTools.GetStaticHashCode(LineLoads[i], Hashfunction.CRC32);
                };
            };
            hash = 65929 * hash + LineLoads_hash;
            uint SurfaceLoads_hash = 47;
            if (SurfaceLoads != null)
            {
                for (int i = 0; i < SurfaceLoads.Count; i++)
                {
                    SurfaceLoads_hash = 66359 * SurfaceLoads_hash + (uint)ExternalTools.GetStaticHashCode(SurfaceLoads[i], Hashfunction.CRC32);
                };
            };
            hash = 65929 * hash + SurfaceLoads_hash;
            // The cast keeps all 32 wrapped bits of the uint result.
            return unchecked((int)hash);
        }

        /// <summary>
        /// Calculates the <see cref="IHasheable.GetStaticHashCode">blob+ hash code</see> for this instance.
        /// </summary>
        /// <returns>The blob hash code.</returns>
        public override int GetHashCode()
        {
            return GetStaticHashCode();
        }

        #endregion
    }
}
