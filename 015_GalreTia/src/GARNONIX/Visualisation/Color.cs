using System;

namespace GalreTia.UBSM.Visualisation
{
    [Serializable]
    public class Color : ICloneable, IEquatable<Color>, IHasheable
    {
        #region Members

        public int R;
        public int G;
        public int B;
        public int Alpha;

        #endregion

        #region Constructors

        public Color()
        {
            Initialize();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Clones all the properties of this object to another one and returns that one.
        /// </summary>
        /// <returns>Clone of this object</returns>
        public object Clone()
        {
            Color clone = new Color();
            clone.R = this.R;
            clone.G = this.G;
            clone.B = this.B;
            clone.Alpha = this.Alpha;
            return clone;
        }

        /// <summary>
        /// Check if 2 Color objects have the same properties.
        /// </summary>
        /// <param name="other">The other Color object.</param>
        /// <returns>Returns whether both objetcs are the same (or have the same property values).</returns>
        public bool Equals(Color other)
        {
            if (other == null)
            {
                return false;
            }
            if (this.R != other.R)
            {
                return false;
            }
            if (this.G != other.G)
            {
                return false;
            }
            if (this.B != other.B)
            {
                return false;
            }
            if (this.Alpha != other.Alpha)
            {
                return false;
            }
            return true;
        }

        public override bool Equals(object other)
        {
            // This also returns false for null.
            if (other is Color == false)
            {
                return false;
            }
            return this.Equals((Color)other);
        }

        /// <summary>
        /// Generates a static hash code, which stays the same throughout different implementations and every time the program is ran.
        /// </summary>
        /// <returns>An int value which uniquely simbolises this object.</returns>
        public int GetStaticHashCode()
        {
            uint hashCode = 149;
            // Channels are folded in the fixed order R, G, B, Alpha, so swapping two channel
            // values changes the hash. Changing this order or either constant changes every stored
            // hash.
            hashCode = 65447 * hashCode + (uint)ExternalTools.GetStaticHashCode((object)this.R, Hashfunction.CRC32);
            hashCode = 65447 * hashCode + (uint)ExternalTools.GetStaticHashCode((object)this.G, Hashfunction.CRC32);
            hashCode = 65447 * hashCode + (uint)ExternalTools.GetStaticHashCode((object)this.B, Hashfunction.CRC32);
            hashCode = 65447 * hashCode + (uint)ExternalTools.GetStaticHashCode((object)this.Alpha, Hashfunction.CRC32);
            // The uint arithmetic lets large sums wrap instead of going negative, and the cast
            // back to int keeps all 32 bits.
            return (int)hashCode;
        }

        /// <summary>
        /// Returns GetStaticHashCode().
        /// </summary>
        /// <returns>Result of GetStaticHashCode()</returns>
        public override int GetHashCode()
        {
            // Uses the same four fields as Equals, so equal colors hash alike. The fields are
            // public and mutable, so changing one while the color is a dictionary key makes that
            // entry unfindable.
            return this.GetStaticHashCode();
        }

        #endregion

        #region Calculation Methods

        private void Initialize()
        {
            // R, G and B keep their default of 0, so a new Color is opaque black.
            Alpha = 255;
        }

        #endregion
    }
}
