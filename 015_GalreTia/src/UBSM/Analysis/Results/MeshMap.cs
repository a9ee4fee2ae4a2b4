/*
 * Gathers five ordered lists of mapping records, for nodes, two- and three-index lines and three-
 * and six-index triangles. It gives the whole set cloning, list-wise equality and one combined
 * hash. The constructor creates every list empty, and InternalTools clones and compares the lists.
 * The hash first reduces each list to its own sub-hash from its elements in order, then folds the
 * five sub-hashes in a fixed field order.
 */
using System.Collections.Generic;
using System;

namespace GalreTia.UBSM.Analysis.Results
{
    [Serializable]
    public class MeshMap : ICloneable, IEquatable<MeshMap>, IHasheable
    {
        public List<NodeMappingItem> NodeMap;
        public List<Line2MappingItem> Line2Map;
        public List<Line3MappingItem> Line3Map;
        public List<Triangle3MappingItem> Triangle3Map;
        public List<Triangle6MappingItem> Triangle6Map;
        
        //-- constructor(s)
        //--------------------------------------------------------------------------------
        public MeshMap()
        {
            // Every list starts non-null and empty, so callers can Add straight away; the hash
            // code still tolerates a list later set to null.
            NodeMap = new List<NodeMappingItem>();
            Line2Map = new List<Line2MappingItem>();
            Line3Map = new List<Line3MappingItem>();
            Triangle3Map = new List<Triangle3MappingItem>();
            Triangle6Map = new List<Triangle6MappingItem>();
            
        }
        
        //-- object copying service(s)
        //--------------------------------------------------------------------------------
        public object Clone()
        {
            MeshMap instance;
            
            // The constructor's five empty lists are allocated here and then replaced on the next
            // lines by the results of InternalTools.CloneList.
            instance = new MeshMap();
            instance.NodeMap = InternalTools.CloneList(NodeMap);
            instance.Line2Map = InternalTools.CloneList(Line2Map);
            instance.Line3Map = InternalTools.CloneList(Line3Map);
            instance.Triangle3Map = InternalTools.CloneList(Triangle3Map);
            instance.Triangle6Map = InternalTools.CloneList(Triangle6Map);
            
            return instance;
        }
        
        //-- object comparison service(s)
        //--------------------------------------------------------------------------------
        public bool Equals(MeshMap other)
        {
            if (other == null) return false;
            // The lists are compared in field order through InternalTools.AreEqual, and the first
            // list that differs ends the check with false.
            if (!InternalTools.AreEqual(NodeMap, other.NodeMap, true)) return false;
            if (!InternalTools.AreEqual(Line2Map, other.Line2Map, true)) return false;
            if (!InternalTools.AreEqual(Line3Map, other.Line3Map, true)) return false;
            if (!InternalTools.AreEqual(Triangle3Map, other.Triangle3Map, true)) return false;
            if (!InternalTools.AreEqual(Triangle6Map, other.Triangle6Map, true)) return false;
            
            return true;
        }
        
        public override bool Equals(object other)
        {
            if (!(other is MeshMap)) return false;
            return Equals((MeshMap)other);
        }
        
        //-- object hashing service(s)
        //--------------------------------------------------------------------------------
        public int GetStaticHashCode()
        {
            uint hashcode = 109;
            uint subhashcode;
            
            // Each list gets a sub-hash seeded with 47 and advanced by 66359 per element, so
            // element order affects it, and a null list and an empty list both leave 47. With all
            // lists empty, the first fold gives 65609 × 109 + 47 = 7,151,428.
            subhashcode = 47;
            if (NodeMap != null) for (int i = 0; i < NodeMap.Count; ++i) subhashcode = 66359 * subhashcode + (uint)ExternalTools.GetStaticHashCode(NodeMap[i], Hashfunction.CRC32);
            // The outer fold uses a different multiplier, 65609, so the position of each list's
            // sub-hash among the five affects the final value.
            hashcode = 65609 * hashcode + subhashcode;
            subhashcode = 47;
            if (Line2Map != null) for (int i = 0; i < Line2Map.Count; ++i) subhashcode = 66359 * subhashcode + (uint)ExternalTools.GetStaticHashCode(Line2Map[i], Hashfunction.CRC32);
            hashcode = 65609 * hashcode + subhashcode;
            subhashcode = 47;
            if (Line3Map != null) for (int i = 0; i < Line3Map.Count; ++i) subhashcode = 66359 * subhashcode + (uint)ExternalTools.GetStaticHashCode(Line3Map[i], Hashfunction.CRC32);
            hashcode = 65609 * hashcode + subhashcode;
            subhashcode = 47;
            if (Triangle3Map != null) for (int i = 0; i < Triangle3Map.Count; ++i) subhashcode = 66359 * subhashcode + (uint)ExternalTools.GetStaticHashCode(Triangle3Map[i], Hashfunction.CRC32);
            hashcode = 65609 * hashcode + subhashcode;
            subhashcode = 47;
            if (Triangle6Map != null) for (int i = 0; i < Triangle6Map.Count; ++i) subhashcode = 66359 * subhashcode + (uint)ExternalTools.GetStaticHashCode(Triangle6Map[i], Hashfunction.CRC32);
            hashcode = 65609 * hashcode + subhashcode;

            // The uint total is reinterpreted as int for the IHasheable and GetHashCode contracts;
            // values above int.MaxValue come out negative.
            return (int)hashcode;
        }
        
        public override int GetHashCode()
        {
            return this.GetStaticHashCode();
        }
    }
}
