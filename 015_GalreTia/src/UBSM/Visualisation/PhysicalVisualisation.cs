/*
 * Keeps four ordered lists of ElementInformation entries, named Bars, PolyBars, Plates and
 * Footings. It provides cloning, strict equality, content equality and hashing for them. Strict
 * equality uses InternalTools.AreEqual with true for each list, and content equality uses
 * InternalTools.AreEqualContent with false. The critical-content methods run the same calls as the
 * plain content methods, and all three hash methods run one algorithm, so each pair gives the same
 * answer for a given instance. The object overloads of the content checks dispatch on the exact
 * runtime type before falling back to Equals.
 */
using System.Collections.Generic;
using System;
using GalreTia.UBSM.General;

namespace GalreTia.UBSM.Visualisation
{
    [Serializable]
    [CheckEqualContent]
    public class PhysicalVisualisation : ICloneable, IEquatable<PhysicalVisualisation>, IEquatableContent<PhysicalVisualisation>, IEquatableContent, IHasheable
    {
        public List<ElementInformation> Bars;
        public List<ElementInformation> PolyBars;
        public List<ElementInformation> Plates;
        public List<ElementInformation> Footings;
        
        //-- constructor(s)
        //--------------------------------------------------------------------------------
        public PhysicalVisualisation()
        {
            // Every list starts non-null and empty so callers can add entries directly; the hash
            // methods still guard against a list later set to null.
            this.Bars = new List<ElementInformation>();
            this.PolyBars = new List<ElementInformation>();
            this.Plates = new List<ElementInformation>();
            this.Footings = new List<ElementInformation>();
            
        }
        
        //-- object copying service(s)
        //--------------------------------------------------------------------------------
        public object Clone()
        {
            PhysicalVisualisation instance;
            
            // The empty lists made by the constructor are replaced by the CloneList result for
            // each field.
            instance = new PhysicalVisualisation();
            instance.Bars = InternalTools.CloneList(Bars);
            instance.PolyBars = InternalTools.CloneList(PolyBars);
            instance.Plates = InternalTools.CloneList(Plates);
            instance.Footings = InternalTools.CloneList(Footings);
            
            return instance;
        }
        
        //-- object comparison service(s)
        //--------------------------------------------------------------------------------
        public bool Equals(PhysicalVisualisation other)
        {
            if (other == null) return false;
            // The four lists are compared in field order with AreEqual(…, true), and the first
            // mismatch returns false.
            if (!InternalTools.AreEqual(Bars, other.Bars, true)) return false;
            if (!InternalTools.AreEqual(PolyBars, other.PolyBars, true)) return false;
            if (!InternalTools.AreEqual(Plates, other.Plates, true)) return false;
            if (!InternalTools.AreEqual(Footings, other.Footings, true)) return false;
            
            return true;
        }
        
        public override bool Equals(object other)
        {
            if (!(other is PhysicalVisualisation)) return false;
            return Equals((PhysicalVisualisation)other);
        }
        
        //-- object hashing service(s)
        //--------------------------------------------------------------------------------
        public int GetStaticHashCode()
        {
            // Each list is reduced to a sub-hash seeded with 47 and advanced by 66359 per element
            // in order, then folded in with 65929. With Bars empty, the first fold gives 65929 ×
            // 163 + 47 = 10,746,474.
            uint hashcode = 163;
            uint subhashcode;
            
            subhashcode = 47;
            // A null list and an empty list both leave the sub-hash at 47, so the hash cannot tell
            // them apart.
            if (Bars != null) for (int i = 0; i < Bars.Count; ++i) subhashcode = 66359 * subhashcode + (uint)ExternalTools.GetStaticHashCode(Bars[i], Hashfunction.CRC32);
            hashcode = 65929 * hashcode + subhashcode;
            subhashcode = 47;
            if (PolyBars != null) for (int i = 0; i < PolyBars.Count; ++i) subhashcode = 66359 * subhashcode + (uint)ExternalTools.GetStaticHashCode(PolyBars[i], Hashfunction.CRC32);
            hashcode = 65929 * hashcode + subhashcode;
            subhashcode = 47;
            if (Plates != null) for (int i = 0; i < Plates.Count; ++i) subhashcode = 66359 * subhashcode + (uint)ExternalTools.GetStaticHashCode(Plates[i], Hashfunction.CRC32);
            hashcode = 65929 * hashcode + subhashcode;
            subhashcode = 47;
            if (Footings != null) for (int i = 0; i < Footings.Count; ++i) subhashcode = 66359 * subhashcode + (uint)ExternalTools.GetStaticHashCode(Footings[i], Hashfunction.CRC32);
            hashcode = 65929 * hashcode + subhashcode;

            return (int)hashcode;
        }
        
        public override int GetHashCode()
        {
            return this.GetStaticHashCode();
        }
        
        //-- content equality service(s)
        //--------------------------------------------------------------------------------
        public int GetContentHashCode()
        {
            // This repeats GetStaticHashCode step for step, so it covers every ElementInformation
            // through its static hash and returns the same value as GetHashCode.
            uint hashcode = 163;
            uint subhashcode;
            
            subhashcode = 47;
            if (Bars != null) for (int i = 0; i < Bars.Count; ++i) subhashcode = 66359 * subhashcode + (uint)ExternalTools.GetStaticHashCode(Bars[i], Hashfunction.CRC32);
            hashcode = 65929 * hashcode + subhashcode;
            subhashcode = 47;
            if (PolyBars != null) for (int i = 0; i < PolyBars.Count; ++i) subhashcode = 66359 * subhashcode + (uint)ExternalTools.GetStaticHashCode(PolyBars[i], Hashfunction.CRC32);
            hashcode = 65929 * hashcode + subhashcode;
            subhashcode = 47;
            if (Plates != null) for (int i = 0; i < Plates.Count; ++i) subhashcode = 66359 * subhashcode + (uint)ExternalTools.GetStaticHashCode(Plates[i], Hashfunction.CRC32);
            hashcode = 65929 * hashcode + subhashcode;
            subhashcode = 47;
            if (Footings != null) for (int i = 0; i < Footings.Count; ++i) subhashcode = 66359 * subhashcode + (uint)ExternalTools.GetStaticHashCode(Footings[i], Hashfunction.CRC32);
            hashcode = 65929 * hashcode + subhashcode;

            return (int)hashcode;
        }
        
        public int GetCriticalContentHashCode()
        {
            // This is the same algorithm again, so the critical-content hash equals both the
            // content hash and GetHashCode for any instance.
            uint hashcode = 163;
            uint subhashcode;
            
            subhashcode = 47;
            if (Bars != null) for (int i = 0; i < Bars.Count; ++i) subhashcode = 66359 * subhashcode + (uint)ExternalTools.GetStaticHashCode(Bars[i], Hashfunction.CRC32);
            hashcode = 65929 * hashcode + subhashcode;
            subhashcode = 47;
            if (PolyBars != null) for (int i = 0; i < PolyBars.Count; ++i) subhashcode = 66359 * subhashcode + (uint)ExternalTools.GetStaticHashCode(PolyBars[i], Hashfunction.CRC32);
            hashcode = 65929 * hashcode + subhashcode;
            subhashcode = 47;
            if (Plates != null) for (int i = 0; i < Plates.Count; ++i) subhashcode = 66359 * subhashcode + (uint)ExternalTools.GetStaticHashCode(Plates[i], Hashfunction.CRC32);
            hashcode = 65929 * hashcode + subhashcode;
            subhashcode = 47;
            if (Footings != null) for (int i = 0; i < Footings.Count; ++i) subhashcode = 66359 * subhashcode + (uint)ExternalTools.GetStaticHashCode(Footings[i], Hashfunction.CRC32);
            hashcode = 65929 * hashcode + subhashcode;

            return (int)hashcode;
        }
        
        public bool HasEqualContent(object other)
        {
            if (other == null) return false;
            // GetType() == typeof matches only the exact class. An instance of a derived class
            // skips this branch and goes to Equals(object), which accepts it through the is test
            // and runs the strict AreEqual comparison instead.
            if (other.GetType() == typeof(PhysicalVisualisation)) return this.HasEqualContent((PhysicalVisualisation)other);
            
            // Any argument that is not a PhysicalVisualisation reaches Equals(object), which
            // returns false for it.
            return this.Equals(other);
        }
        
        public bool HasEqualCriticalContent(object other)
        {
            if (other == null) return false;
            // The dispatch is the same as in HasEqualContent(object), but it routes to the
            // critical overload.
            if (other.GetType() == typeof(PhysicalVisualisation)) return this.HasEqualCriticalContent((PhysicalVisualisation)other);
            
            return this.Equals(other);
        }
        
        public bool HasEqualContent(PhysicalVisualisation other)
        {
            if (other == null) return false;
            // Content equality checks each list with AreEqualContent(…, false) in field order and
            // stops at the first list that differs.
            if (!InternalTools.AreEqualContent(Bars, other.Bars, false)) return false;
            if (!InternalTools.AreEqualContent(PolyBars, other.PolyBars, false)) return false;
            if (!InternalTools.AreEqualContent(Plates, other.Plates, false)) return false;
            if (!InternalTools.AreEqualContent(Footings, other.Footings, false)) return false;
            
            return true;
        }
        
        public bool HasEqualCriticalContent(PhysicalVisualisation other)
        {
            if (other == null) return false;
            // The critical check makes the same four calls with the same arguments as
            // HasEqualContent, so both return the same result for the same pair.
            if (!InternalTools.AreEqualContent(Bars, other.Bars, false)) return false;
            if (!InternalTools.AreEqualContent(PolyBars, other.PolyBars, false)) return false;
            if (!InternalTools.AreEqualContent(Plates, other.Plates, false)) return false;
            if (!InternalTools.AreEqualContent(Footings, other.Footings, false)) return false;
            
            return true;
        }
    }
}
