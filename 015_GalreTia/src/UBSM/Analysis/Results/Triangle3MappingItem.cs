/*
 * Holds a SourceID and three record indices (RecordIndex1, RecordIndex2, RecordIndex3) as a
 * mutable value. It provides cloning, value equality and a hash over all four fields. Its pattern
 * matches the other mapping records, but with its own seed and multiplier, so an instance of this
 * type and a two-index record with matching values do not hash alike by construction. Clone,
 * Equals and GetStaticHashCode list the fields by hand and have to stay in step.
 */
using System;

namespace GalreTia.UBSM.Analysis.Results
{
    [Serializable]
    public class Triangle3MappingItem : ICloneable, IEquatable<Triangle3MappingItem>, IHasheable
    {
        public int SourceID;
        public int RecordIndex1;
        public int RecordIndex2;
        public int RecordIndex3;
        
        //-- constructor(s)
        //--------------------------------------------------------------------------------
        public Triangle3MappingItem()
        {
            
        }
        
        //-- object copying service(s)
        //--------------------------------------------------------------------------------
        public object Clone()
        {
            Triangle3MappingItem instance;
            
            // The new instance receives each int field by value, so edits to the clone never reach
            // the source.
            instance = new Triangle3MappingItem();
            instance.SourceID = SourceID;
            instance.RecordIndex1 = RecordIndex1;
            instance.RecordIndex2 = RecordIndex2;
            instance.RecordIndex3 = RecordIndex3;
            
            return instance;
        }
        
        //-- object comparison service(s)
        //--------------------------------------------------------------------------------
        public bool Equals(Triangle3MappingItem other)
        {
            // Equality needs all four fields to match; null gives false.
            if (other == null) return false;
            if (SourceID != other.SourceID) return false;
            if (RecordIndex1 != other.RecordIndex1) return false;
            if (RecordIndex2 != other.RecordIndex2) return false;
            if (RecordIndex3 != other.RecordIndex3) return false;
            
            return true;
        }
        
        public override bool Equals(object other)
        {
            // The is test also returns false for null and for any other type, so only
            // Triangle3MappingItem instances reach the typed overload.
            if (!(other is Triangle3MappingItem)) return false;
            return Equals((Triangle3MappingItem)other);
        }
        
        //-- object hashing service(s)
        //--------------------------------------------------------------------------------
        public int GetStaticHashCode()
        {
            // The hash starts from 103 and multiplies by 65269 before each field hash, wrapping on
            // overflow. The first step is 65269 × 103 = 6,722,707 plus the SourceID hash.
            uint hashcode = 103;
            hashcode = 65269 * hashcode + (uint)ExternalTools.GetStaticHashCode(SourceID, Hashfunction.CRC32);
            hashcode = 65269 * hashcode + (uint)ExternalTools.GetStaticHashCode(RecordIndex1, Hashfunction.CRC32);
            hashcode = 65269 * hashcode + (uint)ExternalTools.GetStaticHashCode(RecordIndex2, Hashfunction.CRC32);
            hashcode = 65269 * hashcode + (uint)ExternalTools.GetStaticHashCode(RecordIndex3, Hashfunction.CRC32);
            
            // The cast reinterprets the wrapped uint as int, so the result may be negative.
            return (int)hashcode;
        }
        
        public override int GetHashCode()
        {
            // The hash is built from mutable public fields, so an instance used as a dictionary or
            // set key must not have them changed while stored.
            return this.GetStaticHashCode();
        }
    }
}
