using System;
using System.Collections.Generic;

using GalreTia.UBSM.General;

namespace GalreTia.UBSM.Analysis
{
	/// <summary>
	/// A class that contains standard checks.
	/// </summary>
	[Serializable]
	public class StandardCheck
		: ICloneable, IEquatable<StandardCheck>, IHasheable
	{
		/// <summary>
		/// The standard that is checked.
		/// </summary>
		public Standards Standard;

		/// <summary>
		/// The general settings of the check.
		/// </summary>
		public KeyValues General;

		/// <summary>
		/// The settings of the bars.
		/// </summary>
		public List<ElementSettings> Bars;

		/// <summary>
		/// The settings of the plates.
		/// </summary>
		public List<ElementSettings> Plates;

		/// <summary>
		/// Initializes a new instance of the StandardCheck class.
		/// </summary>
		public StandardCheck()
		{
			// Clone and Equals call General's members directly, so General must stay non-null
			// after construction.
			General = new KeyValues();
			Bars = new List<ElementSettings>();
			Plates = new List<ElementSettings>();
		}

		/// <summary>
		/// Creates a copy of this instance.
		/// </summary>
		/// <returns>The copy that was created.</returns>
		public object Clone()
		{
			StandardCheck copy = new StandardCheck();
			copy.Standard = this.Standard;
			copy.General = (KeyValues)this.General.Clone();
			copy.Bars = InternalTools.CloneList(Bars);
			copy.Plates = InternalTools.CloneList(Plates);
			return copy;
		}

		#region IEquatable<StandardCheck> Members
		/// <summary>
		/// Determines whether the specified instance is equal to the current instance.
		/// </summary>
		/// <param name="other">The instance to test against the current instance.</param>
		/// <returns>True if the instance is considered to be equal, otherwise false.</returns>
		public bool Equals(StandardCheck other)
		{
			if (other == null)
			{
				return false;
			}

			if (this.Standard != other.Standard)
			{
				return false;
			}

			if (!this.General.Equals(other.General))
			{
				return false;
			}

			if (!InternalTools.AreEqual(Bars, other.Bars, true))
			{
				return false;
			}

			if (!InternalTools.AreEqual(Plates, other.Plates, true))
			{
				return false;
			}

			return true;
		}
		#endregion

		/// <summary>
		/// Determines whether the specified instance is equal to the current instance.
		/// </summary>
		/// <param name="other">The instance to test against the current instance.</param>
		/// <returns>True if the instance is considered to be equal, otherwise false.</returns>
		public override bool Equals(object other)
		{
			// Objects of any other type, and null, compare unequal.
			return (other is StandardCheck) ? this.Equals((StandardCheck)other) : false;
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
				// Seed 79 and multiplier 65269 differ from those of Settings. Bars and Plates are
				// each folded into their own localHash starting at 47 and then added as one term
				// each, so moving an element from Bars to Plates changes the result.
				uint hash = 79;
				hash = 65269 * hash + (uint)ExternalTools.GetStaticHashCode(this.Standard, Hashfunction.CRC32);
				hash = 65269 * hash + (uint)ExternalTools.GetStaticHashCode(this.General, Hashfunction.CRC32);

				uint localHash = 47;
				if (this.Bars != null)
					for (int i = 0; i < this.Bars.Count; i++)
						localHash = 66359 * localHash + (uint)ExternalTools.GetStaticHashCode(this.Bars[i], Hashfunction.CRC32);
				hash = 65269 * hash + localHash;

				// The reset keeps the plate fold from continuing from the bar value. With both
				// lists empty or null, the two list terms are 47 each.
				localHash = 47;
				if (this.Plates != null)
					for (int i = 0; i < this.Plates.Count; i++)
						localHash = 66359 * localHash + (uint)ExternalTools.GetStaticHashCode(this.Plates[i], Hashfunction.CRC32);
				hash = 65269 * hash + localHash;

				return (int)hash;
			}
		}
		#endregion

		/// <summary>
		/// Gets the hash code for this instance.
		/// </summary>
		/// <returns>The hash code for this instance.</returns>
		public override int GetHashCode()
		{
			return this.GetStaticHashCode();
		}

		/// <summary>
		/// These are key texts for the General entries of a check. Changing a text such as "k_z"
		/// leaves entries stored under the old text unreachable through the constant.
		/// </summary>
		public static class KeyVal
		{
			public const string BucklingLengthStrongAxis = "BucklingLengthStrongAxis";

			public const string BucklingLengthWeakAxis = "BucklingLengthWeakAxis";

			public const string Kz = "k_z";

			public const string Kw = "k_w";

			public const string Lambda_lt0 = "lambda_lt0";

			public const string Beta_lt = "beta_lt";

			public const string C1 = "c_1";

			public const string Mcr = "m_cr";

			public const string Use6_3_2_2 = "Use_6_3_2_2";

			public const string TopSupport = "TopSupport";

			public const string BottomSupport = "BottomSupport";
		}
	}
}
