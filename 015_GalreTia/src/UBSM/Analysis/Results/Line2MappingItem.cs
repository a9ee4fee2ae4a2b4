/*
 * Holds one record of a SourceID and two record indices as a plain mutable value. It adds cloning,
 * field-by-field value equality and a hash built from the same three fields. Clone, Equals and
 * GetStaticHashCode each list the fields by hand, so a new field has to go into all three for
 * equal instances to keep hashing alike.
 */
using System;

namespace GalreTia.UBSM.Analysis.Results
{
    [Serializable]
    public class Line2MappingItem : ICloneable, IEquatable<Line2MappingItem>, IHasheable
    {
        public int SourceID;
        public int RecordIndex1;
        public int RecordIndex2;
        
        //-- constructor(s)
        //--------------------------------------------------------------------------------
        public Line2MappingItem()
        {
            
        }
        
        //-- object copying service(s)
        //--------------------------------------------------------------------------------
        public object Clone()
        {
            // Clone builds a fresh instance and copies each int field, so the copy and the source
            // share no state.
            Line2MappingItem instance;
            
            instance = new Line2MappingItem();
            instance.SourceID = SourceID;
            instance.RecordIndex1 = RecordIndex1;
            instance.RecordIndex2 = RecordIndex2;
            
            return instance;
        }
        
        //-- object comparison service(s)
        //--------------------------------------------------------------------------------
        public bool Equals(Line2MappingItem other)
        {
            // The typed overload checks every field in the same order the hash uses, and returns
            // false at the first field that differs.
            if (other == null) return false;
            if (SourceID != other.SourceID) return false;
            if (RecordIndex1 != other.RecordIndex1) return false;
            if (RecordIndex2 != other.RecordIndex2) return false;
            
            return true;
        }
        
        public override bool Equals(object other)
        {
            // The is test also rejects null, so Equals(null) returns false without reaching the
            // typed overload.
            if (!(other is Line2MappingItem)) return false;
            return Equals((Line2MappingItem)other);
        }
        
        //-- object hashing service(s)
        //--------------------------------------------------------------------------------
        public int GetStaticHashCode()
        {
            // The seed 97 is multiplied by 66107 before each field hash is added, in uint
            // arithmetic so overflow wraps in the default unchecked context. The first step gives
            // 66107 × 97 = 6,412,379 plus the SourceID hash.
            uint hashcode = 97;
            hashcode = 66107 * hashcode + (uint)ExternalTools.GetStaticHashCode(SourceID, Hashfunction.CRC32);
            hashcode = 66107 * hashcode + (uint)ExternalTools.GetStaticHashCode(RecordIndex1, Hashfunction.CRC32);
            hashcode = 66107 * hashcode + (uint)ExternalTools.GetStaticHashCode(RecordIndex2, Hashfunction.CRC32);

            return (int)hashcode;
        }
        
        public override int GetHashCode()
        {
            return this.GetStaticHashCode();
        }
    }
}
