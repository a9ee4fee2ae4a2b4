/*
 * Pairs a ResultGroup value with an ordered list of Table entries, giving cloning, equality and a
 * hash over both. The Tables list is cloned and compared through InternalTools. ResultGroup is
 * assigned and compared directly.
 */
using System.Collections.Generic;
using System;

namespace GalreTia.UBSM.Analysis.Results
{
    [Serializable]
    public class TableGroup : ICloneable, IEquatable<TableGroup>, IHasheable
    {
        public ResultGroup ResultGroup;
        public List<Table> Tables;
        
        //-- constructor(s)
        //--------------------------------------------------------------------------------
        public TableGroup()
        {
            // Tables starts non-null and empty; ResultGroup is left at its default.
            Tables = new List<Table>();
            
        }
        
        //-- object copying service(s)
        //--------------------------------------------------------------------------------
        public object Clone()
        {
            TableGroup instance;
            
            instance = new TableGroup();
            // ResultGroup is assigned without calling Clone, unlike Tables on the next line.
            instance.ResultGroup = this.ResultGroup;
            instance.Tables = InternalTools.CloneList(Tables);
            
            return instance;
        }
        
        //-- object comparison service(s)
        //--------------------------------------------------------------------------------
        public bool Equals(TableGroup other)
        {
            if (other == null) return false;
            // ResultGroup is compared with the != operator of its type, not through Equals.
            if (this.ResultGroup != other.ResultGroup) return false;
            if (!InternalTools.AreEqual(Tables, other.Tables, true)) return false;
            
            return true;
        }
        
        public override bool Equals(object other)
        {
            if (!(other is TableGroup)) return false;
            return Equals((TableGroup)other);
        }
        
        //-- object hashing service(s)
        //--------------------------------------------------------------------------------
        public int GetStaticHashCode()
        {
            // The hash starts from 127 and multiplies by 65929: 65929 × 127 = 8,372,983 plus the
            // ResultGroup hash.
            uint hashcode = 127;
            hashcode = 65929 * hashcode + (uint)ExternalTools.GetStaticHashCode(this.ResultGroup, Hashfunction.CRC32);
            uint subhashcode;
            
            // Tables gets its own sub-hash seeded with 47 and advanced by 66359 per table in list
            // order. A null and an empty list both give 47, and the result is folded in with the
            // same multiplier as ResultGroup.
            subhashcode = 47;
            if (Tables != null) for (int i = 0; i < Tables.Count; ++i) subhashcode = 66359 * subhashcode + (uint)ExternalTools.GetStaticHashCode(Tables[i], Hashfunction.CRC32);
            hashcode = 65929 * hashcode + subhashcode;

            return (int)hashcode;
        }
        
        public override int GetHashCode()
        {
            return this.GetStaticHashCode();
        }
    }
}
