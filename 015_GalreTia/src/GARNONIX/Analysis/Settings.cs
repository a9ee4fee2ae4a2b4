/*
 * Settings stores an analysis's settings as one general key/value set plus a list of standard
 * checks, and gives them value semantics. Clone builds a new instance and fills it with a cloned
 * General and a list produced by InternalTools.CloneList. Equals compares the same two fields by
 * content. GetHashCode returns a seeded CRC32-based hash over those two fields, so instances that
 * compare equal are hashed from the same data. The nested KeyVal class holds only string
 * constants, grouped into regions.
 */
using System;
using System.Collections.Generic;

using GalreTia.UBSM.General;

namespace GalreTia.UBSM.Analysis
{
	/// <summary>
	/// A class the contains the settings for an analysis.
	/// </summary>
	[Serializable]
	public class Settings
		: ICloneable, IEquatable<Settings>, IHasheable
	{
		/// <summary>
		/// The general settings.
		/// </summary>
		public KeyValues General;

		/// <summary>
		/// The standard checks.
		/// </summary>
		public List<StandardCheck> StandardChecks;

		/// <summary>
		/// Initializes a new instance of the Settings class.
		/// </summary>
		public Settings()
		{
			// General and StandardChecks start as empty, non-null objects because Clone, Equals
			// and the hash call General's members without a null check; code that assigns these
			// public fields must keep General non-null.
			General = new KeyValues();
			StandardChecks = new List<StandardCheck>();
		}

		/// <summary>
		/// Creates a copy of this instance.
		/// </summary>
		/// <returns>The copy that was created.</returns>
		public object Clone()
		{
			// The new instance's empty defaults are overwritten on the next two lines, so the copy
			// ends up holding no reference to this instance's General object.
			Settings copy = new Settings();
			copy.General = (KeyValues)this.General.Clone();
			// The copy receives whatever InternalTools.CloneList returns for the original list;
			// StandardCheck.Clone itself builds a new check with cloned General, Bars and Plates.
			copy.StandardChecks = InternalTools.CloneList(StandardChecks);
			return copy;
		}

		#region IEquatable<Settings> Members
		/// <summary>
		/// Determines whether the specified instance is equal to the current instance.
		/// </summary>
		/// <param name="other">The instance to test against the current instance.</param>
		/// <returns>True if the instance is considered to be equal, otherwise false.</returns>
		public bool Equals(Settings other)
		{
			// A null argument is unequal rather than an error.
			if (other == null)
			{
				return false;
			}

			// KeyValues.Equals decides equality of the general settings; a null General on this
			// instance would throw here.
			if (!this.General.Equals(other.General))
			{
				return false;
			}

			// The flag true matches the one StandardCheck.Equals passes for its Bars and Plates,
			// so list comparison behaves the same at both levels.
			if (!InternalTools.AreEqual(StandardChecks, other.StandardChecks, true))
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
			// The is test rejects null and unrelated types, so those return false; an instance of
			// a type derived from Settings goes on to the typed comparison.
			return (other is Settings) ? this.Equals((Settings)other) : false;
		}

		#region IHasheable Members
		/// <summary>
		/// Gets the hash code for this instance using a predefined seed.
		/// </summary>
		/// <returns>The hash code for this instance.</returns>
		public int GetStaticHashCode()
		{
			// unchecked lets the multiplications wrap modulo 2^32 instead of throwing when the
			// project builds in a checked context.
			unchecked
			{
				// The seed 73 and multiplier 65111 are specific to this class; StandardCheck uses
				// 79 and 65269.
				uint hash = 73;
				hash = 65111 * hash + (uint)ExternalTools.GetStaticHashCode(this.General, Hashfunction.CRC32);

				// The list is folded into its own value first: it starts at 47, and each element
				// multiplies it by 66359 before adding that element's hash, so element order
				// changes the result. An empty list leaves 47; one element with hash e gives 66359
				// * 47 + e = 3118873 + e.
				uint localHash = 47;
				// A null list skips the loop and yields 47, the same value as an empty list.
				if (StandardChecks != null)
					for (int i = 0; i < StandardChecks.Count; i++)
						localHash = 66359 * localHash + (uint)ExternalTools.GetStaticHashCode(StandardChecks[i], Hashfunction.CRC32);
				hash = 65111 * hash + localHash;

				// Casting the wrapped uint back to int keeps the bits, so the result can be
				// negative.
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
			// Equals and this hash both read only General and StandardChecks; a field added to one
			// must be added to the other to keep equal instances hashing alike.
			return this.GetStaticHashCode();
		}

		/// <summary>
		/// Constant names and their string values are not always the same text, for example
		/// ImperfectionDirectionFixedDirAngle is "ImperfectionDirectionAngle" and
		/// StainlessSteelSlsCombinationForEs is "StainlessSteelSLSCombinationForEs"; the string
		/// value, not the C# name, is the text that gets compared, so renaming a constant must
		/// leave its value unchanged.
		/// </summary>
		public static class KeyVal
		{
			#region General

			public const string ConcreteStandard = "ConcreteStandard";

			public const string StainlessSteelStandard = "StainlessSteelStandard";

			public const string SteelStandard = "SteelStandard";

			public const string TimberStandard = "TimberStandard";

			public const string AnalysisOrder = "AnalysisOrder";

			/// <summary>
			/// Option values such as "FirstOrder" are short unprefixed strings, unlike setting
			/// names such as "AnalysisOrder".
			/// </summary>
			public const string AnalysisOrderFirstOrder = "FirstOrder";

			public const string AnalysisOrderSecondOrder = "SecondOrder";

			public const string ImperfectionDirection = "ImperfectionDirection";

			public const string ImperfectionDirectionAutomatic = "Automatic";

			public const string ImperfectionDirectionFixed = "Fixed";

			public const string ImperfectionDirectionFixedDirAngle = "ImperfectionDirectionAngle";

			public const string ImperfectionDirectionLargestHorizontalDeflection = "LargestHorizontalDeflection";

			public const string ImperfectionDirectionGlobalXZ = "GlobalXZ";

			public const string ImperfectionDirectionGlobalX = "GlobalX";

			public const string ImperfectionDirectionGlobalZ = "GlobalZ";

			public const string JointBehaviour = "JointBehaviour";

			public const string JointBehaviourCompleteDiagram = "CompleteDiagram";

			public const string JointBehaviourAvoidPlasticity = "AvoidPlasticity";

			/// <summary>
			/// The value "PlasticityLimit" drops the "JointBehaviourAvoid" part that the constant's
			/// name carries.
			/// </summary>
			public const string JointBehaviourAvoidPlasticityLimit = "PlasticityLimit";

			public const string JointBehaviourSj = "Sj";

			public const string JointBehaviourSjLimit = "SjLimit";

			public const string JointBehaviourInitialStiffnessSjini = "InitialStiffnessSjini";

			public const string DynamicSolver = "DynamicSolver";

			public const string DynamicSolverGalreTia = "GalreTia";

			public const string DynamicSolverDDS = "DDS";

			public const string DynamicSubSolver = "DynamicSubSolver";

			public const string DynamicSubSolverSubspace = "Subspace";

			public const string DynamicSubSolverLanczos = "Lanczos";

			public const string DynamicSubSolverInverseI = "InverseI";

			public const string DampingType = "DampingType";

			public const string DampingTypeRayleigh = "Rayleigh";

			public const string DampingTypeMeasured = "Measured";
			#endregion General

			#region SteelCheck

			/// <summary>
			/// The region label does not limit the contents: this group also holds soil, dynamic,
			/// concrete and timber entries, and the value "LightingStandard" differs from the name
			/// CodeCheckLightingStandard.
			/// </summary>
			public const string CodeCheckLightingStandard = "LightingStandard";

			public const string BucklingAnalysisStrategyY = "BucklingAnalysisStrategyY";

			public const string BucklingAnalysisStrategyZ = "BucklingAnalysisStrategyZ";

			public const string BucklingAnalysisStrategyDisplaceableNodes = "DisplaceableNodes";

			public const string BucklingAnalysisStrategyNonDisplaceableNodes = "NonDisplaceableNodes";

			public const string BucklingAnalysisStrategySemiDisplaceableNodes = "SemiDisplaceableNodes";

			public const string MaximumIterationsNonlinearities = "MaximumIterationsNonlinearities";

			public const string MaximumIterationsSecondOrder = "MaximumIterationsSecondOrder";

			public const string SoilReferenceCombinationID = "SoilReferenceCombinationID";

			public const string SoilMaximumIterations = "SoilMaximumIterations";

			public const string SoilRemovedGroundDivisions = "SoilRemovedGroundDivisions";

			public const string MinimumNumberOfModes = "MinimumNumberOfModes";

			public const string MaximumNumberOfModes = "MaximumNumberOfModes";

			public const string MaximumIterationsDynamic = "MaximumIterationsDynamic";

			public const string DynamicReferenceCombinationID = "DynamicReferenceCombinationID";

			public const string StainlessSteelSlsCombinationForEs = "StainlessSteelSLSCombinationForEs";

			public const string ConcreteCrackingReinforcementType = "ConcreteCrackingReinforcementType";

			public const string CodeCheckMethod = "CodeCheckMethod";

			public const string BucklingCombinationIndex = "BucklingCombinationIndex";

			public const string TakeGlobalImperfectionsIntoAccount = "TakeGlobalImperfectionsIntoAccount";

			public const string UseRealJointStiffness = "UseRealJointStiffness";

			public const string ConcreteTakeCrackingIntoAccount = "ConcreteTakeCrackingIntoAccount";

			public const string ConcreteTakeCreepIntoAccount = "ConcreteTakeCreepIntoAccount";

			public const string ConcreteExtendCrackingToAxialForces = "ConcreteExtendCrackingToAxialForces";

			public const string TimberTakeCreepIntoAccount = "TimberTakeCreepIntoAccount";

			public const string CalculateSubiterationsAndModes = "CalculateSubiterationsAndModes";

			public const string UseLumpedMatrix = "UseLumpedMatrix";

			public const string MaximumNumberOfModesPerStage = "MaximumNumberOfModesPerStage";

			public const string TakeShearDeformationIntoAccountForBars = "TakeShearDeformationIntoAccountForBars";

			public const string CompleteStaticAnalysis = "CompleteStaticAnalysis";

			public const string StainlessSteelUseSecantModulusForDeformation = "StainlessSteelUseSecantModulusForDeformation";
			#endregion SteelCheck

			#region UserInterface
			#region VisualisationSettings
			public const string CodeCheckAutoGroup = "CodeCheckAutoGroup";

			public const string CodeCheckUseBarFilter = "CodeCheckUseBarFilter";

			public const string CodeCheckUseGlobalBarFilter = "CodeCheckUseGlobalBarFilter";

			public const string BucklingCalculateForAll = "BucklingCalculateForAll";

			public const string BucklingCalculateY = "BucklingCalculateY";

			public const string BucklingCalculateZ = "BucklingCalculateZ";

			public const string BucklingAutoGroupY = "BucklingAutoGroupY";

			public const string BucklingAutoGroupZ = "BucklingAutoGroupZ";
			#endregion VisualisationSettings

			#region AnalysisSettings
			public const string SecondOrderPrecision = "SecondOrderPrecision";

			public const string ImperfectionsFactor = "ImperfectionsFactor";

			public const string ConcreteBeta1 = "ConcreteBeta1";

			public const string ConcreteBeta2 = "ConcreteBeta2";

			public const string SoilLevel = "SoilLevel";

			public const string SoilLayerResolution = "SoilLayerResolution";

			public const string SoilMaximumDepth = "SoilMaximumDepth";

			public const string SoilStressTolerance = "SoilStressTolerance";

			public const string DampingRatioMode = "DampingRatioMode";

			/// <summary>
			/// Ten numbered entries, DampingRatioMode1 through DampingRatioMode10, sit beside the
			/// unnumbered DampingRatioMode; each is a separate constant, so any code that loops
			/// over them must build the suffix itself.
			/// </summary>
			public const string DampingRatioMode1 = "DampingRatioMode1";

			public const string DampingRatioMode2 = "DampingRatioMode2";

			public const string DampingRatioMode3 = "DampingRatioMode3";

			public const string DampingRatioMode4 = "DampingRatioMode4";

			public const string DampingRatioMode5 = "DampingRatioMode5";

			public const string DampingRatioMode6 = "DampingRatioMode6";

			public const string DampingRatioMode7 = "DampingRatioMode7";

			public const string DampingRatioMode8 = "DampingRatioMode8";

			public const string DampingRatioMode9 = "DampingRatioMode9";

			public const string DampingRatioMode10 = "DampingRatioMode10";

			public const string MinimumFrequency = "MinimumFrequency";

			public const string MaximumFrequency = "MaximumFrequency";

			/// <summary>
			/// One global filter entry is followed by ten entries whose names differ only by
			/// suffix, from N through SigmaTz.
			/// </summary>
			public const string CodeCheckFilterPercentageGlobal = "CodeCheckFilterPercentageGlobal";

			public const string CodeCheckFilterPercentageN = "CodeCheckFilterPercentageN";

			public const string CodeCheckFilterPercentageVy = "CodeCheckFilterPercentageVy";

			public const string CodeCheckFilterPercentageVz = "CodeCheckFilterPercentageVz";

			public const string CodeCheckFilterPercentageTx = "CodeCheckFilterPercentageTx";

			public const string CodeCheckFilterPercentageMy = "CodeCheckFilterPercentageMy";

			public const string CodeCheckFilterPercentageMz = "CodeCheckFilterPercentageMz";

			public const string CodeCheckFilterPercentageSigmaCy = "CodeCheckFilterPercentageSigmaCy";

			public const string CodeCheckFilterPercentageSigmaTy = "CodeCheckFilterPercentageSigmaTy";

			public const string CodeCheckFilterPercentageSigmaCz = "CodeCheckFilterPercentageSigmaCz";

			public const string CodeCheckFilterPercentageSigmaTz = "CodeCheckFilterPercentageSigmaTz";
			#endregion AnalysisSettings
			#endregion UserInterface
		}
	}
}
