using System;
using System.Data.SqlTypes;
using System.Xml.Serialization;
using System.Collections.Generic;
using GalreTia.UBSM.General;

namespace GalreTia.UBSM.Analysis.Loads
{
    /// <summary>
    /// Represents a <see cref="CraneLoad">road train</see>.
    /// </summary>
    [Serializable]
    public class CraneLoad : ICloneable, IEquatable<CraneLoad>, IHasheable
    {
        /// <summary>
        /// The <see cref="TrainInfo">train information</see> for this road train.
        /// </summary>
        public Guid TrainID;

        /// <summary>
        /// The <see cref="Track">track</see> of this road train.
        /// </summary>
        [XmlArrayItem(ElementName = "Item")]
        public List<Track> Tracks; 

        /// <summary>
        /// Initializes a new instance of the <see cref="CraneLoad"/> class.
        /// </summary>
        public CraneLoad()
        {
            // Tracks starts as an empty list so that Clone and the hash loop have a list to work
            // on; TrainID stays Guid.Empty until it is set.
            Tracks = new List<Track>();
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
            var clone = new CraneLoad();
            // Guid is a value type, so assigning it copies the identifier.
            clone.TrainID = TrainID;
            // The track list is cloned, so the clone and this instance never share Track objects
            // through this list.
            clone.Tracks = InternalTools.CloneList<Track>(this.Tracks);
            return clone;
        }

        #endregion

        #region IEquatable<CraneLoad> Members

        /// <summary>
        /// Determines whether the current object instance is equal to the object parameter.
        /// </summary>
        /// <param name="other">An object to compare with this instance.</param>
        /// <returns>True if all the properties of both objects are equal.</returns>
        public bool Equals(CraneLoad other)
        {
            // A null argument is never equal; the train ID is compared before the tracks.
            if (other == null) { return false; }
            if (!this.TrainID.Equals(other.TrainID))  { return false; }
            if (!InternalTools.AreEqual(this.Tracks, other.Tracks, true)) { return false; }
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
            if (!(other is CraneLoad)) { return false; }
            return Equals((CraneLoad)other);
        }

        /// <summary>
        /// Calculates the <see cref="IHasheable.GetStaticHashCode">blob+ hash code</see> for this instance.
        /// </summary>
        /// <returns>The blob hash code.</returns>
        public int GetStaticHashCode()
        {
            // The seed is 89 and the multiplier 65731, both used only in this class; the TrainID
            // hash is folded first, then the tracks.
            uint hash = 89;
            hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(TrainID, Hashfunction.CRC32);
            // The track hash stays 47 for a null or empty list; otherwise each track is folded in
            // list order.
            uint Tracks_hash = 47;
            if (Tracks != null)
            {
                for (int i = 0; i < Tracks.Count; i++)
                {
                    Tracks_hash = 66359 * Tracks_hash + (uint)ExternalTools.GetStaticHashCode(Tracks[i], Hashfunction.CRC32);
                };
            };
            hash = 65731 * hash + Tracks_hash;
            // The cast keeps all 32 wrapped bits, so a large uint becomes a negative int.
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
