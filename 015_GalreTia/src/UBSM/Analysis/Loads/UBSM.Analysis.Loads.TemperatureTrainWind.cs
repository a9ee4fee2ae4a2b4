/*
 * Holds serializable data classes for analysis loads: temperature load cases with sub load cases,
 * train tracks, train loads made of axles, and wind load settings stored as a standard plus a
 * key-value store whose key texts are gathered in WindLoadSettings.KeyVal. Every class follows the
 * same pattern. The constructor creates each list and nested object, then calls Initialize for the
 * scalar defaults. Clone builds a fresh instance and copies fields one by one, Equals compares
 * fields in a fixed order, and GetHashCode returns GetStaticHashCode, which folds the fields into
 * an unsigned multiply-add hash. Because the hash is built from public mutable fields, changing
 * any hashed field changes an instance's hash.
 */
using GalreTia.UBSM.General;
using System.IO;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
namespace GalreTia.UBSM.Analysis.Loads
{
	/// <summary>
	/// A temperature load case made of an identifier, a name, two flags and two lists; Clone,
	/// Equals and the hash all cover these six fields.
	/// </summary>
	[Serializable]
	public class TemperatureLoadCase : ICloneable, System.IEquatable<TemperatureLoadCase>, IHasheable
	{
		///<summary>The identifier of the load case.</summary>
		public int ID;

		///<summary>Indicates whether the load case is disabled.</summary>
		///<remarks>True means that the <see cref="TemperatureLoadCase"/> (and its <see cref="TemperatureSubLoadCase">sub load cases</see>) will not be considered in subsequent analysis.</remarks>
		public bool Disabled;

		///<summary>Indicates whether the sub load cases are combined.</summary>
		///<remarks>True means that all <see cref="TemperatureSubLoadCase">sub load cases</see> will be combined and considered to be a single load.</remarks>
		public bool AllSubLoadCasesTogether;

		///<summary>The name of the load case.</summary>
		public GalreTia.UBSM.General.AliasedString Name;

		///<summary>The sub load cases.</summary>
		public List<TemperatureSubLoadCase> SubLoadCases;

        /// <summary>
        /// Created empty by the constructor, copied with InternalTools.CloneList and included in
        /// Equals and the hash in the same way as SubLoadCases.
        /// </summary>
        public List<LoadCaseParameters> Parameters;

		///<summary>For internal use only</summary>
		private void Initialize()
		{
			// Only the two flags are reset here; ID keeps an int field's default of 0, and Name
			// and the lists are created by the constructor before this call.
			Disabled = false;
			AllSubLoadCasesTogether = false;
		}

		///<summary>Creates a new TemperatureLoadCase.</summary>
		public TemperatureLoadCase()
		{
			this.Name = new GalreTia.UBSM.General.AliasedString();
			this.SubLoadCases = new List<TemperatureSubLoadCase>();
            this.Parameters = new List<LoadCaseParameters>();
			// Initialize runs after the reference fields are created, so a freshly built instance
			// has no null Name, SubLoadCases or Parameters.
			Initialize();
		}

		/// <summary>
		/// The copy receives the results of Name.Clone and InternalTools.CloneList rather than this
		/// object's own Name and list references.
		/// </summary>
		public object Clone()
		{
			TemperatureLoadCase copy = new TemperatureLoadCase();
			copy.ID = ID;
			copy.Disabled = Disabled;
			copy.AllSubLoadCasesTogether = AllSubLoadCasesTogether;
			copy.Name = (GalreTia.UBSM.General.AliasedString)(this.Name.Clone());
			copy.SubLoadCases = InternalTools.CloneList(this.SubLoadCases);
			copy.Parameters = InternalTools.CloneList(this.Parameters);
			return copy;
		}

        /// <summary>
        /// Returns false at the first field that differs, checking the scalar fields before Name
        /// and the two lists. Name.Equals is called on this instance's Name, so that field must not
        /// be null.
        /// </summary>
        public bool Equals(TemperatureLoadCase? other)
        {
            if (other is null)
            {
                return false;
            }

			if (this.ID != other.ID)
			{
				return false;
			}

			if (this.Disabled != other.Disabled)
			{
				return false;
			}

			if (this.AllSubLoadCasesTogether != other.AllSubLoadCasesTogether)
			{
				return false;
			}

			if (this.Name.Equals(other.Name) == false)
			{
				return false;
			}

			if (InternalTools.AreEqual(this.SubLoadCases, other.SubLoadCases, true) == false)
			{
				return false;
			}

			if (InternalTools.AreEqual(this.Parameters, other.Parameters, true) == false)
			{
				return false;
			}

			return true;
        }

        /// <summary>
        /// The type pattern also rejects null, since null matches no type, so the typed overload
        /// always receives a non-null TemperatureLoadCase.
        /// </summary>
        public override bool Equals(object? other)
        {
			if (other is not TemperatureLoadCase)
			{
				return false;
			}

			return Equals((TemperatureLoadCase)other);
        }

		/// <summary>
		/// Starts at 173 and, for each scalar field, multiplies the running value by 66107 before
		/// adding that field's CRC32-based hash. In an unchecked context the uint arithmetic wraps
		/// modulo 2^32, and the final cast to int can give a negative number.
		/// </summary>
		public int GetStaticHashCode()
		{
			uint result = 173;
			uint prime = 66107;
			result = (uint)(prime * result + ExternalTools.GetStaticHashCode(this.ID, Hashfunction.CRC32));
			result = (uint)(prime * result + ExternalTools.GetStaticHashCode(this.Disabled, Hashfunction.CRC32));
			result = (uint)(prime * result + ExternalTools.GetStaticHashCode(this.AllSubLoadCasesTogether, Hashfunction.CRC32));
			result = (uint)(prime * result + ExternalTools.GetStaticHashCode(this.Name, Hashfunction.CRC32));
			// Each list is folded into its own accumulator, starting at 47 with multiplier 66359,
			// and then added as a single value. A null list and an empty list both contribute 47,
			// and the element order changes the result: one element with hash h gives 47*66359 + h
			// = 3118873 + h.
			uint tempVar = 47;
			if (this.SubLoadCases != null)
			{
				foreach (var t in this.SubLoadCases)
				{
					tempVar = (uint)(66359 * tempVar + ExternalTools.GetStaticHashCode(t, Hashfunction.CRC32));
				}
			}
			result = (uint)(prime * result + tempVar);
			// Parameters uses a separate accumulator, so its elements are folded apart from those
			// of SubLoadCases.
			uint tempVar2 = 47;
			if (this.Parameters != null)
			{
				foreach (var t in this.Parameters)
				{
					tempVar2 = (uint)(66359 * tempVar2 + ExternalTools.GetStaticHashCode(t, Hashfunction.CRC32));
				}
			}
			result = (uint)(prime * result + tempVar2);
			return (int)result;
		}

		/// <summary>
		/// Hash-based collections call this, so changing a hashed field of an instance already used
		/// as a dictionary key or stored in a HashSet leaves it filed under its old hash.
		/// </summary>
		public override int GetHashCode()	=> GetStaticHashCode();
	}//TemperatureLoadCase

	#region TrainLoads

	/// <summary>
	/// A track placed in a track area by start and end offsets in metres, with a bar group
	/// identifier and a list of synchronization point identifiers.
	/// </summary>
	[Serializable]
	public class Track : ICloneable, System.IEquatable<Track>, IHasheable
	{
		///<remarks>When a train has been generated from a mirrored model, then the train may be out of bounds, as it will look for axles that are not defined in the model. In such a case the train is capped at the start or end of the track, and the axles are evenly spread out across the model.</remarks>
		public bool MirroredTrain;

		///<summary>The offset of the track from the left side of the track area.</summary>
		///<remarks>Should always be positive, unit [m].</remarks>
		public double StartOffset;

		///<summary>The offset of the track from the right side of the track area.</summary>
		///<remarks>Should always be positive, unit [m].</remarks>
		public double EndOffset;

		/// <summary>
		/// A new Track holds int.MinValue here until a value is assigned; Equals and the hash
		/// compare it as a plain int.
		/// </summary>
		public int BarGroupID;

		/// <summary>
		/// Created empty by the constructor and copied with CloneList; its element order affects
		/// both Equals and the hash.
		/// </summary>
		public List<int> SynchronizationPointIDs;

		///<summary>For internal use only.</summary>
		private void Initialize()
		{
			MirroredTrain = false;
			StartOffset = 0;
			EndOffset = 0;
			BarGroupID = int.MinValue;
		}

		public Track()
		{
			this.SynchronizationPointIDs = new List<int>();
			Initialize();
		}

        public object Clone()
        {
			Track copy = new Track();
			copy.MirroredTrain = MirroredTrain;
			copy.StartOffset = StartOffset;
			copy.EndOffset = EndOffset;
			copy.BarGroupID = BarGroupID;
			copy.SynchronizationPointIDs = InternalTools.CloneList(this.SynchronizationPointIDs);
			return copy;
        }

        public bool Equals(Track? other)
        {

			// Returns false at the first differing field; the scalar fields are checked before the
			// list.
			if (other == null)
			{
				return false;
			}

			if (this.MirroredTrain != other.MirroredTrain)
			{
				return false;
			}

			// Offsets go through InternalTools.CompareDouble with 1e-09 as the third argument,
			// rather than through an exact != test as the int and bool fields do.
			if (InternalTools.CompareDouble(this.StartOffset, other.StartOffset, 1e-09) == false)
			{
				return false;
			}

			if (InternalTools.CompareDouble(this.EndOffset, other.EndOffset, 1e-09) == false)
			{
				return false;
			}

			if (this.BarGroupID != other.BarGroupID)
			{
				return false;
			}

			if (InternalTools.AreEqual(this.SynchronizationPointIDs, other.SynchronizationPointIDs, true) == false)
			{
				return false;
			}

			return true;
        }

        public override bool Equals(object? other)
        {
			if (other is not Track)
			{
				return false;
			}

			return Equals((Track)(other));
        }

		/// <summary>
		/// Starts at 83 with multiplier 65609. The offsets are hashed through their ToString("G")
		/// text under the invariant culture, so the result does not depend on the current locale's
		/// decimal separator.
		/// </summary>
		public int GetStaticHashCode()
		{
			uint result = 83;
			uint prime = 65609;
			result = (uint)(prime * result + ExternalTools.GetStaticHashCode(this.MirroredTrain, Hashfunction.CRC32));
			result = (uint)(prime * result + ExternalTools.GetStaticHashCode(this.StartOffset.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32));
			result = (uint)(prime * result + ExternalTools.GetStaticHashCode(this.EndOffset.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32));
			result = (uint)(prime * result + ExternalTools.GetStaticHashCode(this.BarGroupID, Hashfunction.CRC32));
			// Same list folding as in the other classes: a null or empty SynchronizationPointIDs
			// contributes 47, and reordering the identifiers changes the hash.
			uint tempVar = 47;
			if (this.SynchronizationPointIDs != null)
			{
				foreach (var t in this.SynchronizationPointIDs)
				{
					tempVar = (uint)(66359 * tempVar + ExternalTools.GetStaticHashCode(t, Hashfunction.CRC32));
				}
			}
			result = (uint)(prime * result + tempVar);
			return (int)result;
		}

		public override int GetHashCode()	=> GetStaticHashCode();

	}//Track

	/// <summary>
	/// A named train with an overall length and a list of axles, plus the database bookkeeping
	/// fields Version, LastChanged, Status and ReadOnly.
	/// </summary>
	[Serializable]
	public class TrainLoad : ICloneable, System.IEquatable<TrainLoad>, IHasheable
	{
		public Guid ID;

		public GalreTia.UBSM.General.AliasedString Name;

		public double Length;

		public bool IsAlignedWithLocalCS;

		public List<Axle> Axles;

		public int Version;

		/// <summary>
		/// Compared exactly in Equals and hashed through ExternalTools rather than through
		/// formatted text.
		/// </summary>
		public DateTime LastChanged;

		public DatabaseStatus Status;

		///<summary>True means that the database value may not be altered.</summary>
		[IsForDatabase()]
		public bool ReadOnly;

		///<summary>For internal use only.</summary>
		private void Initialize()
		{
			Length = 0;
			IsAlignedWithLocalCS = false;
			ReadOnly = false;
			Status = DatabaseStatus.Visible;
            // The default is SqlDateTime.MinValue rather than DateTime.MinValue, so it lies within
            // the range that SqlDateTime can represent; DateTime.MinValue falls outside that
            // range.
            LastChanged = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
            // A new TrainLoad starts at version 1, is Visible and is not ReadOnly.
            Version = 1;
		}

		///<summary>Creates a new TrainLoad.</summary>
		public TrainLoad()
		{
			this.Name = new GalreTia.UBSM.General.AliasedString();
			this.Axles = new List<Axle>();
			Initialize();
		}

		/// <summary>
		/// Copies all nine fields, including ReadOnly. Name and Axles receive cloned objects rather
		/// than this instance's references.
		/// </summary>
		public object Clone()
		{
			TrainLoad copy = new TrainLoad();
			copy.ID = ID;
			copy.Name = (GalreTia.UBSM.General.AliasedString)(this.Name.Clone());
			copy.Length = Length;
			copy.IsAlignedWithLocalCS = IsAlignedWithLocalCS;
			copy.Axles = InternalTools.CloneList(this.Axles);
			copy.Version = Version;
			copy.LastChanged = LastChanged;
			copy.Status = Status;
			copy.ReadOnly = ReadOnly;
			return copy;
		}

        /// <summary>
        /// Compares eight fields and stops at the first mismatch. ReadOnly is checked neither here
        /// nor in the hash, so two loads that differ only in ReadOnly are equal and hash alike.
        /// </summary>
        public bool Equals(TrainLoad? other)
        {
            if (other == null)
            {
				return false;
            }

			if (this.ID != other.ID)
			{
				return false;
			}

			if (this.Name.Equals(other.Name) == false)
			{
				return false;
			}

			// Length uses the same CompareDouble call and 1e-09 argument as Track's offsets.
			if (InternalTools.CompareDouble(this.Length, other.Length, 1e-09) == false)
			{
				return false;
			}

			if (this.IsAlignedWithLocalCS != other.IsAlignedWithLocalCS)
			{
				return false;
			}

			if (InternalTools.AreEqual(this.Axles, other.Axles, true) == false)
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
        }//Equals

        public override bool Equals(object? other)
        {
			if (other is not TrainLoad)
			{
				return false;
			}

			return Equals((TrainLoad)(other));
        }

		/// <summary>
		/// Starts at 59 with multiplier 65731. Length is hashed through its invariant "G" text and
		/// Axles through the usual separate accumulator starting at 47. The remaining fields follow
		/// in the same order as in Equals.
		/// </summary>
		public int GetStaticHashCode()
		{
			uint result = 59;
			uint prime = 65731;
			result = (uint)(prime * result + ExternalTools.GetStaticHashCode(this.ID, Hashfunction.CRC32));
			result = (uint)(prime * result + ExternalTools.GetStaticHashCode(this.Name, Hashfunction.CRC32));
			result = (uint)(prime * result + ExternalTools.GetStaticHashCode(this.Length.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32));
			result = (uint)(prime * result + ExternalTools.GetStaticHashCode(this.IsAlignedWithLocalCS, Hashfunction.CRC32));
			uint tempVar = 47;
			if (this.Axles != null)
			{
				foreach (var t in this.Axles)
				{
					tempVar = (uint)(66359 * tempVar + ExternalTools.GetStaticHashCode(t, Hashfunction.CRC32));
				}
			}
			result = (uint)(prime * result + tempVar);
			result = (uint)(prime * result + ExternalTools.GetStaticHashCode(this.Version, Hashfunction.CRC32));
			result = (uint)(prime * result + ExternalTools.GetStaticHashCode(this.LastChanged, Hashfunction.CRC32));
			result = (uint)(prime * result + ExternalTools.GetStaticHashCode(this.Status, Hashfunction.CRC32));
			return (int)result;
		}

		public override int GetHashCode()	=> GetStaticHashCode();
    }//TrainLoad
	#endregion TrainLoads

	#region WindLoads

	/// <summary>
	/// Wind load settings given as a chosen standard plus a KeyValues store. Standard starts as
	/// NotSpecified, and Values is a new KeyValues created by the constructor.
	/// </summary>
	[Serializable]
	public class WindLoadSettings : ICloneable, System.IEquatable<WindLoadSettings>, IHasheable
	{
		///<summary>The standard to use.</summary>
		public GalreTia.UBSM.General.Standards Standard;

		///<summary>The settings for the standard.</summary>
		public KeyValues Values;

		///<summary>Internal use only.</summary>
		private void Initialize()
		{
			Standard = Standards.NotSpecified;
		}

		///<summary>Creates a new WindLoadSettings.</summary>
		public WindLoadSettings()
		{
			this.Values = new KeyValues();
			Initialize();
		}

		public object Clone()
		{
			WindLoadSettings copy = new WindLoadSettings();
			copy.Standard = this.Standard;
			// The copy gets the result of Values.Clone, not this instance's KeyValues reference.
			copy.Values = (KeyValues)(this.Values.Clone());
			return copy;
		}

        public bool Equals(WindLoadSettings? other)
        {
			if (other is null)
			{
				return false;
			}

			if (this.Standard != other.Standard)
			{
				return false;
			}

			// Values.Equals is called on this instance's store, so Values must not be null.
			if (this.Values.Equals(other.Values) == false)
			{
				return false;
			}

			return true;
        }

        public override bool Equals(object? other)
        {
			if (other is not WindLoadSettings)
			{
				return false;
			}

			return Equals((WindLoadSettings)(other));
        }

		public int GetStaticHashCode()
		{
			// Only two fields are folded here: with hashes s and v the result is (101*66107 +
			// s)*66107 + v = (6676807 + s)*66107 + v, reduced modulo 2^32 and then cast to int.
			uint result = 101;
			uint prime = 66107;
			result = (uint)(prime * result + ExternalTools.GetStaticHashCode(this.Standard, Hashfunction.CRC32));
			result = (uint)(prime * result + ExternalTools.GetStaticHashCode(this.Values, Hashfunction.CRC32));
			return (int)result;
		}

		public override int GetHashCode() => GetStaticHashCode();

		#region Key-Values

		/// <summary>
		/// Key texts for Values, grouped by standard in regions. Many constants in different groups
		/// hold the same text; for example, the ENV1991, EN1991, SE_AE and SI_414 ReferenceVelocity
		/// constants are all "ReferenceVelocity". The text alone therefore does not show which
		/// group's constant was used.
		/// </summary>
		public static class KeyVal
		{
			#region ENV 1991

			/// <summary>
			/// Same text as EN1991_LightColumnStandard further down.
			/// </summary>
			public const string ENV1991_LightColumnStandard = "LightColumnStandard";

			#endregion ENV 1991

			#region ENV 1991

			public const string ENV1991_ReferenceVelocity = "ReferenceVelocity";
			public const string ENV1991_ReferencePressure = "ReferencePressure";
			public const string ENV1991_DirectionFactor = "DirectionFactor";
			public const string ENV1991_AirDensity = "AirDensity";
			public const string ENV1991_DynamicCoefficient = "DynamicCoefficient";
			public const string ENV1991_AltitudeFactor = "AltitudeFactor";
			public const string ENV1991_TemporaryFactor = "TemporaryFactor";
			public const string ENV1991_ProbabilityFactor = "ProbabilityFactor";
			public const string ENV1991_TerrainType = "TerrainType";
			/// <summary>
			/// These constants hold short texts, "I" to "IV", placed next to the TerrainType key
			/// constant. The same texts reappear in several other groups.
			/// </summary>
			public const string ENV1991_TerrainTypeI = "I";
			public const string ENV1991_TerrainTypeII = "II";
			public const string ENV1991_TerrainTypeIII = "III";
			public const string ENV1991_TerrainTypeIV = "IV";
			public const string ENV1991_OrographyType = "OrographyType";
			public const string ENV1991_OrographyTypeEscarpment = "Escarpment";
			public const string ENV1991_OrographyTypeRidge = "Ridge";
			public const string ENV1991_OrographySlopeHeight = "OrographySlopeHeight";
			public const string ENV1991_OrographySlopeLength = "OrographySlopeLength";
			public const string ENV1991_OrographyX = "OrographyX";
			public const string ENV1991_Country = "Country";

			#endregion ENV 1991

			#region EN 1991

			public const string EN1991_LightColumnStandard = "LightColumnStandard";
			public const string EN1991_UseReduction = "UseReduction";
			public const string EN1991_ReferenceVelocity = "ReferenceVelocity";
			public const string EN1991_ReferencePressure = "ReferencePressure";
			public const string EN1991_DirectionFactor = "DirectionFactor";
			public const string EN1991_AirDensity = "AirDensity";
			public const string EN1991_StructuralFactor = "StructuralFactor";
			public const string EN1991_SeasonFactor = "SeasonFactor";
			public const string EN1991_ProbabilityFactor = "ProbabilityFactor";
			public const string EN1991_TerrainType = "TerrainType";
			/// <summary>
			/// The EN 1991 group adds "0" before the "I" to "IV" texts that ENV 1991 has.
			/// </summary>
			public const string EN1991_TerrainType0 = "0";
			public const string EN1991_TerrainTypeI = "I";
			public const string EN1991_TerrainTypeII = "II";
			public const string EN1991_TerrainTypeIII = "III";
			public const string EN1991_TerrainTypeIV = "IV";
			public const string EN1991_OrographyType = "OrographyType";
			public const string EN1991_OrographyTypeEscarpment = "Escarpment";
			public const string EN1991_OrographyTypeRidge = "Ridge";
			public const string EN1991_OrographySlopeHeight = "OrographySlopeHeight";
			public const string EN1991_OrographySlopeLength = "OrographySlopeLength";
			public const string EN1991_OrographyX = "OrographyX";
			public const string EN1991_Country = "Country";
			public const string EN1991_VrefFromMap = "VrefFromMap";
			public const string EN1991_Altitude = "Altitude";
			/// <summary>
			/// The constant's name and its text differ: it holds "AreaGuid". Only the text reaches
			/// Values.
			/// </summary>
			public const string EN1991_AreadGuid = "AreaGuid";
			#endregion EN 1991

			#region SE AE - 1995

			public const string SE_AE_ReferenceVelocity = "ReferenceVelocity";
			public const string SE_AE_ReferencePressure = "ReferencePressure";
			public const string SE_AE_AirDensity = "AirDensity";
			public const string SE_AE_StructuralFactor = "StructuralFactor";
			public const string SE_AE_DirectionFactor = "DirectionFactor";
			public const string SE_AE_SeasonFactor = "SeasonFactor";
			public const string SE_AE_ProbabilityFactor = "ProbabilityFactor";
			public const string SE_AE_TerrainType = "TerrainType";
			public const string SE_AE_TerrainTypeI = "I";
			public const string SE_AE_TerrainTypeII = "II";
			public const string SE_AE_TerrainTypeIII = "III";
			public const string SE_AE_TerrainTypeIV = "IV";
			/// <summary>
			/// The SE AE group goes up to "V", one step beyond the ENV 1991 and EN 1991 terrain
			/// texts.
			/// </summary>
			public const string SE_AE_TerrainTypeV = "V";
			public const string SE_AE_OrographyType = "OrographyType";
			public const string SE_AE_OrographyTypeEscarpment = "Escarpment";
			public const string SE_AE_OrographyTypeRidge = "Ridge";
			public const string SE_AE_OrographySlopeHeight = "OrographySlopeHeight";
			public const string SE_AE_OrographySlopeLength = "OrographySlopeLength";
			public const string SE_AE_OrographyX = "OrographyX";

			#endregion SE AE - 1995

			#region NEN 6702

			/// <summary>
			/// The NEN 6702 group has only three terrain texts, plus its own keys for reduction,
			/// friction and open area.
			/// </summary>
			public const string NEN_6702_ReductionCoefficient = "ReductionCoefficient";
			public const string NEN_6702_Friction = "Friction";
			public const string NEN_6702_TerrainType = "TerrainType";
			public const string NEN_6702_TerrainTypeI = "I";
			public const string NEN_6702_TerrainTypeII = "II";
			public const string NEN_6702_TerrainTypeIII = "III";
			public const string NEN_6702_InOpenArea = "InOpenArea";

			#endregion NEN 6702
			#region ASCE 7 10 NTC-2008

			public const string ASCE_7_10_HillShape = "HillShape";
			public const string ASCE_7_10_HillShapeEscarpment = "Escarpment";
			public const string ASCE_7_10_HillShapeRidge = "Ridge";
			public const string ASCE_7_10_HillShapeAxisymmetrical = "Axisymmetrical";
			public const string ASCE_7_10_ExposureCategory = "ExposureCategory";
			public const string ASCE_7_10_ExposureCategoryB = "B";
			public const string ASCE_7_10_ExposureCategoryC = "C";
			public const string ASCE_7_10_ExposureCategoryD = "D";
			public const string ASCE_7_10_X = "X";
			public const string ASCE_7_10_Height = "Height";
			public const string ASCE_7_10_HalfLength = "HalfLength";
			public const string ASCE_7_10_G = "G";
			public const string ASCE_7_10_Kd = "Kd";
			public const string ASCE_7_10_Velocity = "Velocity";
			/// <summary>
			/// The text is "IsUpwind" with a lower-case w, while the constant name has IsUpWind;
			/// refer to the key through the constant rather than retyping it.
			/// </summary>
			public const string ASCE_7_10_IsUpWind = "IsUpwind";
			/// <summary>
			/// The NSR10 constants repeat the ASCE_7_10 texts one for one and add a Combinations
			/// key with the texts "B.2.3" and "B.2.4".
			/// </summary>
			public const string NSR10_HillShape = "HillShape";
			public const string NSR10_HillShapeEscarpment = "Escarpment";
			public const string NSR10_HillShapeRidge = "Ridge";
			public const string NSR10_HillShapeAxisymmetrical = "Axisymmetrical";
			public const string NSR10_ExposureCategory = "ExposureCategory";
			public const string NSR10_ExposureCategoryB = "B";
			public const string NSR10_ExposureCategoryC = "C";
			public const string NSR10_ExposureCategoryD = "D";
			public const string NSR10_Combinations = "Combinations";
			public const string NSR10_CombinationsB_2_3 = "B.2.3";
			public const string NSR10_CombinationsB_2_4 = "B.2.4";
			public const string NSR10_X = "X";
			public const string NSR10_Height = "Height";
			public const string NSR10_HalfLength = "HalfLength";
			public const string NSR10_G = "G";
			public const string NSR10_Kd = "Kd";
			public const string NSR10_Velocity = "Velocity";
			public const string NSR10_IsUpWind = "IsUpwind";

			#endregion ASCE 7 10 NTC-2008
			#region SI 414

			public const string SI_414_ReferenceVelocity = "ReferenceVelocity";
			public const string SI_414_ReferencePressure = "ReferencePressure";
			public const string SI_414_DirectionFactor = "DirectionFactor";
			public const string SI_414_AirDensity = "AirDensity";
			public const string SI_414_StructuralFactor = "StructuralFactor";
			public const string SI_414_SeasonFactor = "SeasonFactor";
			public const string SI_414_AltitudeFactor = "AltitudeFactor";
			/// <summary>
			/// The SI_414 Mode key is grouped with three texts: AdjustReturnPeriod, PeakGust and
			/// AverageHourlySpeed.
			/// </summary>
			public const string SI_414_Mode = "Mode";
			public const string SI_414_ModeAdjustReturnPeriod = "AdjustReturnPeriod";
			public const string SI_414_ModePeakGust = "PeakGust";
			public const string SI_414_ModeAverageHourlySpeed = "AverageHourlySpeed";
			public const string SI_414_TerrainType = "TerrainType";
			public const string SI_414_TerrainType0 = "0";
			public const string SI_414_TerrainTypeI = "I";
			public const string SI_414_TerrainTypeII = "II";
			public const string SI_414_TerrainTypeIII = "III";
			public const string SI_414_TerrainTypeIV = "IV";
			public const string SI_414_OrographyType = "OrographyType";
			public const string SI_414_OrographyTypeEscarpment = "Escarpment";
			public const string SI_414_OrographyTypeRidge = "Ridge";
			public const string SI_414_OrographySlopeHeight = "OrographySlopeHeight";
			public const string SI_414_OrographySlopeLength = "OrographySlopeLength";
			public const string SI_414_OrographyX = "OrographyX";
			/// <summary>
			/// Changing any text in KeyVal changes which entry of Values is read or written, and
			/// entries stored under the old text no longer match.
			/// </summary>
			public const string SI_414_Country = "Country";

			#endregion SI 414
		}//KeyVal
		#endregion Key-Values
	}//WindLoadSettings
	#endregion WindLoads
}//namespace
