using System;
using System.Collections.Generic;
using GalreTia.UBSM.General;

namespace GalreTia.UBSM.Analysis.Geometry
{
	/// <summary>
	/// Represents a soil layer.
	/// </summary>
	[Serializable]
	public class SoilLayer
		: ICloneable, IEquatable<SoilLayer>, IHasheable
	{
		#region Variables
		/// <summary>
		/// Gets or sets the unique identifier.
		/// </summary>
		[IsForDatabase]
		[IsNotContent]
		public int ID;

		/// <summary>
		/// Gets or sets the thickness of the layer in m.
		/// </summary>
		public double Thickness;

		/// <summary>
		/// Gets a list of properties.
		/// </summary>
		public List<PropertyValue> Properties;
		#endregion


		#region Constructors
		private void Initialize()
		{
			this.Thickness = 0;
		}

		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		public SoilLayer()
		{
			this.Properties = new List<PropertyValue>();
			this.Initialize();
		}

		/// <summary>
		/// Creates a copy of this instance.
		/// </summary>
		public object Clone()
		{
			SoilLayer copy = new SoilLayer();

			// ID is copied, but it carries IsNotContent and takes part in neither Equals nor the
			// hash.
			copy.ID = this.ID;
			copy.Thickness = this.Thickness;
			copy.Properties = InternalTools.CloneList(this.Properties);
			return copy;
		}
		#endregion

		#region IEquatable<SoilLayer> Members
		/// <summary>
		/// Determines whether the specified instance has equal content.
		/// </summary>
		public bool Equals(SoilLayer other)
		{
			if (other == null)
			{
				return false;
			}

			// ID is not compared, so layers that differ only in ID are equal. Thickness is compared
			// through the same invariant-culture "G" text that the hash uses.
			if (this.Thickness.ToString("G", System.Globalization.CultureInfo.InvariantCulture) != other.Thickness.ToString("G", System.Globalization.CultureInfo.InvariantCulture))
			{
				return false;
			}

			if (!InternalTools.AreEqual(this.Properties, other.Properties, true))
			{
				return false;
			}

			return true;
		}
		#endregion

		/// <summary>
		/// Determines whether the specified instance has equal content.
		/// </summary>
		public override bool Equals(object other)
		{
			return (other is SoilLayer) ? this.Equals((SoilLayer)other) : false;
		}

		#region IHasheable Members
		/// <summary>
		/// Gets the hash code for this instance using a predefined seed.
		/// </summary>
		/// <returns>The hash code for this instance.</returns>
		public int GetStaticHashCode()
		{
			unchecked
			{
				uint hash = 131;
				// Thickness is hashed through its invariant-culture "G" text, so the result does
				// not depend on the current culture. For example, 2.5 always yields "2.5", never
				// "2,5".
				hash = 65609 * hash + (uint)ExternalTools.GetStaticHashCode(this.Thickness.ToString("G", System.Globalization.CultureInfo.InvariantCulture), Hashfunction.CRC32);

				uint localHash = 47;
				// Null and empty Properties both hash as 47, and property order changes the
				// result.
				if (this.Properties != null)
					for (int i = 0; i < this.Properties.Count; i++)
						localHash = 66359 * localHash + (uint)ExternalTools.GetStaticHashCode(this.Properties[i], Hashfunction.CRC32);
				hash = 65609 * hash + localHash;

				return (int)hash;
			}
		}
		#endregion

		#region GetHashCode
		/// <summary>
		/// Gets the hash code for this instance.
		/// </summary>
		/// <returns>The hash code for this instance.</returns>
		public override int GetHashCode()
		{
			return this.GetStaticHashCode();
		}
		#endregion

		public static class KeyVal
		{
			public const string GammaDry = "gamma_dry";

			public const string GammaHumid = "gamma_humid";

			public const string CompressibilityConstant = "C";

			public const string RecompressibilityConstant = "A";

			public const string OCR = "OCR";

			public const string DrainageRatio = "C_c";

			public const string ModulusOfElasticity = "E";

			public const string Alpha = "alpha";
		}
	}
}
