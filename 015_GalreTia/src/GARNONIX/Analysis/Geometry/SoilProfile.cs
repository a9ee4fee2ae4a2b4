using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using GalreTia.UBSM.General;

namespace GalreTia.UBSM.Analysis.Geometry
{
	/// <summary>
	/// Represents a profile of soil layers.
	/// </summary>
	[Serializable]
	[CheckEqualContent]
	public class SoilProfile
		: ICloneable, IEquatable<SoilProfile>, IEquatableContent<SoilProfile>, IEquatableContent, IHasheable
	{
		#region Variables
		/// <summary>
		/// Unlike SoilLayer.ID, this ID is part of Equals and of all three hashes. Profiles with
		/// the same layers but different Guids are therefore unequal.
		/// </summary>
		public Guid ID;

		public ProfileType ProfileType;

		public AliasedString Name;

		public bool BottomLayerFixed;

		public List<SoilLayer> Layers;

		public int Version;

		public DateTime LastChanged;

		public DatabaseStatus Status;

		/// <summary>
		/// ReadOnly is copied by Clone but takes part in no comparison or hash, so profiles that
		/// differ only in ReadOnly are equal.
		/// </summary>
		[IsForDatabase]
		public bool ReadOnly;
		#endregion Variables

		#region Constructors and Initialize
		private void Initialize()
		{
			this.ProfileType = ProfileType.Terzaghi;
			this.BottomLayerFixed = false;
			this.ReadOnly = false;

			this.Status = DatabaseStatus.Visible;
			// SqlDateTime.MinValue is the smallest value a SQL Server datetime column accepts.
			// DateTime.MinValue lies below that range and could not be stored there.
			this.LastChanged = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
			// Version and LastChanged are compared and hashed like content. The same layers with a
			// higher Version, or a different LastChanged, therefore count as a different profile.
			this.Version = 1;
		}

		#region Database hash codes
		#region GetHashCode
		/// <summary>
		/// Gets the hash code for this instance.
		/// </summary>
		/// <returns>The hash code for this instance.</returns>
		public int DatabaseHashCode()
		{
			// The three database hashes return the general, content and critical hashes unchanged.
			return this.GetStaticHashCode();
		}
		#endregion
		#region GetDatabaseContentHashCode
		/// <summary>
		/// Gets the content hash code for this instance.
		/// </summary>
		/// <returns>The content hash code for this instance.</returns>
		public int DatabaseContentHashCode()
		{
			return this.GetContentHashCode();
		}
		#endregion
		#region GetDatabaseCriticalContentHashCode
		/// <summary>
		/// Gets the critical content hash code for this instance.
		/// </summary>
		/// <returns>The content hash code for this instance.</returns>
		public int DatabaseCriticalContentHashCode()
		{
			return this.GetCriticalContentHashCode();
		}
		#endregion
		#endregion Database hash codes


		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		public SoilProfile()
		{
			// Equals, Clone and the content hashes call Name's members directly, so Name must stay
			// non-null after construction.
			this.Name = new AliasedString();
			this.Layers = new List<SoilLayer>();
			this.Initialize();
		}

		/// <summary>
		/// Creates a copy of this instance.
		/// </summary>
		public object Clone()
		{
			SoilProfile copy = new SoilProfile();

			copy.ID = this.ID;
			copy.ProfileType = this.ProfileType;
			copy.Name = (AliasedString)this.Name.Clone();
			copy.BottomLayerFixed = this.BottomLayerFixed;
			copy.Layers = InternalTools.CloneList(this.Layers);
			copy.Version = this.Version;
			copy.LastChanged = this.LastChanged;
			copy.Status = this.Status;
			copy.ReadOnly = this.ReadOnly;
			return copy;
		}
		#endregion Constructors and Initialize

		#region IEquatable<SoilProfile> Members
		/// <summary>
		/// Determines whether the specified instance has equal content.
		/// </summary>
		public bool Equals(SoilProfile other)
		{
			if (other == null)
			{
				return false;
			}

			if (this.ID != other.ID)
			{
				return false;
			}

			if (this.ProfileType != other.ProfileType)
			{
				return false;
			}

			if (!this.Name.Equals(other.Name))
			{
				return false;
			}

			if (this.BottomLayerFixed != other.BottomLayerFixed)
			{
				return false;
			}

			if (!InternalTools.AreEqual(this.Layers, other.Layers, true))
			{
				return false;
			}

			if (this.Version != other.Version)
			{
				return false;
			}

			// DateTime equality compares Ticks only and ignores Kind, so values with equal ticks
			// but different Kind compare equal.
			if (this.LastChanged != other.LastChanged)
			{
				return false;
			}

			if (this.Status != other.Status)
			{
				return false;
			}

			return true;
		}
		#endregion IEquatable<SoilProfile> Members

		/// <summary>
		/// Determines whether the specified instance has equal content.
		/// </summary>
		public override bool Equals(object other)
		{
			return (other is SoilProfile) ? this.Equals((SoilProfile)other) : false;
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
				uint hash = 139;
				hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(this.ID, Hashfunction.CRC32);
				hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(this.ProfileType, Hashfunction.CRC32);
				hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(this.Name, Hashfunction.CRC32);
				hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(this.BottomLayerFixed, Hashfunction.CRC32);

				uint localHash = 47;
				if (this.Layers != null)
					for (int i = 0; i < this.Layers.Count; i++)
						localHash = 66359 * localHash + (uint)ExternalTools.GetStaticHashCode(this.Layers[i], Hashfunction.CRC32);
				// Layers are hashed in list order, so reordering layers changes the result. Null
				// and empty lists both contribute 47.
				hash = 65731 * hash + localHash;

				hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(this.Version, Hashfunction.CRC32);
				hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(this.LastChanged, Hashfunction.CRC32);
				hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(this.Status, Hashfunction.CRC32);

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

		#region IEquatableContent Members
		#region GetContentHashCode
		/// <summary>
		/// Gets the content hash code for this instance.
		/// </summary>
		/// <returns>The content hash code for this instance.</returns>
		public int GetContentHashCode()
		{
			unchecked
			{
				uint hash = 139;
				hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(this.ID, Hashfunction.CRC32);
				hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(this.ProfileType, Hashfunction.CRC32);
				// This term is the only difference from GetStaticHashCode: Name contributes its
				// content hash. Layers still use their static hash.
				hash = 65731 * hash + (uint)this.Name.GetContentHashCode();
				hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(this.BottomLayerFixed, Hashfunction.CRC32);

				uint localHash = 47;
				if (this.Layers != null)
					for (int i = 0; i < this.Layers.Count; i++)
						localHash = 66359 * localHash + (uint)ExternalTools.GetStaticHashCode(this.Layers[i], Hashfunction.CRC32);
				hash = 65731 * hash + localHash;

				hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(this.Version, Hashfunction.CRC32);
				hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(this.LastChanged, Hashfunction.CRC32);
				hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(this.Status, Hashfunction.CRC32);

				return (int)hash;
			}
		}
		#endregion
		#region GetCriticalContentHashCode
		/// <summary>
		/// Gets the critical content hash code for this instance.
		/// </summary>
		/// <returns>The content hash code for this instance.</returns>
		public int GetCriticalContentHashCode()
		{
			unchecked
			{
				uint hash = 139;
				hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(this.ID, Hashfunction.CRC32);
				hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(this.ProfileType, Hashfunction.CRC32);
				// This term is the only difference from GetContentHashCode: Name contributes its
				// critical content hash.
				hash = 65731 * hash + (uint)this.Name.GetCriticalContentHashCode();
				hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(this.BottomLayerFixed, Hashfunction.CRC32);

				uint localHash = 47;
				if (this.Layers != null)
					for (int i = 0; i < this.Layers.Count; i++)
						localHash = 66359 * localHash + (uint)ExternalTools.GetStaticHashCode(this.Layers[i], Hashfunction.CRC32);
				hash = 65731 * hash + localHash;

				hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(this.Version, Hashfunction.CRC32);
				hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(this.LastChanged, Hashfunction.CRC32);
				hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(this.Status, Hashfunction.CRC32);

				return (int)hash;
			}
		}
		#endregion

		#region HasEqualContent
		/// <summary>
		/// Determines whether the specified object has equal content.
		/// </summary>
		public bool HasEqualContent(object other)
		{
			if (other == null) { return false; }
			// The exact-type test sends subclass instances and other types to Equals. Equals
			// accepts subclasses through `is` and compares them in full.
			return (other.GetType() == typeof(SoilProfile)) ? this.HasEqualContent((SoilProfile)other) : this.Equals(other);
		}
		#endregion
		#region HasEqualCriticalContent
		/// <summary>
		/// Determines whether the specified object has equal critical content.
		/// </summary>
		public bool HasEqualCriticalContent(object other)
		{
			if (other == null) { return false; }
			return (other.GetType() == typeof(SoilProfile)) ? this.HasEqualCriticalContent((SoilProfile)other) : this.Equals(other);
		}
		#endregion
		#region HasEqualContent
		/// <summary>
		/// Determines whether the specified instance has equal content.
		/// </summary>
		public bool HasEqualContent(SoilProfile other)
		{
			if (other == null)
			{
				return false;
			}

			if (this.ID != other.ID)
			{
				return false;
			}

			if (this.ProfileType != other.ProfileType)
			{
				return false;
			}

			if (!this.Name.HasEqualContent(other.Name))
			{
				return false;
			}

			if (this.BottomLayerFixed != other.BottomLayerFixed)
			{
				return false;
			}

			// Layers are compared with AreEqualContent, where Equals uses AreEqual. This test can
			// therefore differ from Equals on layers as well as on Name.
			if (!InternalTools.AreEqualContent(this.Layers, other.Layers, false))
			{
				return false;
			}

			if (this.Version != other.Version)
			{
				return false;
			}

			if (this.LastChanged != other.LastChanged)
			{
				return false;
			}

			if (this.Status != other.Status)
			{
				return false;
			}

			return true;
		}
		#endregion
		#region HasEqualCriticalContent
		/// <summary>
		/// Determines whether the specified instance has equal critical content.
		/// </summary>
		public bool HasEqualCriticalContent(SoilProfile other)
		{
			if (other == null)
			{
				return false;
			}

			if (this.ID != other.ID)
			{
				return false;
			}

			if (this.ProfileType != other.ProfileType)
			{
				return false;
			}

			// Only the Name test differs from HasEqualContent; the layer test is the same.
			if (!this.Name.HasEqualCriticalContent(other.Name))
			{
				return false;
			}

			if (this.BottomLayerFixed != other.BottomLayerFixed)
			{
				return false;
			}

			if (!InternalTools.AreEqualContent(this.Layers, other.Layers, false))
			{
				return false;
			}

			if (this.Version != other.Version)
			{
				return false;
			}

			if (this.LastChanged != other.LastChanged)
			{
				return false;
			}

			if (this.Status != other.Status)
			{
				return false;
			}

			return true;
		}
		#endregion
		#endregion IEquatableContent Members
	}
}
