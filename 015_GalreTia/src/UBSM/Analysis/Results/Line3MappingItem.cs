/*
 * Holds a SourceID and three record indices (RecordIndex1, RecordIndex2, RecordIndex12) as a
 * mutable value. It gives them cloning, value equality and a hash over all four fields. It follows
 * the same pattern as the two-index record, with its own seed and multiplier. Clone, Equals and
 * GetStaticHashCode each name the fields explicitly, so any added field must appear in all three.
 */
using System;

namespace GalreTia.UBSM.Analysis.Results
{
    [Serializable]
    public class Line3MappingItem : ICloneable, IEquatable<Line3MappingItem>, IHasheable
    {
        public int SourceID;
        public int RecordIndex1;
        public int RecordIndex2;
        public int RecordIndex12;
        
        //-- constructor(s)
        //--------------------------------------------------------------------------------
        public Line3MappingItem()
        {
            
        }
        
        //-- object copying service(s)
        //--------------------------------------------------------------------------------
        public object Clone()
        {
            Line3MappingItem instance;
            
            // The copy gets each int field by value, so later changes to either instance do not
            // affect the other.
            instance = new Line3MappingItem();
            instance.SourceID = SourceID;
            instance.RecordIndex1 = RecordIndex1;
            instance.RecordIndex2 = RecordIndex2;
            instance.RecordIndex12 = RecordIndex12;
            
            return instance;
        }
        
        //-- object comparison service(s)
        //--------------------------------------------------------------------------------
        public bool Equals(Line3MappingItem other)
        {
            // All four fields must match for equality; field order in the comparison does not
            // change the result, only how early a mismatch is found.
            if (other == null) return false;
            if (SourceID != other.SourceID) return false;
            if (RecordIndex1 != other.RecordIndex1) return false;
            if (RecordIndex2 != other.RecordIndex2) return false;
            if (RecordIndex12 != other.RecordIndex12) return false;
            
            return true;
        }
        
        public override bool Equals(object other)
        {
            if (!(other is Line3MappingItem)) return false;
            return Equals((Line3MappingItem)other);
        }
        
        //-- object hashing service(s)
        //--------------------------------------------------------------------------------
        public int GetStaticHashCode()
        {
            // The hash starts from 101 and multiplies by 65111 before adding each field hash,
            // wrapping on overflow. The first step is 65111 × 101 = 6,576,211 plus the SourceID
            // hash, so the field order here fixes the result.
            uint hashcode = 101;
            hashcode = 65111 * hashcode + (uint)ExternalTools.GetStaticHashCode(SourceID, Hashfunction.CRC32);
            hashcode = 65111 * hashcode + (uint)ExternalTools.GetStaticHashCode(RecordIndex1, Hashfunction.CRC32);
            hashcode = 65111 * hashcode + (uint)ExternalTools.GetStaticHashCode(RecordIndex2, Hashfunction.CRC32);
            hashcode = 65111 * hashcode + (uint)ExternalTools.GetStaticHashCode(RecordIndex12, Hashfunction.CRC32);
            
            return (int)hashcode;
        }
        
        public override int GetHashCode()
        {
            // The hash comes from mutable public fields. Changing one while the instance is a key
            // in a Dictionary or HashSet leaves it in a bucket where lookups no longer find it.
            return this.GetStaticHashCode();
        }
    }
}
