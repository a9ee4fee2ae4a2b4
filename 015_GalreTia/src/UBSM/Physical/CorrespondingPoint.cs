/*
 * Keeps a start point, a list of end points and a reversed flag, and compares them at three
 * levels. Equals and GetStaticHashCode use every field but the database ID and fold the end points
 * in list order. HasEqualContent and the two content hashes use the content helpers and sum the
 * end point hashes, so EndPoints order does not change those hashes. The object overloads send an
 * exact CorrespondingPoint to the typed content checks and anything else to Equals.
 */
using System;
using System.Collections.Generic;
using GalreTia.UBSM.Math;
using GalreTia.UBSM.General;

namespace GalreTia.UBSM.Physical
{
    [Serializable, CheckEqualContent()]
    public class CorrespondingPoint : ICloneable 
                                    , IEquatable<CorrespondingPoint>
                                    , IEquatableContent<CorrespondingPoint>
                                    , IEquatableContent
                                    , IHasheable
    {
        //Fields
        [IsForDatabase(), IsNotContent()]
        public int ID;
        public bool IsReversed;
        public Vector2 BeginPoint;
        /// <summary>
        /// The content hashes add the end point hashes together, so the same items in another order
        /// give the same content hash. GetStaticHashCode folds them by position, so there the order
        /// does change the result.
        /// </summary>
        [IgnoreOrderForContent()]
        public List<Vector2> EndPoints;
            
        //Constructor(s)
        public CorrespondingPoint()
        {
            this.BeginPoint = new Vector2();
            this.EndPoints = new List<Vector2>();
            Initialize();
        }
        
        //Method(s)
        #region ICloneable Members
        public object Clone()
        {
            CorrespondingPoint result = new CorrespondingPoint();
            result.ID = this.ID;
            result.IsReversed = this.IsReversed;
            result.BeginPoint = (Vector2)this.BeginPoint.Clone();
            result.EndPoints = InternalTools.CloneList<Vector2>(this.EndPoints);
            return result;
        }
        #endregion
        
        #region IEquatable<CorrespondingPoint> Members
        /// <summary>
        /// ID is not compared, so two points with different database IDs but the same flag and
        /// coordinates are equal. GetStaticHashCode also leaves ID out, which keeps it consistent
        /// with this method.
        /// </summary>
        public bool Equals(CorrespondingPoint other)
        {
            if (other == null) return false;
            if (this.IsReversed != other.IsReversed) return false;
            if (!this.BeginPoint.Equals(other.BeginPoint)) return false;
            if (!InternalTools.AreEqual<Vector2, Vector2>(this.EndPoints, other.EndPoints)) return false;
            return true;
        }
        public override bool Equals(object other)
        {
            if (!(other is CorrespondingPoint)) return false;
            return this.Equals((CorrespondingPoint)other);
        }
        #endregion
        #region IHasheable Members
        public int GetStaticHashCode()
        {
            // Each step multiplies the running value by 65447 and adds the next field's hash. In
            // C#'s default unchecked context these uint products wrap modulo 2^32, and the final
            // cast to int keeps the same 32 bits.
            uint hash = 47;
            hash = (65447 * hash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.IsReversed);
            hash = (65447 * hash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.BeginPoint);
            // The end points get their own seed and an ordered fold. With item hashes a and b the
            // result is (47·66359 + a)·66359 + b, which changes if a and b are swapped. A null or
            // empty list leaves 47.
            uint endPointsHash = 47;
            if (this.EndPoints != null)
                for (int i = 0; i < this.EndPoints.Count; i++) endPointsHash = (66359 * endPointsHash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.EndPoints[i]);
            hash = (65447 * hash) + endPointsHash;
            return (int)hash;
        }

        public override int GetHashCode()
        {
            return this.GetStaticHashCode();
        }
        #endregion
        #region IEquatableContent<CorrespondingPoint> Members
        public bool HasEqualContent(CorrespondingPoint other)
        {
            if (other == null) return false;
            if (this.IsReversed != other.IsReversed) return false;
            if (!this.BeginPoint.Equals(other.BeginPoint)) return false;
            if (!InternalTools.AreEqualContent<Vector2, Vector2>(this.EndPoints, other.EndPoints)) return false;
            return true;
        }
        #endregion
        /// <summary>
        /// Same as GetStaticHashCode, except that the end point hashes are added to 47 instead of
        /// folded. Points a and b give 47 + a + b in either order.
        /// </summary>
        public int GetContentHashCode()
        {
            uint hash = 47;
            hash = (65447 * hash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.IsReversed);
            hash = (65447 * hash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.BeginPoint);
            uint endPointsHash = 47;
            if (this.EndPoints != null)
                for (int i = 0; i < this.EndPoints.Count; i++) endPointsHash += (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.EndPoints[i]);
            hash = (65447 * hash) + endPointsHash;
            return (int)hash;
        }
        
        /// <summary>
        /// Returns the same value as GetContentHashCode, as no field of this type is marked as left
        /// out of critical content.
        /// </summary>
        public int GetCriticalContentHashCode()
        {
            uint hash = 47;
            hash = (65447 * hash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.IsReversed);
            hash = (65447 * hash) + (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.BeginPoint);
            uint endPointsHash = 47;
            if (this.EndPoints != null)
                for (int i = 0; i < this.EndPoints.Count; i++) endPointsHash += (uint)GalreTia.UBSM.ExternalTools.GetStaticHashCode(this.EndPoints[i]);
            hash = (65447 * hash) + endPointsHash;
            return (int)hash;
        }
        
        #region IEquatableContent Members
        /// <summary>
        /// Only an object of exactly this type reaches the typed content check. Any other object, a
        /// subclass instance included, falls back to Equals and so is matched on full equality.
        /// </summary>
        public bool HasEqualContent(object other)
        {
            if (other == null) return false;
            if (other.GetType() == typeof(CorrespondingPoint)) return this.HasEqualContent((CorrespondingPoint)other);
            else return this.Equals(other);
        }
        public bool HasEqualCriticalContent(object other)
        {
            if (other == null) return false;
            if (other.GetType() == typeof(CorrespondingPoint)) return this.HasEqualCriticalContent((CorrespondingPoint)other);
            else return this.Equals(other);
        }
        #endregion
        public bool HasEqualCriticalContent(CorrespondingPoint other)
        {
            if (other == null) return false;
            if (this.IsReversed != other.IsReversed) return false;
            if (!this.BeginPoint.Equals(other.BeginPoint)) return false;
            if (!InternalTools.AreEqualContent<Vector2, Vector2>(this.EndPoints, other.EndPoints)) return false;
            return true;
        }

        //Local method(s)
        void Initialize()
        {
            this.IsReversed = false;
        }
    }
}
