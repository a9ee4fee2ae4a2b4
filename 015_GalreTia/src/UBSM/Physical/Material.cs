/*
 * Holds one material record and compares it at three levels. Equals and the static hash cover ID,
 * Name, MaterialType, Version, LastChanged and Status. Content equality and hash cover only Name
 * and MaterialType, and critical content covers MaterialType alone. ReadOnly takes part in none of
 * them. The Database hash methods extend each level with an optional MaterialProperties.
 */
using System;
using System.Data.SqlTypes;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Analysis;

namespace GalreTia.UBSM.Physical {
	// ************************************************************* Material ************************************************************
	[Serializable]
	[CheckEqualContent]
	public class Material : ICloneable, IEquatable<Material>, IEquatableContent<Material>, IHasheable {
		/// <summary>
		/// Part of Equals and the static hash, but left out of both content levels.
		/// </summary>
		[IsNotContent]
		public Guid ID;
		[IsNotCriticalContent]
		public AliasedString Name;
		public MaterialType MaterialType;
		[IsNotContent]
		public int Version;
		[IsNotContent]
		public DateTime LastChanged;
		[IsNotContent]
		public DatabaseStatus Status;
		[IsForDatabase]
		public bool ReadOnly;

		/// <summary>
		/// Name is created here, so it is non-null after construction. Equals, HasEqualContent and
		/// GetContentHashCode call into Name, so they throw if Name is later set to null.
		/// </summary>
		public Material() {
			Name = new AliasedString();
			Initialize();
		}

		/// <summary>
		/// Every compared field is copied over the constructor's defaults, so the clone is Equal to
		/// the original. Name is cloned rather than shared.
		/// </summary>
		public object Clone() {
			Material temp = new Material();
			temp.ID = this.ID;
			temp.Name = (AliasedString)this.Name.Clone();
			temp.MaterialType = this.MaterialType;
			temp.Version = this.Version;
			temp.LastChanged = this.LastChanged;
			temp.Status = this.Status;
			temp.ReadOnly = this.ReadOnly;
			return temp;
		}

		public bool Equals(Material other) {
			if (other == null) return false;
			if (this.ID != other.ID) return false;
			if (!this.Name.Equals(other.Name)) return false;
			if (this.MaterialType != other.MaterialType) return false;
			if (this.Version != other.Version) return false;
			if (this.LastChanged != other.LastChanged) return false;
			if (this.Status != other.Status) return false;
			return true;
		}

		public override bool Equals(object other) {
			if (!(other is Material)) return false;
			return Equals((Material)other);
		}

		/// <summary>
		/// Each step multiplies by 65731 and adds a field hash, wrapping modulo 2^32 in uint, so
		/// the order of the fields matters. The fields hashed here are the ones Equals compares.
		/// </summary>
		public int GetStaticHashCode() {
			uint result = 71;
			result = 65731 * result + (uint)ExternalTools.GetStaticHashCode(this.ID, Hashfunction.CRC32);
			result = 65731 * result + (uint)ExternalTools.GetStaticHashCode(this.Name, Hashfunction.CRC32);
			result = 65731 * result + (uint)ExternalTools.GetStaticHashCode(this.MaterialType, Hashfunction.CRC32);
			result = 65731 * result + (uint)ExternalTools.GetStaticHashCode(this.Version, Hashfunction.CRC32);
			result = 65731 * result + (uint)ExternalTools.GetStaticHashCode(LastChanged, Hashfunction.CRC32);
			result = 65731 * result + (uint)ExternalTools.GetStaticHashCode(this.Status, Hashfunction.CRC32);
			return (int)result;
		}

		public override int GetHashCode() {
			return GetStaticHashCode();
		}

		public int GetContentHashCode() {
			uint result = 71;
			result = 65731 * result + (uint)Name.GetContentHashCode();
			result = 65731 * result + (uint)ExternalTools.GetStaticHashCode(this.MaterialType, Hashfunction.CRC32);
			return (int)result;
		}

		/// <summary>
		/// The result is 71 × 65731 = 4666901 plus the MaterialType hash, wrapped modulo 2^32.
		/// </summary>
		public int GetCriticalContentHashCode() {
			uint result = 71;
			result = 65731 * result + (uint)ExternalTools.GetStaticHashCode(this.MaterialType, Hashfunction.CRC32);
			return (int)result;
		}

		/// <summary>
		/// An object of exactly type Material goes to the typed overload. A subclass instance falls
		/// to Equals(object), which applies full equality. Anything else yields false.
		/// </summary>
		public bool HasEqualContent(object other) {
			if (other == null) return false;
			if (other.GetType() == typeof(Material)) return HasEqualContent((Material)other);
			return Equals(other);
		}

		public bool HasEqualCriticalContent(object other) {
			if (other == null) return false;
			if (other.GetType() == typeof(Material)) return HasEqualCriticalContent((Material)other);
			return Equals(other);
		}

		public bool HasEqualContent(Material other) {
			if (other == null) return false;
			if (!Name.HasEqualContent(other.Name)) return false;
			if (MaterialType != other.MaterialType) return false;
			return true;
		}

		public bool HasEqualCriticalContent(Material other) {
			if (other == null) return false;
			if (MaterialType != other.MaterialType) return false;
			return true;
		}

		/// <summary>
		/// LastChanged starts at SqlDateTime.MinValue rather than DateTime.MinValue, because
		/// DateTime.MinValue lies below the range SqlDateTime can hold.
		/// </summary>
		private void Initialize() {
			MaterialType = MaterialType.Custom;
			ReadOnly = false;
			Status = DatabaseStatus.Visible;
			LastChanged = SqlDateTime.MinValue.Value;
			Version = 1;
		}

		/// <summary>
		/// A null arg returns the material's own hash unchanged. Otherwise the properties' hash is
		/// mixed in with the multiplier 66107, and the two methods below follow the same pattern.
		/// </summary>
		public int DatabaseHashCode(MaterialProperties arg) {
			uint result = (uint)GetStaticHashCode();
			if (arg != null) result = 66107 * result + (uint)arg.GetStaticHashCode();
			return (int)result;
		}

		public int DatabaseContentHashCode(MaterialProperties arg) {
			uint result = (uint)GetContentHashCode();
			if (arg != null) result = 66107 * result + (uint)arg.GetContentHashCode();
			return (int)result;
		}

		public int DatabaseCriticalContentHashCode(MaterialProperties arg) {
			uint result = (uint)GetCriticalContentHashCode();
			if (arg != null) result = 66107 * result + (uint)arg.GetCriticalContentHashCode();
			return (int)result;
		}
	}
}
