/*
 * Defines ResultSet, a serializable record of analysis results holding a mesh identifier, a mesh
 * map, a name, a result type and identifier, table groups and options. The constructor creates the
 * reference fields before Initialize sets the identifiers. Clone copies field by field, Equals
 * checks every field, and GetHashCode folds them all with an unsigned multiply-add.
 */
using GalreTia.UBSM.Analysis;
using System.IO;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using GalreTia.UBSM.General;
namespace GalreTia.UBSM.Analysis.Results
{
	[Serializable]
	public class ResultSet : ICloneable, IEquatable<ResultSet>, IHasheable
	{
		///<summary>The identifier of the mesh corresponding to the results.</summary>
		public int MeshID;

		public MeshMap RecordMap;

		///<summary>The name of the result set.</summary>
		public GalreTia.UBSM.General.AliasedString Name;

		public ResultType ResultType;

		///<summary>The identifier of the result within its result type.</summary>
		public int ResultID;

		///<summary>All table groups contained in the result set.</summary>
		public List<TableGroup> Tables;

		///<summary>The options of the result set.</summary>
		public GalreTia.UBSM.General.KeyValues Options;

		private void Initialize()
		{
			// The enum is set to the cast of int.MinValue, matching ResultID and MeshID below, so
			// a fresh ResultSet holds int.MinValue in all three until they are assigned.
			this.ResultType = (ResultType)int.MinValue;
			ResultID = int.MinValue;
			MeshID = int.MinValue;
		}

		public ResultSet()
		{
			this.RecordMap = new MeshMap();
			this.Name = new GalreTia.UBSM.General.AliasedString();
			this.Tables = new List<TableGroup>();
			this.Options = new GalreTia.UBSM.General.KeyValues();
			Initialize();
		}

		/// <summary>
		/// RecordMap, Name and Options receive their own Clone results and Tables a CloneList
		/// result, rather than this instance's references.
		/// </summary>
		public object Clone()
		{
			ResultSet copy = new ResultSet();
			copy.MeshID = MeshID;
			copy.RecordMap = (MeshMap)(this.RecordMap.Clone());
			copy.Name = (GalreTia.UBSM.General.AliasedString)(this.Name.Clone());
			copy.ResultType = this.ResultType;
			copy.ResultID = ResultID;
			copy.Tables = InternalTools.CloneList(this.Tables);
			copy.Options = (GalreTia.UBSM.General.KeyValues)(this.Options.Clone());
			return copy;
		}

        /// <summary>
        /// Checks seven fields in order and stops at the first mismatch. RecordMap, Name and
        /// Options have Equals called on them directly, so none of them may be null.
        /// </summary>
        public bool Equals(ResultSet? other)
        {
			if (other == null)
			{
				return false;
            }

			if (this.MeshID != other.MeshID)
			{
				return false;
			}

			if (this.RecordMap.Equals(other.RecordMap) == false)
			{
				return false;
            }

			if (this.Name.Equals(other.Name) == false)
			{
				return false;
			}

			if (this.ResultType != other.ResultType)
			{
				return false;
			}

			if (this.ResultID != other.ResultID)
			{
				return false;
			}

			if (InternalTools.AreEqual(this.Tables, other.Tables, true) == false)
			{
				return false;
			}

			if (this.Options.Equals(other.Options) == false)
			{
				return false;
			}

			return true;
        }

        public override bool Equals(object? other)
        {
			if (other is not ResultSet)
			{
				return false;
			}

			return Equals((ResultSet)other);
        }

		/// <summary>
		/// Starts at 131 with multiplier 66107. Tables is folded separately from 47 with multiplier
		/// 66359, so null and empty lists hash alike and reordering the tables changes the hash.
		/// </summary>
		public int GetStaticHashCode()
		{
			uint result = 131;
			uint prime = 66107;
			result = (uint)(prime * result + ExternalTools.GetStaticHashCode(this.MeshID, Hashfunction.CRC32));
			result = (uint)(prime * result + ExternalTools.GetStaticHashCode(this.RecordMap, Hashfunction.CRC32));
			result = (uint)(prime * result + ExternalTools.GetStaticHashCode(this.Name, Hashfunction.CRC32));
			result = (uint)(prime * result + ExternalTools.GetStaticHashCode(this.ResultType, Hashfunction.CRC32));
			result = (uint)(prime * result + ExternalTools.GetStaticHashCode(this.ResultID, Hashfunction.CRC32));
			uint tempVar = 47;
			if (this.Tables != null)
			{
				foreach (var t in this.Tables)
				{
					tempVar = (uint)(66359 * tempVar + ExternalTools.GetStaticHashCode(t, Hashfunction.CRC32));
				}
			}
			result = (uint)(prime * result + tempVar);
			result = (uint)(prime * result + ExternalTools.GetStaticHashCode(this.Options, Hashfunction.CRC32));
			return (int)result;
		}

		public override int GetHashCode()	=> GetStaticHashCode();

	}//ResultSet
}//namespace
