using System;
using System.Collections.Generic;

using GalreTia.UBSM.General;
using GalreTia.UBSM.Physical.Geometry;

namespace GalreTia.UBSM.Physical.Connections
    {
    /// <summary>
    /// A connection using Haunches.
    /// </summary>
    [Serializable]
    public class Haunch : ICloneable, IEquatable<Haunch>, IHasheable
        {
        #region Content

        /// <summary>
        /// The database ID.
        /// </summary>
        public int ID;

        /// <summary>
        /// An link to the bars that have this connection as the start connection.
        /// </summary>
        public List<int> ConnectionBarIDs;

        /// <summary>
        /// A link to the plates that have this connection.
        /// </summary>
        public List<int> ConnectionPlateIDs;

        #endregion

        #region Constructor

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Haunch()
            {
            // add required objects.
            ConnectionBarIDs = new List<int>();
            // Both lists start empty rather than null, so a new Haunch can be cloned, compared and
            // hashed without null checks on its lists.
            ConnectionPlateIDs = new List<int>();
            }

        #endregion

        #region Implementations

        /// <summary>
        /// Do a deep clone of the item.
        /// </summary>
        /// <returns>
        /// The clone.
        /// </returns>
        public object Clone()
            {
            // The constructor allocates fresh lists here, but the assignments below replace them,
            // so the clone never shares a list instance with this item.
            var item = new Haunch();

            // ID is an int, so the clone gets an independent copy that later edits on either side
            // cannot affect.
            item.ID = ID;
            // Cloning the list through InternalTools gives the clone its own list, so adding or
            // removing bar IDs on one item does not change the other.
            item.ConnectionBarIDs = InternalTools.CloneList(
                                        ConnectionBarIDs);
            item.ConnectionPlateIDs = InternalTools.CloneList(
                                          ConnectionPlateIDs);

            return item;
            }

        /// <summary>
        /// Checks if this item has the same content as another item.
        /// </summary>
        /// <param name="other">The other item to compare to.</param>
        /// <returns>
        /// Whether it has the same content or not.
        /// </returns>
        /// <remarks>
        /// Ignores all parents of this connection.
        /// </remarks>
        public bool Equals(Haunch other)
            {
            // A null argument is never equal; without this check the field reads below would throw
            // a NullReferenceException.
            if (other == null) return false;


            // The database ID takes part in equality, so two haunches that link the same bars and
            // plates but have different IDs are not equal.
            if (ID != other.ID) return false;
            // The same flag value is passed for both lists, so bar and plate IDs are compared the
            // same way.
            if (!InternalTools.AreEqual(ConnectionBarIDs,
                                        other.ConnectionBarIDs, true)) return false;
            if (!InternalTools.AreEqual(ConnectionPlateIDs,
                                        other.ConnectionPlateIDs, true)) return false;

            // Only reached when ID and both ID lists match; the checks return early, so their
            // order affects speed but not the result.
            return true;
            }

        /// <summary>
        /// Checks if this item has the same content as another item.
        /// </summary>
        /// <param name="other">The other item to compare to.</param>
        /// <returns>
        /// Whether it has the same content or not.
        /// </returns>
        /// <remarks>
        /// Ignores all parents of this connection.
        /// </remarks>
        public override bool Equals(object other)
            {
            // if the other object is not a haunch, it can't be equal.
            if (!(other is Haunch)) return false;

            // check with the verified equality function.
            return Equals((Haunch)other);
            }

        /// <summary>
        /// Calculate a value based on all contents in this item that is not 
        /// changable into any other object. The hashing function used is 
        /// CRC32, which has adequate speed but 1-2% colission chance. The value
        /// does not depend on autoincrementing objects and is therefore 
        /// garanteed to be equal for 2 objects in 2 different instances of the
        /// program.
        /// </summary>
        /// <remarks>
        /// When implementing this item, please make sure to implement the 
        /// function in all future classes that derive from this class. NEVER
        /// use the GetHashCode function in content-based calcultions.
        /// </remarks>
        public int GetStaticHashCode()
            {
            // The seed 59 and the multiplier 65609 differ from those in the other classes, so
            // types with similar fields are less likely to hash alike. Worked number: 65609 * 59 =
            // 3870931, and the ID hash is added to that.
            uint hash = 59;

            // All arithmetic is on uint and runs unchecked by default, so overflow wraps modulo
            // 2^32 instead of throwing.
            hash = 65609 * hash +
                   (uint)ExternalTools.GetStaticHashCode((object)ID,
                       Hashfunction.CRC32);

            // Each list is folded into its own sub-hash that starts at 47. A null list and an
            // empty list both leave it at 47, so they hash the same. One element e gives 66359 *
            // 47 + e = 3118873 + e.
            uint subHash = 47;
            // The fold multiplies before each add, so the hash depends on element order: [1, 2]
            // and [2, 1] give different values.
            if (ConnectionBarIDs != null)
                for (int i = 0; i < ConnectionBarIDs.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)ExternalTools.
                                  GetStaticHashCode((object)ConnectionBarIDs[i],
                                      Hashfunction.CRC32);
            // The sub-hash is mixed in like a single field, so moving an ID from the bar list to
            // the plate list still changes the result.
            hash = 65609 * hash + subHash;

            // The sub-hash is reset so the plate list is folded independently of the bar list.
            subHash = 47;
            if (ConnectionPlateIDs != null)
                for (int i = 0; i < ConnectionPlateIDs.Count; i++)
                    subHash = 66359 * subHash +
                              (uint)ExternalTools.
                                  GetStaticHashCode((object)ConnectionPlateIDs[i],
                                      Hashfunction.CRC32);
            // The step order (ID, bars, plates) fixes the resulting value; reordering the steps
            // changes every hash, which breaks comparison with values computed earlier.
            hash = 65609 * hash + subHash;

            // The cast reinterprets the 32 bits of the uint, so large values come out negative; it
            // does not fail.
            return (int)hash;
            }

        /// <summary>
        /// Computes the hash code for this item, including all the contents 
        /// it has when created, and is suppossed to have during the entire 
        /// lifespan of the item.
        /// </summary>
        /// <returns>
        /// A hash of the item.
        /// </returns>
        /// <remarks>
        /// When implementing this item, please make sure to implement the 
        /// function in all future classes that derive from this class. NEVER
        /// use the GetHashCode function in content-based calcultions.
        /// </remarks>
        public override int GetHashCode()
            {
            // The hash is built from mutable public fields, so changing an item while it sits in a
            // hashed collection leaves it under the wrong bucket.
            return GetStaticHashCode();
            }

        #endregion
        }

    /// <summary>
    /// A modifiable part of a connection.
    /// </summary>
    [Serializable]
    public class ConnectionPartItem : ICloneable, IEquatable<ConnectionPartItem>,
                                      IHasheable
        {
        #region Content

        /// <summary>
        /// The ID of the part.
        /// </summary>
        public int PartID;

        /// <summary>
        /// The type of the part.
        /// </summary>
        public PartType PartType;

        /// <summary>
        /// The modifiers of the part.
        /// </summary>
        public PartModifiers Modifiers;

        #endregion

        #region Constructor

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ConnectionPartItem()
            {
            // add required objects.
            Modifiers = new PartModifiers();
            }

        #endregion

        #region Implementations

        /// <summary>
        /// Do a deep clone of the item.
        /// </summary>
        /// <returns>
        /// The clone.
        /// </returns>
        public object Clone()
            {
            // The constructor's Modifiers instance is replaced below by a clone of this item's
            // Modifiers.
            var item = new ConnectionPartItem();

            item.PartID = PartID;
            // PartType is copied by value; no cloning is needed.
            item.PartType = PartType;
            // Modifiers must not be null here, or the Clone call throws; the constructor
            // guarantees a non-null value only until someone assigns null.
            item.Modifiers = (PartModifiers)Modifiers.Clone();

            return item;
            }

        /// <summary>
        /// Checks if this item has the same content as another item.
        /// </summary>
        /// <param name="other">The other item to compare to.</param>
        /// <returns>
        /// Whether it has the same content or not.
        /// </returns>
        public bool Equals(ConnectionPartItem other)
            {
            // A null argument is never equal, and this check prevents the field reads below from
            // throwing.
            if (other == null) return false;


            if (PartID != other.PartID) return false;
            // Cheap value comparisons come before the Modifiers comparison, so most mismatches
            // return without comparing the modifiers.
            if (PartType != other.PartType) return false;
            // Modifiers must not be null on this item, or this call throws NullReferenceException.
            if (!Modifiers.Equals(other.Modifiers)) return false;

            return true;
            }

        /// <summary>
        /// Checks if this item has the same content as another item.
        /// </summary>
        /// <param name="other">The other item to compare to.</param>
        /// <returns>
        /// Whether it has the same content or not.
        /// </returns>
        /// <remarks>
        /// Ignores all parents of this connection.
        /// </remarks>
        public override bool Equals(object other)
            {
            // if the other object is not a connection part item, it can't be
            // equal.
            if (!(other is ConnectionPartItem)) return false;

            // check with the verified equality function.
            return Equals((ConnectionPartItem)other);
            }

        /// <summary>
        /// Calculate a value based on all contents in this item that is not 
        /// changable into any other object. The hashing function used is 
        /// CRC32, which has adequate speed but 1-2% colission chance. The value
        /// does not depend on autoincrementing objects and is therefore 
        /// garanteed to be equal for 2 objects in 2 different instances of the
        /// program.
        /// </summary>
        /// <remarks>
        /// When implementing this item, please make sure to implement the 
        /// function in all future classes that derive from this class. NEVER
        /// use the GetHashCode function in content-based calcultions.
        /// </remarks>
        public int GetStaticHashCode()
            {
            // The seed 61 and the multiplier 65731 are specific to this type. Worked number: 65731
            // * 61 = 4009591 before the PartID hash is added.
            uint hash = 61;

            hash = 65731 * hash +
                   (uint)ExternalTools.GetStaticHashCode((object)PartID,
                       Hashfunction.CRC32);
            // PartType is boxed to object, so the hash of its value is taken through the same
            // ExternalTools path as the other fields.
            hash = 65731 * hash +
                   (uint)ExternalTools.GetStaticHashCode((object)PartType,
                       Hashfunction.CRC32);
            // Modifiers is hashed as a whole object, so any change inside it changes this item's
            // hash.
            hash = 65731 * hash +
                   (uint)ExternalTools.GetStaticHashCode((object)Modifiers,
                       Hashfunction.CRC32);

            // Field order (PartID, PartType, Modifiers) fixes the value; reordering changes every
            // stored hash.
            return (int)hash;
            }

        /// <summary>
        /// Computes the hash code for this item, including all the contents 
        /// it has when created, and is suppossed to have during the entire 
        /// lifespan of the item.
        /// </summary>
        /// <returns>
        /// A hash of the item.
        /// </returns>
        /// <remarks>
        /// When implementing this item, please make sure to implement the 
        /// function in all future classes that derive from this class. NEVER
        /// use the GetHashCode function in content-based calcultions.
        /// </remarks>
        public override int GetHashCode()
            {
            // The hash depends on mutable fields, so an item must not be changed while it is used
            // as a dictionary key or set member.
            return GetStaticHashCode();
            }

        #endregion
        }
    }
