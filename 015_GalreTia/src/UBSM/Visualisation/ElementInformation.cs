/*
 * Stores per-element display settings: a ReferenceID, selected and normal colours, a visibility, a
 * LayerID and key-value extension data. It provides cloning, equality and a hash over all six. The
 * constructor allocates the colour and extension members and then calls Initialize, so a fresh
 * instance starts with Visibility.Solid. Clone, Equals and GetStaticHashCode all call into the
 * three reference members without null checks.
 */
using System;
using GalreTia.UBSM.General;

namespace GalreTia.UBSM.Visualisation
{
    [Serializable]
    public class ElementInformation : ICloneable, IEquatable<ElementInformation>, IHasheable
    {
        public int ReferenceID;
        public Color SelectedColor;
        public Color Color;
        public Visibility Visibility;
        public int LayerID;
        public KeyValues ExtensionData;
        
        //-- constructor(s)
        //--------------------------------------------------------------------------------
        public ElementInformation()
        {
            // The two colours and ExtensionData are created here so that a new instance can be
            // compared, hashed and cloned without null checks.
            this.SelectedColor = new Color();
            this.Color = new Color();
            this.ExtensionData = new KeyValues();
            this.Initialize();
        }
        
        //-- object copying service(s)
        //--------------------------------------------------------------------------------
        public object Clone()
        {
            ElementInformation instance;
            
            // Clone starts from a constructed instance, so Initialize's Visibility default is
            // applied and then overwritten by the source's value a few lines below.
            instance = new ElementInformation();
            instance.ReferenceID = ReferenceID;
            // Both colours and ExtensionData are assigned the results of their own Clone methods,
            // not the source's references.
            instance.SelectedColor = (Color)SelectedColor.Clone();
            instance.Color = (Color)Color.Clone();
            instance.Visibility = Visibility;
            instance.LayerID = LayerID;
            instance.ExtensionData = (KeyValues)ExtensionData.Clone();
            
            return instance;
        }
        
        //-- object comparison service(s)
        //--------------------------------------------------------------------------------
        public bool Equals(ElementInformation other)
        {
            if (other == null) return false;
            if (ReferenceID != other.ReferenceID) return false;
            // SelectedColor, Color and ExtensionData are dereferenced without null checks, so
            // reassigning any of them to null makes Equals throw NullReferenceException.
            if (!SelectedColor.Equals(other.SelectedColor)) return false;
            if (!Color.Equals(other.Color)) return false;
            if (Visibility != other.Visibility) return false;
            if (LayerID != other.LayerID) return false;
            if (!ExtensionData.Equals(other.ExtensionData)) return false;
            
            return true;
        }
        
        public override bool Equals(object other)
        {
            if (!(other is ElementInformation)) return false;
            return Equals((ElementInformation)other);
        }
        
        //-- object hashing service(s)
        //--------------------------------------------------------------------------------
        public int GetStaticHashCode()
        {
            // The hash starts from 157 and multiplies by 65731 before each field hash. The first
            // step is 65731 × 157 = 10,319,767 plus the ReferenceID hash.
            uint hashcode = 157;
            hashcode = 65731 * hashcode + (uint)ExternalTools.GetStaticHashCode(ReferenceID, Hashfunction.CRC32);
            hashcode = 65731 * hashcode + (uint)ExternalTools.GetStaticHashCode(SelectedColor, Hashfunction.CRC32);
            hashcode = 65731 * hashcode + (uint)ExternalTools.GetStaticHashCode(Color, Hashfunction.CRC32);
            hashcode = 65731 * hashcode + (uint)ExternalTools.GetStaticHashCode(Visibility, Hashfunction.CRC32);
            hashcode = 65731 * hashcode + (uint)ExternalTools.GetStaticHashCode(LayerID, Hashfunction.CRC32);
            hashcode = 65731 * hashcode + (uint)ExternalTools.GetStaticHashCode(ExtensionData, Hashfunction.CRC32);

            return (int)hashcode;
        }
        
        public override int GetHashCode()
        {
            return this.GetStaticHashCode();
        }
        
        //-- internal method(s)
        //--------------------------------------------------------------------------------
        private void Initialize()
        {
            // This is the only starting value Initialize sets; ReferenceID and LayerID stay 0
            // until assigned.
            this.Visibility = Visibility.Solid;
        }
    }
}
