using System;
using System.Collections.Generic;
using GalreTia.UBSM;
using GalreTia.UBSM.Analysis;
using GalreTia.UBSM.General;

namespace GalreTia.UBSM.Analysis.Results
{
	/// <summary>
	/// Represents an verification (validation or check) to be done on or a verification of an element (structure, analysismodel, connection...).
	/// </summary>
	[Serializable]
	public class ItemVerification : ICloneable, IEquatable<ItemVerification>, IHasheable {
		/// <summary>
		/// Gets or sets the item ID.
		/// </summary>
		/// <value>The item ID.</value>
		public int ItemID;

		/// <summary>
		/// Gets or sets the name of the tool that did the verification.
		/// </summary>
		/// <value>The name of the tool.</value>
		[IsNotCriticalContent()]
		public string ToolName;

		/// <summary>
		/// Gets or sets the name of the engineer (or computer) that did the check.
		/// </summary>
		/// <value>The name of the engineer.</value>
		[IsNotCriticalContent()]
		public string EngineerName;

		/// <summary>
		/// Gets or sets the date of the checking.
		/// </summary>
		/// <value>The date.</value>
		[IsNotCriticalContent()]
		public DateTime Date;

		/// <summary>
		/// Gets or sets a list of checks that were done.
		/// </summary>
		/// <value>The checks.</value>
		public List<Check> Checks;

		/// <summary>
		/// Initializes this instance.
		/// </summary>
		private void Initialize() {
			ItemID = Int32.MinValue;
			EngineerName = string.Empty;
			Date = DateTime.MinValue;
			ToolName = string.Empty;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ItemVerification" /> class.
		/// </summary>
		public ItemVerification() {
			// The list exists from construction; Initialize only sets the scalar fields.
			Checks = new List<Check>();

			Initialize();
		}

		#region ICloneable members

		/// <summary>
		/// Returns a deep copy of this instance.
		/// </summary>
		public object Clone() {
			ItemVerification clone = new ItemVerification();

			clone.ItemID = this.ItemID;
			clone.ToolName = this.ToolName;
			clone.EngineerName = this.EngineerName;
			clone.Date = this.Date;

			// Each check in the list is cloned through InternalTools.CloneList rather than shared
			// with the copy.
			clone.Checks = InternalTools.CloneList<Check>(this.Checks);

			return clone;
		}
		#endregion

		#region IEquatable<ItemVerification> members

		/// <summary>
		/// Determines whether the specified object is equal to the current instance.
		/// </summary>
		public bool Equals(ItemVerification other) {
			if ( other == null ) return false;

		  if ( ItemID != other.ItemID ) return false;
		  // These fields are marked not critical content but still take part in Equals and in the
		  // hash.
		  if ( ToolName != other.ToolName ) return false;
		  if ( EngineerName != other.EngineerName ) return false;
		  if ( Date != other.Date ) return false;

		  if ( !(InternalTools.AreEqual(Checks, other.Checks, true)) ) return false;

			return true;
		}

		/// <summary>
		/// Determines whether the specified object is equal to the current instance.
		/// </summary>
		public override bool Equals(object other) {
			if ( !(other is ItemVerification) ) return false;
		
			return Equals((ItemVerification)other);
		}
		#endregion

		#region IHasheable members

		/// <summary>
		/// Returns a Hashfunction that is not instance-dependant (static function)
		/// </summary>
		public int GetStaticHashCode() {
			// Hashcode V2
			// Initialise variables:
			const uint HashInit = 139;
			const uint HashPrime = 65269;

			uint hash = HashInit;

			// Calculate hash:
			hash = HashPrime * hash + (uint)ExternalTools.GetStaticHashCode(ItemID, Hashfunction.CRC32);
			// A null name is left out of the hash rather than hashed; Equals also tells null apart
			// from an empty string.
			if ( ToolName != null ) hash = HashPrime * hash + (uint)ExternalTools.GetStaticHashCode(ToolName, Hashfunction.CRC32);
			if ( EngineerName != null ) hash = HashPrime * hash + (uint)ExternalTools.GetStaticHashCode(EngineerName, Hashfunction.CRC32);
			hash = HashPrime * hash + (uint)ExternalTools.GetStaticHashCode(Date, Hashfunction.CRC32);
			{
				// Checks fold into their own sub-hash in list order before joining the main hash;
				// a null or empty list both contribute 47.
				const uint SubHashInit = 47;
				const uint SubHashPrime = 66359;
				uint subHash = SubHashInit;
				if (Checks != null) {
					for (int i = 0; i < Checks.Count; i++) {
						subHash = SubHashPrime * subHash + (uint)ExternalTools.GetStaticHashCode(Checks[i], Hashfunction.CRC32);
					}
				}
				hash = HashPrime * hash + subHash;
			}

			return (int)hash;
		}

		/// <summary>
		/// Returns a Hashfunction that is not instance-dependant (static function)
		/// </summary>
		public override int GetHashCode() {
			// Depends on mutable fields, so do not change an instance while it is used as a hash
			// key.
			return GetStaticHashCode();
		}
		#endregion
	}
}
