/*
 * Holds a SourceID and six record indices (RecordIndex1, RecordIndex2, RecordIndex3,
 * RecordIndex12, RecordIndex23, RecordIndex31) as a mutable value. It gives them cloning, value
 * equality and a hash over all seven fields. It uses the same clone, compare and fold pattern as
 * the other mapping records, with seed 107 and multiplier 65447. Because Clone, Equals and
 * GetStaticHashCode each name all seven fields explicitly, a field added to the class has to be
 * added to each of them for equal instances to keep equal hashes.
 */
using System;

namespace GalreTia.UBSM.Analysis.Results
{
    [Serializable]
    public class Triangle6MappingItem : ICloneable, IEquatable<Triangle6MappingItem>, IHasheable
    {
        public int SourceID;
        public int RecordIndex1;
        public int RecordIndex2;
        public int RecordIndex3;
        public int RecordIndex12;
        public int RecordIndex23;
        public int RecordIndex31;
        
        //-- constructor(s)
        //--------------------------------------------------------------------------------
        public Triangle6MappingItem()
        {
            
        }
        
        //-- object copying service(s)
        //--------------------------------------------------------------------------------
        public object Clone()
        {
            Triangle6MappingItem instance;
            
            // Each of the seven int fields is copied by value into a fresh instance, so the two
            // objects are independent after cloning.
            instance = new Triangle6MappingItem();
            instance.SourceID = SourceID;
            instance.RecordIndex1 = RecordIndex1;
            instance.RecordIndex2 = RecordIndex2;
            instance.RecordIndex3 = RecordIndex3;
            instance.RecordIndex12 = RecordIndex12;
            instance.RecordIndex23 = RecordIndex23;
            instance.RecordIndex31 = RecordIndex31;
            
            return instance;
        }
        
        //-- object comparison service(s)
        //--------------------------------------------------------------------------------
        public bool Equals(Triangle6MappingItem other)
        {
            // All seven fields are compared one by one, with the first difference returning false;
            // a null argument is never equal.
            if (other == null) return false;
            if (SourceID != other.SourceID) return false;
            if (RecordIndex1 != other.RecordIndex1) return false;
            if (RecordIndex2 != other.RecordIndex2) return false;
            if (RecordIndex3 != other.RecordIndex3) return false;
            if (RecordIndex12 != other.RecordIndex12) return false;
            if (RecordIndex23 != other.RecordIndex23) return false;
            if (RecordIndex31 != other.RecordIndex31) return false;
            
            return true;
        }
        
        public override bool Equals(object other)
        {
            // The is check returns false for null and for any other type before the cast.
            if (!(other is Triangle6MappingItem)) return false;
            return Equals((Triangle6MappingItem)other);
        }
        
        //-- object hashing service(s)
        //--------------------------------------------------------------------------------
        public int GetStaticHashCode()
        {
            // The seed 107 is multiplied by 65447 before each field hash is added. The first step
            // is 65447 × 107 = 7,002,829 plus the SourceID hash, and later steps wrap around 2^32.
            uint hashcode = 107;
            hashcode = 65447 * hashcode + (uint)ExternalTools.GetStaticHashCode(SourceID, Hashfunction.CRC32);
            hashcode = 65447 * hashcode + (uint)ExternalTools.GetStaticHashCode(RecordIndex1, Hashfunction.CRC32);
            hashcode = 65447 * hashcode + (uint)ExternalTools.GetStaticHashCode(RecordIndex2, Hashfunction.CRC32);
            hashcode = 65447 * hashcode + (uint)ExternalTools.GetStaticHashCode(RecordIndex3, Hashfunction.CRC32);
            hashcode = 65447 * hashcode + (uint)ExternalTools.GetStaticHashCode(RecordIndex12, Hashfunction.CRC32);
            hashcode = 65447 * hashcode + (uint)ExternalTools.GetStaticHashCode(RecordIndex23, Hashfunction.CRC32);
            // Because each field enters at a different power of the multiplier, two instances with
            // the same index values in swapped fields usually hash differently.
            hashcode = 65447 * hashcode + (uint)ExternalTools.GetStaticHashCode(RecordIndex31, Hashfunction.CRC32);
            
            return (int)hashcode;
        }
        
        public override int GetHashCode()
        {
            // The hash depends on mutable public fields. Changing a field while the instance is
            // stored as a HashSet or Dictionary key makes it unreachable by lookup.
            return this.GetStaticHashCode();
        }
    }
}
