using System;
using System.Collections.Generic;
using GalreTia.UBSM;
using GalreTia.UBSM.Analysis;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Physical;
using GalreTia.UBSM.Visualisation;

namespace GalreTia.UBSM {
/// <summary>
/// Represents a structure. This is recommended to be all the information that is needed to get a check or calculation done on an structure.
/// </summary>
[Serializable]
[CheckEqualContent()]
public class Structure : ICloneable, IEquatable<Structure>, IHasheable, IEquatableContent<Structure>, IEquatableContent {
	
	/// <summary>
	/// Gets or sets a name for the structure.
	/// </summary>
	/// <value>The name.</value>
	public AliasedString Name;

	/// <summary>
	/// Gets or sets a unique ID for this structure.
	/// </summary>
	/// <value>The ID.</value>
  [IsNotContent()]
	public Guid ID;

	/// <summary>
	/// Gets or sets the physical model.
	/// </summary>
	/// <value>The physical model.</value>
	public Physical.Model PhysicalModel;

	/// <summary>
	/// Gets or sets the analysis models.
	/// </summary>
	/// <value>The analysis models.</value>
	public List<Analysis.Model> AnalysisModels;

	/// <summary>
	/// Gets or sets the display options to display the structure.
	/// </summary>
	/// <value>The display options.</value>
	public DisplayOptions Visualisation;
	
	/// <summary>
	/// Initializes this instance.
	/// </summary>
	private void Initialize() {
		// Every new structure gets a fresh Guid; Clone overwrites it so a copy keeps the source's
		// ID.
		ID = Guid.NewGuid();
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="Structure" /> class.
	/// </summary>
	public Structure() {
		Name = new AliasedString();
		PhysicalModel = new Physical.Model();
		AnalysisModels = new List<Analysis.Model>();
		Visualisation = new DisplayOptions();
		
		Initialize();
	}

	#region ICloneable members

	/// <summary>
	/// Returns a deep copy of this instance.
	/// </summary>
	public object Clone() {
		// The default models and new ID built here are all replaced by the assignments below.
		Structure clone = new Structure();

		clone.Name = (AliasedString)this.Name.Clone();
		clone.ID = this.ID;
		clone.PhysicalModel = (Physical.Model)this.PhysicalModel.Clone();
		clone.AnalysisModels = InternalTools.CloneList<Analysis.Model>(this.AnalysisModels);
		clone.Visualisation = (DisplayOptions)this.Visualisation.Clone();

		return clone;
	}
	#endregion

	#region IEquatable<Structure> members

	/// <summary>
	/// Determines whether the specified object is equal to the current instance.
	/// </summary>
	public bool Equals(Structure other) {
		// Only other is null-checked; this instance's Name, PhysicalModel and Visualisation must
		// be non-null or the calls below throw.
		if ( other == null ) return false;

	  if ( !(Name.Equals(other.Name)) ) return false;
	  // ID is part of Equals, so two structures with identical models but different IDs are not
	  // equal; HasEqualContent ignores ID.
	  if ( ID != other.ID ) return false;
	  if ( !(PhysicalModel.Equals(other.PhysicalModel)) ) return false;

	  if ( !(InternalTools.AreEqual(AnalysisModels, other.AnalysisModels, true)) ) return false;

	  if ( !(Visualisation.Equals(other.Visualisation)) ) return false;

		return true;
	}

	/// <summary>
	/// Determines whether the specified object is equal to the current instance.
	/// </summary>
	public override bool Equals(object other) {
		if ( !(other is Structure) ) return false;
	
		return Equals((Structure)other);
	}

	#endregion

	#region IHasheable members

	/// <summary>
	/// Returns a Hashfunction that is not instance-dependant (static function)
	/// </summary>
	public int GetStaticHashCode() {
		// Hashcode V2
		// Initialise variables:
		const uint HashInit = 47;
		const uint HashPrime = 65111;

		uint hash = HashInit;

		// Calculate hash:
		hash = HashPrime * hash + (uint)ExternalTools.GetStaticHashCode(Name, Hashfunction.CRC32);
		hash = HashPrime * hash + (uint)ExternalTools.GetStaticHashCode(ID, Hashfunction.CRC32);
		hash = HashPrime * hash + (uint)ExternalTools.GetStaticHashCode(PhysicalModel, Hashfunction.CRC32);
		{
			// Analysis models fold in list order, so reordering them changes the hash; a null or
			// empty list contributes 47.
			const uint SubHashInit = 47;
			const uint SubHashPrime = 66359;
			uint subHash = SubHashInit;
			if (AnalysisModels != null) {
				for (int i = 0; i < AnalysisModels.Count; i++) {
					subHash = SubHashPrime * subHash + (uint)ExternalTools.GetStaticHashCode(AnalysisModels[i], Hashfunction.CRC32);
				}
			}
			hash = HashPrime * hash + subHash;
		}
		hash = HashPrime * hash + (uint)ExternalTools.GetStaticHashCode(Visualisation, Hashfunction.CRC32);

		return (int)hash;
	}

	/// <summary>
	/// Returns a Hashfunction that is not instance-dependant (static function)
	/// </summary>
	public override int GetHashCode() {
		// Same value as GetStaticHashCode, built from mutable fields, so do not change a structure
		// while it is a hash key.
		return GetStaticHashCode();
	}
	#endregion

	#region IEquatableContent<Structure> members

	/// <summary>
	/// Returns a HashCode based on wether the content of this is equal to others
	/// </summary>
	public int GetContentHashCode() {
		// Hashcode V2
		// Initialise variables:
		const uint HashInit = 47;
		const uint HashPrime = 65111;

		uint hash = HashInit;

		// Calculate hash:
		hash = HashPrime * hash + (uint)Name.GetContentHashCode();
		// Members are called directly, so a null PhysicalModel, Name or Visualisation throws here.
		hash = HashPrime * hash + (uint)PhysicalModel.GetContentHashCode();
		{
			const uint SubHashInit = 47;
			const uint SubHashPrime = 66359;
			uint subHash = SubHashInit;
			if (AnalysisModels != null) {
				for (int i = 0; i < AnalysisModels.Count; i++) {
					subHash = SubHashPrime * subHash + (uint)AnalysisModels[i].GetContentHashCode();
				}
			}
			hash = HashPrime * hash + subHash;
		}
		hash = HashPrime * hash + (uint)Visualisation.GetContentHashCode();

		return (int)hash;
	}
	
	/// <summary>
	/// Returns a HashCode based on if the content of this is critically equal to others
	/// </summary>
	public int GetCriticalContentHashCode() {
		// Hashcode V2
		// Initialise variables:
		const uint HashInit = 47;
		const uint HashPrime = 65111;

		uint hash = HashInit;

		// Calculate hash:
		hash = HashPrime * hash + (uint)Name.GetCriticalContentHashCode();
		// Same layout as GetContentHashCode, with each member's critical content hash in place of
		// its content hash.
		hash = HashPrime * hash + (uint)PhysicalModel.GetCriticalContentHashCode();
		{
			const uint SubHashInit = 47;
			const uint SubHashPrime = 66359;
			uint subHash = SubHashInit;
			if (AnalysisModels != null) {
				for (int i = 0; i < AnalysisModels.Count; i++) {
					subHash = SubHashPrime * subHash + (uint)AnalysisModels[i].GetCriticalContentHashCode();
				}
			}
			hash = HashPrime * hash + subHash;
		}
		hash = HashPrime * hash + (uint)Visualisation.GetCriticalContentHashCode();

		return (int)hash;
	}

	/// <summary>
	/// Determines whether the content of this instance is equal to the other one or not.
	/// </summary>
	public bool HasEqualContent (object other) {
		if ( other == null ) return false;
		// Only an exact Structure type takes the content path; a subclass falls back to Equals,
		// which compares ID too.
		if ( other.GetType() == typeof(Structure) ) return HasEqualContent((Structure)other);

		return Equals(other);
	}

	/// <summary>
	/// Determines whether the critical content of this instance is equal to the other one or not.
	/// </summary>
	public bool HasEqualCriticalContent (object other) {
		if ( other == null ) return false;
		if ( other.GetType() == typeof(Structure) ) return HasEqualCriticalContent((Structure)other);

		return Equals(other);
	}

	/// <summary>
	/// Determines whether the content of this instance is equal to the other one or not.
	/// </summary>
	public bool HasEqualContent (Structure other) {
		if ( other == null ) return false;

	  // ID is not compared, so a clone and a freshly built structure with the same models count as
	  // equal content.
	  if ( !(Name.HasEqualContent(other.Name)) ) return false;
	  if ( !(PhysicalModel.HasEqualContent(other.PhysicalModel)) ) return false;

	  if ( !(InternalTools.AreEqualContent(AnalysisModels, other.AnalysisModels, false)) ) return false;

	  if ( !(Visualisation.HasEqualContent(other.Visualisation)) ) return false;

		return true;
	}

	/// <summary>
	/// Determines whether the critical content of this instance is equal to the other one or not.
	/// </summary>
	public bool HasEqualCriticalContent (Structure other) {
		if ( other == null ) return false;

	  if ( !(Name.HasEqualCriticalContent(other.Name)) ) return false;
	  if ( !(PhysicalModel.HasEqualCriticalContent(other.PhysicalModel)) ) return false;

	  if ( !(InternalTools.AreEqualCriticalContent(AnalysisModels, other.AnalysisModels)) ) return false;

	  if ( !(Visualisation.HasEqualCriticalContent(other.Visualisation)) ) return false;

		return true;
	}

	#endregion

}
}
