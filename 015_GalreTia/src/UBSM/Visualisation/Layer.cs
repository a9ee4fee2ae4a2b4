/*
 * Describes a display layer with an ID, Locked and Hidden flags, default selected and normal
 * colours and an AliasedString name. It provides cloning, equality and a hash over all six fields.
 * The constructor allocates the colours and name first, then calls Initialize to fill in starting
 * values. A new Layer is therefore visible, locked, named "new layer" and given fixed default
 * colours.
 */
using System;
using GalreTia.UBSM.General;

namespace GalreTia.UBSM.Visualisation
{
    [Serializable]
    public class Layer : ICloneable, IEquatable<Layer>, IHasheable
    {
        public int ID;
        public bool Locked;
        public bool Hidden;
        public Color DefaultSelectedColor;
        public Color DefaultColor;
        public AliasedString Name;
        
        //-- constructor(s)
        //--------------------------------------------------------------------------------
        public Layer()
        {
            DefaultSelectedColor = new Color();
            DefaultColor = new Color();
            Name = new AliasedString();

            // Initialize must run after the three allocations above, because it writes into
            // DefaultSelectedColor, DefaultColor and Name and would throw NullReferenceException
            // on them otherwise.
            this.Initialize();
        }
        
        //-- object copying service(s)
        //--------------------------------------------------------------------------------
        public object Clone()
        {
            Layer instance;
            
            // The fresh instance already has Initialize's defaults; every field below then
            // overwrites them with the source's values.
            instance = new Layer();
            instance.ID = ID;
            instance.Locked = Locked;
            instance.Hidden = Hidden;
            // The colours and Name are assigned their own Clone results, not the source's
            // references.
            instance.DefaultSelectedColor = (Color)DefaultSelectedColor.Clone();
            instance.DefaultColor = (Color)DefaultColor.Clone();
            instance.Name = (AliasedString)Name.Clone();
            
            return instance;
        }
        
        //-- object comparison service(s)
        //--------------------------------------------------------------------------------
        public bool Equals(Layer other)
        {
            // The two colours and Name are dereferenced without null checks, so they must stay
            // non-null for Equals to work.
            if (other == null) return false;
            if (ID != other.ID) return false;
            if (Locked != other.Locked) return false;
            if (Hidden != other.Hidden) return false;
            if (!DefaultSelectedColor.Equals(other.DefaultSelectedColor)) return false;
            if (!DefaultColor.Equals(other.DefaultColor)) return false;
            if (!Name.Equals(other.Name)) return false;
            
            return true;
        }
        
        public override bool Equals(object other)
        {
            if (!(other is Layer)) return false;
            return Equals((Layer)other);
        }
        
        //-- object hashing service(s)
        //--------------------------------------------------------------------------------
        public int GetStaticHashCode()
        {
            // The hash starts from 151 and multiplies by 65609 before each field hash. The first
            // step is 65609 × 151 = 9,906,959 plus the ID hash.
            uint hashcode = 151;
            hashcode = 65609 * hashcode + (uint)ExternalTools.GetStaticHashCode(ID, Hashfunction.CRC32);
            hashcode = 65609 * hashcode + (uint)ExternalTools.GetStaticHashCode(Locked, Hashfunction.CRC32);
            hashcode = 65609 * hashcode + (uint)ExternalTools.GetStaticHashCode(Hidden, Hashfunction.CRC32);
            hashcode = 65609 * hashcode + (uint)ExternalTools.GetStaticHashCode(DefaultSelectedColor, Hashfunction.CRC32);
            hashcode = 65609 * hashcode + (uint)ExternalTools.GetStaticHashCode(DefaultColor, Hashfunction.CRC32);
            hashcode = 65609 * hashcode + (uint)ExternalTools.GetStaticHashCode(Name, Hashfunction.CRC32);

            return (int)hashcode;
        }
        
        public override int GetHashCode()
        {
            return this.GetStaticHashCode();
        }
        
        private void Initialize()
        {
            this.Hidden = false;
            // New layers start unhidden but locked.
            this.Locked = true;
            
            // Only the Default entry of the name is set; any other part of the AliasedString keeps
            // whatever its constructor gave it.
            this.Name.Default = "new layer";
            
            // The default selected colour is RGB (255, 153, 26) and the default colour below is
            // RGB (153, 153, 255). Only R, G and B are set, and any other Color member keeps its
            // constructed value.
            this.DefaultSelectedColor.R = 255;
            this.DefaultSelectedColor.G = 153;
            this.DefaultSelectedColor.B = 26;
            
            this.DefaultColor.R = 153;
            this.DefaultColor.G = 153;
            this.DefaultColor.B = 255;
            
        }
    }
}
