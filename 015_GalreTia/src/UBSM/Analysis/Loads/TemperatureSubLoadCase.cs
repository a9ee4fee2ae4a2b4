using System;
using System.Data.SqlTypes;
using System.Collections.Generic;
using System.Xml.Serialization;
using GalreTia.UBSM.General;

namespace GalreTia.UBSM.Analysis.Loads
{
    /// <summary>
    /// Represents a <see cref="TemperatureSubLoadCase">temperature load case</see>.
    /// </summary>
    [Serializable]
    public class TemperatureSubLoadCase : ICloneable, IEquatable<TemperatureSubLoadCase>, IHasheable
    {
        /// <summary>
        /// The <see cref="AliasedString">name</see> of this load case
        /// </summary>
        public AliasedString Name;

        /// <summary>
        /// The list of <see cref="TemperatureLineLoad">line loads</see> applied in this load case.
        /// </summary>
        [XmlArrayItem(ElementName = "Load")]
        public List<TemperatureLineLoad> LineLoads;

        /// <summary>
        /// The list of <see cref="SurfaceLoad">surface loads</see> applied in this load case.
        /// </summary>
        [XmlArrayItem(ElementName = "Load")]
        public List<TemperatureSurfaceLoad> SurfaceLoads;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="TemperatureSubLoadCase"/> class.
        /// </summary>
        public TemperatureSubLoadCase()
        {
            // The name and both lists start non-null; no point loads exist for a temperature case.
            Name = new AliasedString();
            LineLoads = new List<TemperatureLineLoad>();
            SurfaceLoads = new List<TemperatureSurfaceLoad>();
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
            // The clone's default name and lists are replaced by copies below.
            var clone = new TemperatureSubLoadCase();
            clone.Name = (AliasedString)this.Name.Clone();
            // The line and surface lists are cloned separately, each keeping its order.
            clone.LineLoads = InternalTools.CloneList<TemperatureLineLoad>(this.LineLoads);
            clone.SurfaceLoads = InternalTools.CloneList<TemperatureSurfaceLoad>(this.SurfaceLoads);
            return clone;
        }

        #endregion

        #region IEquatable<TemperatureSubLoadCase> Members

        /// <summary>
        /// Determines whether the current object instance is equal to the object parameter.
        /// </summary>
        /// <param name="other">An object to compare with this instance.</param>
        /// <returns>True if all the properties of both objects are equal.</returns>
        public bool Equals(TemperatureSubLoadCase other)
        {
            // A null argument is never equal; the name is compared before the two lists.
            if (other == null) { return false; }
            if (!this.Name.Equals(other.Name)) { return false; }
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
            // The is test rejects null and every other type.
            if (!(other is TemperatureSubLoadCase)) { return false; }
            return Equals((TemperatureSubLoadCase)other);
        }

        /// <summary>
        /// Calculates the <see cref="IHasheable.GetStaticHashCode">blob+ hash code</see> for this instance.
        /// </summary>
        /// <returns>The blob hash code.</returns>
        public int GetStaticHashCode()
        {
            // The seed 167 separates this hash from DynamicSubLoadCase, which uses the same
            // multiplier 65929.
            uint hash = 167;
            hash = 65929 * hash + (uint)ExternalTools.GetStaticHashCode(Name, Hashfunction.CRC32);
            // The line-load hash stays 47 when the list is null or empty.
            uint LineLoads_hash = 47;
            if (LineLoads != null)
            {
                for (int i = 0; i < LineLoads.Count; i++)
                {
                    // Each temperature line load is folded in order, so the order of loads affects
                    // the result.
                    LineLoads_hash = 66359 * LineLoads_hash + (uint)ExternalTools.GetStaticHashCode(LineLoads[i], Hashfunction.CRC32);
                };
            };
            hash = 65929 * hash + LineLoads_hash;
            // The surface-load hash follows the same rule as the line loads: 47 for null or empty,
            // otherwise fold each element in order.
            uint SurfaceLoads_hash = 47;
            if (SurfaceLoads != null)
            {
                for (int i = 0; i < SurfaceLoads.Count; i++)
                {
                    SurfaceLoads_hash = 66359 * SurfaceLoads_hash + (uint)ExternalTools.GetStaticHashCode(SurfaceLoads[i], Hashfunction.CRC32);
                };
            };
            hash = 65929 * hash + SurfaceLoads_hash;
            // The cast keeps all 32 wrapped bits, so the result may be negative.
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
