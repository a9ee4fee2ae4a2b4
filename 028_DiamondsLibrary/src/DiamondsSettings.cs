using System;
using System.Collections.Generic;
using DiamondsLibrary.Geometry;
using DiamondsLibrary.Loads;
using DiamondsLibrary.Loads.Combinations;
using DiamondsLibrary.Results;

namespace DiamondsLibrary
{
    /// <summary>
    /// Forms the basis for every calculation : all inputs and output parameters have to be supplied in this object.
    /// </summary>
    [Serializable]
    public class DiamondsSettings : ICloneable
    {
        /// <summary>The current release year of the Diamonds solver.</summary>
        public const int Release = 2026;

        /// <summary>The minor release number.</summary>
        public const int Minor = 0;

        /// <summary>Version string (use "0.0.*" for the first 0.0.x version).</summary>
        public const string Version = "14.0.*";

        /// <summary>The pipe name string for this Diamonds version.</summary>
        public const string PipeName = "PipeDiamonds.2026.0";

        /// <summary>Factory name (UI).</summary>
        public const string FactoryName = "BSFactory";

        /// <summary>
        /// Gets the previous releases of this solver.
        /// </summary>
        private static readonly int[] Previousreleases = new[]
        {
            2008, 2009, 2010, 2011, 2012, 2013, 2014, 2015, 2017, 2018, 2019, 2020, 2021, 2022, 2023, 2024, 2025
        };

        /// <summary>
        /// <tempdESC xml:space="preserve">The type of calculation (first order, second order or modal analysis).</tempdESC>
        /// </summary>

        public CalculationType CalcType;

        /// <summary>Output types that should be generated.</summary>
        public ResultGroup[] OutputTypes;

        /// <summary>Maximum of iterations for the static analysis.</summary>
        public int MaxIterations;

        /// <summary>Gets or sets the max parallel threads.</summary>
        /// <value>The max parallel threads.</value>
        public int MaxParallelThreads = 6;

        /// <summary>
        /// <tempdESC xml:space="preserve">If true the output is written in text form.
        /// If false the output is written in binary mode.</tempdESC>
        /// </summary>
        public bool AsText;

        /// <summary>Maximum of iterations for the second order analysis.</summary>
        public int SecondOrderIterations;

        /// <summary>Linear elasticity should be forced in this calculation.</summary>
        public bool LinearElasticStructure;

        /// <summary>
        /// <tempdESC xml:space="preserve">If true a complete static analysis is performed.
        /// If false the partitioning is reduced.</tempdESC>
        /// </summary>
        public bool CompleteStaticAnalysis = true;

        /// <summary>Precision for the second order analysis.</summary>
        public double SecondOrderPrecision;

        /// <summary>
        /// <tempdESC xml:space="preserve">The settings needed for the analysis.</tempdESC>
        /// </summary>
        public DynamicSettings DynamicSettings;

        ///<summary>
        /// The settings regarding imperfections
        ///</summary>
        public ImperfectionSettings ImperfectionSettings;

        /// <summary>Calculate the stress in the nodes while using cross-section geometric stiffness.</summary>
        public bool UseRealStiffness;

        /// <summary>Determines the connection behaviour which should be taken into account.</summary>
        public ConnectionBehaviour ConnectBehaviour;

        /// <summary>Determines the maximum deformation in plasticity mode.</summary>
        public double AvoidPlasticityLimit;

        /// <summary>Determines the soil parameters.</summary>
        public SoilSettings Soil;

        /// <summary>
        /// <tempdESC xml:space="preserve">Indicates which buckling method should be used.</tempdESC>
        /// </summary>
        public BucklingSettings Buckling;

        /// <summary>
        /// Settings regarding concrete
        /// </summary>
        public ConcreteSettings Concrete;

        /// <summary>
        /// Settings regarding timber
        /// </summary>
        public TimberSettings Timber;

        /// <summary>
        /// Settings regarding stainless steel
        /// </summary>
        public StainlessSteelSettings StainlessSteel;

        /// <summary>
        /// <tempdESC xml:space="preserve">Indicates if a mechanism analysis should be performed.</tempdESC>
        /// </summary>
        public bool VerifyMechanism;

        /// <summary>
        /// <tempdESC xml:space="preserve">Indicates if reactions of the system should be calculated.</tempdESC>
        /// </summary>
        public bool VerifyReactions;

        /// <summary>
        /// <tempdESC xml:space="preserve">Indicates if a modal analysis should only use the output types that write eigenfrequency tables.</tempdESC>
        /// </summary>
        public bool WriteModalTablesOnly;

        /// <summary>
        /// <tempdESC xml:space="preserve">Indicates if the shear deformation should be taken into account.</tempdESC>
        /// </summary>
        public bool TakeShearDeformationIntoAccount;

        /// <summary>
        /// Lists cultures that are available in the solver.
        /// </summary>
        public static List<string> AvailableCultures
        {
            get
            {
                List<string> cultures = new List<string>();
                cultures.Add("en");
                cultures.Add("nl");
                cultures.Add("fr");
                cultures.Add("es");
                cultures.Add("de");
                cultures.Add("pl");
                cultures.Add("it");
                cultures.Add("ru");
                cultures.Add("lt");
                cultures.Add("lv");
                cultures.Add("ro");
                return cultures;
            }
        }

        /// <summary>
        /// Indicates if this build of the Diamonds solver is a beta version.
        /// </summary>
        /// <returns>Boolean</returns>
        public static bool IsBeta()
        {
            // Fixed at compile time; a beta build has to change this return value.
            return false;
        }

        /// <summary>
        /// Returns all DiamondsSettings releases known to this version, including this one.
        /// </summary>
        /// <returns>An array of DiamondsSettings releases.</returns>
        public static int[] GetAllReleases()
        {
            // The result holds one more entry than Previousreleases, e.g. 17 earlier releases give
            // 18 entries. They are in ascending order with Release last.
            int[] result = new int[Previousreleases.Length + 1];
            for (int i = 0; i < Previousreleases.Length; i++)
            {
                result[i] = Previousreleases[i];
            }
            result[Previousreleases.Length] = Release;
            return result;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="DiamondsSettings"/> class, with all settings at default.
        /// </summary>
        /// <param name="type">Type of the.</param>
        /// <param name="maxite">The max iteration.</param>
        /// <param name="astxt">if set to <c>true</c> [astxt].</param>
        /// <param name="output">The output.</param>
        public DiamondsSettings(CalculationType type, int maxite, bool astxt, params ResultGroup[] output)
        {
            CalcType = type;
            LinearElasticStructure = false;
            CompleteStaticAnalysis = true;
            MaxIterations = maxite;
            OutputTypes = output;
            AsText = astxt;
            // ImperfectionSettings and Soil are set field by field with no instance created, so
            // both must be value types. Their other fields start at their zero defaults.
            ImperfectionSettings.WithImperfections = false;
            // Written as 200.0 so the division is done in floating point; 1 / 200 in integers
            // would give 0. The result is 0.005.
            ImperfectionSettings.Factor = 1 / 200.0;
            ImperfectionSettings.ImperfectionType = ImperfectionType.Automatic;
            ImperfectionSettings.Direction = 0;
            SecondOrderIterations = 10;
            SecondOrderPrecision = 0.01;
            Soil.RemovedGroundDivisions = 10;
            // Every settings object gets its own DynamicSettings, so Clone and Identical can
            // dereference it without a null check.
            DynamicSettings = new DynamicSettings();
        }

        /// <summary>Output types needed for preprocessing.</summary>
        public static ResultGroup[] PreprocessOutputTypes = new ResultGroup[0];

        /// <summary>
        /// Output types needed after postprocessing.
        /// </summary>
        public static ResultGroup[] PostprocessOutputTypes = new ResultGroup[]
        {
            ResultGroup.Line2ndOrder,
            ResultGroup.LineStress,
            ResultGroup.TriangleStress
        };

        #region ICloneable Members

        /// <summary>
        /// Deep copy of the DiamondsSettings.
        /// </summary>
        public object Clone()
        {
            // OutputTypes goes through the constructor by reference, so the copy and the source
            // share one array.
            DiamondsSettings obj = new DiamondsSettings(CalcType, MaxIterations, AsText, OutputTypes);
            obj.SecondOrderIterations = SecondOrderIterations;
            obj.SecondOrderPrecision = SecondOrderPrecision;
            // DynamicSettings is a class and is cloned to give it its own ModalDampingRatio list.
            // The struct-typed members assigned below are copied by value.
            obj.DynamicSettings = (DynamicSettings)this.DynamicSettings.Clone();
            obj.Soil = Soil;
            obj.ImperfectionSettings = this.ImperfectionSettings;
            obj.LinearElasticStructure = LinearElasticStructure;
            obj.CompleteStaticAnalysis = CompleteStaticAnalysis;
            obj.UseRealStiffness = UseRealStiffness;
            obj.ConnectBehaviour = ConnectBehaviour;
            obj.AvoidPlasticityLimit = AvoidPlasticityLimit;
            obj.Concrete = Concrete;
            obj.Timber = Timber;
            obj.StainlessSteel = StainlessSteel;
            obj.VerifyMechanism = VerifyMechanism;
            obj.VerifyReactions = VerifyReactions;
            obj.Buckling = Buckling;
            obj.TakeShearDeformationIntoAccount = TakeShearDeformationIntoAccount;
            obj.MaxParallelThreads = MaxParallelThreads;
            obj.WriteModalTablesOnly = WriteModalTablesOnly;
            return obj;
        }

        /// <summary>
        /// Determines if the provided settings are identical to these settings.
        /// </summary>
        /// <param name="sett">Other settings</param>
        /// <returns>True if they are the same, false if not.</returns>
        public bool Identical(DiamondsSettings sett)
        {
            // If CalcType differs, the other fields are never compared. The sett argument is
            // dereferenced, so it must not be null.
            bool result = (CalcType == sett.CalcType);
            if (result)
            {
                // A CalcType not listed here keeps result true once the types match, so no further
                // field is compared.
                switch (CalcType)
                {
                    case CalculationType.FirstOrder:
                        result = IdenticalFirstOrder(sett);
                        break;
                    case CalculationType.SecondOrder:
                        result = IdenticalSecondOrder(sett);
                        break;
                    case CalculationType.ModalAnalysis:
                        // A modal analysis compares only the dynamic settings. Output types and
                        // the material settings are ignored for it.
                        result = DynamicSettings.IdenticalTo(sett.DynamicSettings);
                        break;
                }
            }
            return result;
        }

        private bool IdenticalFirstOrder(DiamondsSettings sett)
        {
            // Output types are compared by position, so the same groups in a different order count
            // as different.
            bool result = (OutputTypes.Length == sett.OutputTypes.Length && MaxIterations == sett.MaxIterations);
            // The condition is checked before each assignment, so the loop stops at the first
            // mismatch and then leaves result false.
            for (int i = 0; result && i < OutputTypes.Length; result = OutputTypes[i] == sett.OutputTypes[i], i++)
            {
            }

            // XOR negated is boolean equality: the result is true when both flags are equal.
            result &= (!(VerifyMechanism ^ sett.VerifyMechanism));
            result &= (!(VerifyReactions ^ sett.VerifyReactions));
            result &= (!(TakeShearDeformationIntoAccount ^ sett.TakeShearDeformationIntoAccount));
            result &= (!(CompleteStaticAnalysis ^ sett.CompleteStaticAnalysis));
            result &= (!(ImperfectionSettings.WithImperfections ^ sett.ImperfectionSettings.WithImperfections));

            // Type and factor count only when imperfections are on. Two settings with
            // imperfections off are equal whatever those values hold.
            if (result && ImperfectionSettings.WithImperfections)
            {
                result = (ImperfectionSettings.ImperfectionType == sett.ImperfectionSettings.ImperfectionType &&
                    Math.Abs(ImperfectionSettings.Factor - sett.ImperfectionSettings.Factor) < 1e-9);
                // Direction is compared only for fixed imperfections; for other types it is not
                // used in the comparison.
                if (result && ImperfectionSettings.ImperfectionType == ImperfectionType.Fixed)
                {
                    result &= Math.Abs(ImperfectionSettings.Direction - sett.ImperfectionSettings.Direction) < 1e-9;
                }
            }

            if (result)
            {
                // This overwrites result, which is safe only because this block runs when result
                // is already true.
                result = (!(UseRealStiffness ^ sett.UseRealStiffness));
                result &= (ConnectBehaviour == sett.ConnectBehaviour);
                // The limit counts only for the two avoid-plasticity behaviours. Under any other
                // behaviour different limits still compare equal.
                if (ConnectBehaviour == ConnectionBehaviour.AvoidPlasticity ||
                    ConnectBehaviour == ConnectionBehaviour.AvoidPlasticityTruncated)
                {
                    result &= (Math.Abs(AvoidPlasticityLimit - sett.AvoidPlasticityLimit) < 1e-9);
                }
            }

            // Each later check runs only while everything compared so far is equal, so the first
            // mismatch ends the comparison.
            if (result)
            {
                result = Concrete.IdenticalTo(sett.Concrete);
            }

            if (result)
            {
                result = Soil.IdenticalTo(sett.Soil);
            }
            if (result)
            {
                result = DynamicSettings.IdenticalTo(sett.DynamicSettings);
            }
            if (result)
            {
                result = Timber.IdenticalTo(sett.Timber);
            }
            if (result)
            {
                result = StainlessSteel.IdenticalTo(sett.StainlessSteel);
            }
            return result;
        }

        private bool IdenticalSecondOrder(DiamondsSettings sett)
        {
            // Second order includes every first-order check and adds the iteration count and
            // precision.
            bool result = IdenticalFirstOrder(sett);
            if (result)
            {
                // Doubles are compared with an absolute tolerance of 1e-9, e.g. 0.01 and
                // 0.0100000000005 count as equal.
                result = (SecondOrderIterations == sett.SecondOrderIterations &&
                    Math.Abs(SecondOrderPrecision - sett.SecondOrderPrecision) < 1e-9);
            }
            return result;
        }
        #endregion
    }


    /// <summary>
    /// Generic representation for settings specifically for concrete.
    /// </summary>
    [Serializable]
    public struct ConcreteSettings
    {
        /// <summary>
        /// Indicates if cracking of concrete should be taken into account.
        /// </summary>
        public bool TakeCrackingIntoAccount;
        /// <summary>
        /// Control factor Cranking ratio beta_1 = sigma_s,max / sigma_s
        /// </summary>
        public double Beta1;
        /// <summary>
        /// Control factor For first load applications beta_2 = 1 secondary load cases beta_2 = 0.5
        /// </summary>
        public double Beta2;
        /// <summary>Consider creep when calculating the E-modulus for concrete</summary>
        public bool WithCreep;
        /// <summary>
        /// Extend possible cracked element over the length of bar until next crack occurs
        /// </summary>
        public bool ExtendCracking;
        /// <summary>
        /// Type of reinforcement stainless or regular.
        /// </summary>
        public ConcreteCrackingReinforcementType ConcreteCrackingReinforcementType;


        /// <summary>
        /// Determine if these settings are identical to the given settings.
        /// </summary>
        /// <param name="sett">The settings to check against.</param>
        /// <returns>True if they are indentical, false if not.</returns>
        public bool IdenticalTo(ConcreteSettings sett)
        {
            // When cracking is off in both settings, the remaining concrete fields are not
            // compared.
            bool result = (!(TakeCrackingIntoAccount ^ sett.TakeCrackingIntoAccount));
            if (result && TakeCrackingIntoAccount)
            {
                result = (ConcreteCrackingReinforcementType == sett.ConcreteCrackingReinforcementType);
                result &= (!(WithCreep ^ sett.WithCreep));
                result &= (!(ExtendCracking ^ sett.ExtendCracking));
                result &= (Math.Abs(Beta1 - sett.Beta1) < 1e-9);
                result &= (Math.Abs(Beta2 - sett.Beta2) < 1e-9);
            }
            return result;
        }
    }

    /// <summary>
    /// Specific settings for timber analysis
    /// </summary>
    [Serializable]
    public struct TimberSettings
    {
        public bool TakeCreepIntoAccount;

        /// <summary>
        /// Determine if these settings are identical to the given settings.
        /// </summary>
        /// <param name="sett">The settings to check against.</param>
        /// <returns>True if they are indentical, false if not.</returns>
        public bool IdenticalTo(TimberSettings sett)
        {
            bool result = (!(TakeCreepIntoAccount ^ sett.TakeCreepIntoAccount));
            return result;
        }
    }

    /// <summary>
    /// Specific settings for stainless steel analysis.
    /// </summary>
    [Serializable]
    public struct StainlessSteelSettings
    {
        /// <summary>
        /// The combination to be used for the determination of Es, secant modulus of elasticity at the stress level under SLS (σmax)
        /// </summary>
        public CombinationType SLSCombinationForEs;

        /// <summary>
        /// Indicates a second order non-linear analysis whereby deformation
        /// calculations are based on the true secant modulus for stainless steel members.
        /// </summary>
        public bool UseSecantModulusForDeformation;

        /// <summary>
        /// Determine if these settings are identical to the given settings.
        /// </summary>
        /// <param name="sett">The settings to check against.</param>
        /// <returns>True if they are indentical, false if not.</returns>
        public bool IdenticalTo(StainlessSteelSettings sett)
        {
            // SLSCombinationForEs is compared only when the secant modulus is used.
            bool result = (!(UseSecantModulusForDeformation ^ sett.UseSecantModulusForDeformation));
            if (result && UseSecantModulusForDeformation)
            {
                result = (SLSCombinationForEs == sett.SLSCombinationForEs);
            }
            return result;
        }
    }

    /// <summary>
    /// Generic representation for settings specifically for soil.
    /// </summary>
    [Serializable]
    public struct SoilSettings
    {
        /// <summary>
        /// Consider soil in the analysis.
        /// </summary>
        public bool HasSoil;
        /// <summary>
        /// Initial ground level
        /// (should be smaller than the initial maximum depth).
        /// </summary>
        public double InitialSoilLevel;
        /// <summary>
        /// Ground layer thickness in the calculation model.
        /// </summary>
        public double SampleThickness;
        /// <summary>
        /// Maximum depth of ground layer for which to
        /// perform the calculation.
        /// </summary>
        public double MaxDepth;
        /// <summary>
        /// Load combination index corresponding to the
        /// consolidation load case to use for the analysis.
        /// </summary>
        public int ConsolidationCombinationIndex;
        /// <summary>
        /// Remove ground from the model, according to ground properties.
        /// </summary>
        public bool SimplifiedCalculation;
        /// <summary>
        /// Maximum number of iterations for the soil calculation.
        /// </summary>
        public int MaxIterationsForSoil;
        /// <summary>Ignore plastic phase when determining the spring behaviour.
        /// </summary>
        public bool UseOnlyLinearSprings;
        /// <summary>
        /// Use a free file with user-defined spring stiffnesses of the soil-structure interaction.
        /// </summary>
        public bool UseSoilSpringsFromFile;
        /// <summary>Tolerance on the soil stress corresponding
        /// to the LoF according to the soil composition
        /// If the actual stress is lower than the Mohr-Coulomb
        /// yielding stress minus this tolerance, the step will
        /// converge. Default value 1e-3.</summary>
        public double StressTolerance;


        /// <summary>
        /// Gets or sets the removed ground divisions.
        /// </summary>
        /// <value>The removed ground divisions.</value>
        public int RemovedGroundDivisions;

        /// <summary>
        /// Determine if these settings are identical to the given settings.
        /// </summary>
        /// <param name="sett">The settings to check against.</param>
        /// <returns>True if they are indentical, false if not.</returns>
        public bool IdenticalTo(SoilSettings sett)
        {
            // The second block also runs when both settings have HasSoil false, so the numeric
            // fields must match even without soil.
            bool result = (!(HasSoil ^ sett.HasSoil));
            if (result)
            {
                result = (!(SimplifiedCalculation ^ sett.SimplifiedCalculation));
                result &= (!(UseOnlyLinearSprings ^ sett.UseOnlyLinearSprings));
                result &= (!(UseSoilSpringsFromFile ^ sett.UseSoilSpringsFromFile));
            }
            if (result)
            {
                result = (MaxIterationsForSoil == sett.MaxIterationsForSoil);
                result &= (ConsolidationCombinationIndex == sett.ConsolidationCombinationIndex);
                result &= (Math.Abs(InitialSoilLevel - sett.InitialSoilLevel) < 1e-9);
                result &= (Math.Abs(SampleThickness - sett.SampleThickness) < 1e-9);
                result &= (Math.Abs(MaxDepth - sett.MaxDepth) < 1e-9);
                // This uses a tighter tolerance than the other fields because StressTolerance is
                // itself small, around 1e-3 by default. At 1e-9 that would be too loose a relative
                // match.
                result &= (Math.Abs(StressTolerance - sett.StressTolerance) < 1e-12);
                result &= (RemovedGroundDivisions == sett.RemovedGroundDivisions);
            }
            return result;
        }
    }

    /// <summary>
    /// All dynamic settings can be supplied in this class.
    /// </summary>
    [Serializable]
    public class DynamicSettings : ICloneable
    {
        /// <summary>
        /// Gets or sets the type of the solver.
        /// </summary>
        /// <value>The type of the solver.</value>
        public SolverType SolverType;
        /// <summary>
        /// Gets or sets the type of the sub solver.
        /// </summary>
        /// <value>The type of the sub solver.</value>
        public SubSolverType SubSolverType;

        private int _MaxModes;

        /// <summary>
        /// Gets or sets the max mode count.
        /// </summary>
        /// <value>The max modes.</value>
        public int MaxModes
        {
            get { return _MaxModes; }
            set
            {
                // MaxModes is never below 2, e.g. 0 or 1 becomes 2. That keeps at least two
                // damping ratios, which the Rayleigh comparison in IdenticalTo indexes as [0] and
                // [1].
                _MaxModes = Math.Max(2, value);
                int count = ModalDampingRatio.Count;
                if (count > _MaxModes)
                {
                    ModalDampingRatio.RemoveRange(_MaxModes, count - _MaxModes);
                }
                else
                {
                    // When the list grows, new modes get a damping ratio of 0.05; existing ratios
                    // are kept. For example, raising MaxModes from 10 to 12 appends two entries of
                    // 0.05.
                    for (int i = 0; i < _MaxModes - count; i++)
                    {
                        ModalDampingRatio.Add(0.05);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the max iterations.
        /// </summary>
        /// <value>The max iterations.</value>
        public int MaxIterations
        {
            get
            {
                // In auto mode the stored _MaxIterations is ignored and the value follows
                // MaxModes. With 10 modes this gives 50 for the Diamonds solver and 2*10+1 = 21
                // otherwise.
                if (AutoParameters)
                {
                    if (SolverType == SolverType.Diamonds)
                    {
                        return 5 * _MaxModes;
                    }
                    else
                    {
                        return 2 * _MaxModes + 1;
                    }
                }
                else
                {
                    return _MaxIterations;
                }
            }
            set
            {
                // The setter always stores the value, but the getter returns it only while
                // AutoParameters is false.
                _MaxIterations = value;
            }
        }

        /// <summary>
        /// Gets or sets the max state modes.
        /// </summary>
        /// <value>The max state modes.</value>
        public int MaxStageModes
        {
            get
            {
                if (AutoParameters)
                {
                    // In auto mode the stage mode count equals MaxModes.
                    return _MaxModes;
                }
                else
                {
                    return _MaxStageModes;
                }
            }
            set
            {
                _MaxStageModes = value;
            }
        }

        /// <summary>
        /// Gets or sets the bound frequencies.
        /// X -> lower bound, Y -> upper bound
        /// </summary>
        /// <value>The bound frequencies.</value>
        public GalreTia.Math.LinAlg.Vector2 BoundFrequencies = new GalreTia.Math.LinAlg.Vector2(0, 10000);
        /// <summary>
        /// Gets or sets the convergence levl.
        /// </summary>
        /// <value>The convergence.</value>
        public double Convergence = 0.1;

        /// <summary>
        /// If true the solver will decide how many iterations has to be performed and with which parameters
        /// </summary>
        public bool AutoParameters = true;

        private int _MaxIterations = 60;
        private int _MaxStageModes = 10;

        /// <summary>
        /// Gets or sets the modal damping ratio.
        /// </summary>
        /// <value>The modal damping ratio.</value>
        public List<double> ModalDampingRatio = new List<double>();
        /// <summary>
        /// Gets or sets the ratio of mass in X, Y and Z that should be absorbed by the modes found.
        /// </summary>
        /// <value>The minimum relative mass.</value>
        public GalreTia.Math.LinAlg.Vector3 MinimumRelativeMass = new GalreTia.Math.LinAlg.Vector3(.9, .9, .9);

        public GalreTia.Math.LinAlg.Vector3 MinimumRelativeMassForCorrection = new GalreTia.Math.LinAlg.Vector3(.7, .7, .7);

        /// <summary>
        /// Boolean indicating to calculate lumped mass.
        /// </summary>
        /// <value><c>true</c> if [with lumped mass]; otherwise, <c>false</c>.</value>
        public bool WithLumpedMass;

        /// <summary>
        /// Gets or sets a value indicating whether [with section rotation on mass].
        /// </summary>
        /// <value><c>true</c> if [with section rotation on mass]; otherwise, <c>false</c>.</value>
        public bool WithSectionRotationOnMass;

        /// <summary>
        /// Gets or sets a value indicating whether [with torsion on mass].
        /// </summary>
        /// <value><c>true</c> if [with torsion on mass]; otherwise, <c>false</c>.</value>
        public bool WithTorsionOnMass;

        /// <summary>
        /// Gets or sets the type of the damping.
        /// </summary>
        /// <value>The type of the damping.</value>
        public DampingType DampingType;
        /// <summary>
        /// Gets or sets the reference combination for the dynamic analysis.
        /// </summary>
        public int ReferenceCombinationIndex;
        /// <summary>
        /// Gets or sets the aperiodic solver type.
        /// </summary>
        /// <value>The type of the aperiodic solver.</value>
        public AperiodicSolverType AperiodicSolver;

        /// <summary>
        /// Gets or sets the path of the solver.
        /// </summary>
        /// <value>The solver path.</value>
        public string SolverPath;
        /// <summary>
        /// Gets or sets the key code.
        /// </summary>
        /// <value>The key code.</value>
        public String KeyCode;

        /// <summary>
        /// Initializes a new instance of the <see cref="DynamicSettings"/> class.
        /// </summary>
        public DynamicSettings()
        {
            // Field initializers run before this body, so ModalDampingRatio already exists and
            // gets 10 entries of 0.05.
            MaxModes = 10;
        }

        /// <summary>
        /// Makes a copy of this object
        /// </summary>
        /// <returns>The cloned object, as object type.</returns>
        public object Clone()
        {
            DynamicSettings ds = new DynamicSettings();
            // MaxModes is set first so the damping list is sized before the indexed copy below.
            // Index assignment would throw on a shorter list.
            ds.MaxModes = this.MaxModes;
            ds.BoundFrequencies.X = this.BoundFrequencies.X;
            ds.BoundFrequencies.Y = this.BoundFrequencies.Y;

            ds.DampingType = this.DampingType;
            for (int i = 0; i < this.ModalDampingRatio.Count; i++)
            {
                ds.ModalDampingRatio[i] = this.ModalDampingRatio[i];
            }
            ds.SolverType = this.SolverType;
            ds.SubSolverType = this.SubSolverType;
            // This goes through the getter, so in auto mode the derived value lands in
            // _MaxIterations. AutoParameters is copied after it.
            ds.MaxIterations = this.MaxIterations;
            ds.MaxStageModes = this.MaxStageModes;
            ds.AutoParameters = this.AutoParameters;
            ds.WithLumpedMass = WithLumpedMass;
            ds.ReferenceCombinationIndex = ReferenceCombinationIndex;
            ds.SolverPath = SolverPath;
            ds.KeyCode = this.KeyCode;
            ds.Convergence = this.Convergence;
            ds.MinimumRelativeMass.X = this.MinimumRelativeMass.X;
            ds.MinimumRelativeMass.Y = this.MinimumRelativeMass.Y;
            ds.MinimumRelativeMass.Z = this.MinimumRelativeMass.Z;
            ds.MinimumRelativeMassForCorrection.X = this.MinimumRelativeMassForCorrection.X;
            ds.MinimumRelativeMassForCorrection.Y = this.MinimumRelativeMassForCorrection.Y;
            ds.MinimumRelativeMassForCorrection.Z = this.MinimumRelativeMassForCorrection.Z;
            ds.AperiodicSolver = this.AperiodicSolver;
            ds.WithSectionRotationOnMass = this.WithSectionRotationOnMass;
            ds.WithTorsionOnMass = this.WithTorsionOnMass;
            return ds;
        }

        /// <summary>
        /// Determine identicity for this dynamic settings object with another.
        /// </summary>
        /// <param name="sett">The sett.</param>
        /// <returns></returns>
        public bool IdenticalTo(DynamicSettings sett)
        {
            // The mode count is compared first; equal counts also mean the damping lists have
            // equal length.
            bool result = (this._MaxModes == sett._MaxModes);
            if (!result)
            {
                return false;
            }
            result = (this.SolverType == sett.SolverType &&
                this.SubSolverType == sett.SubSolverType);
            if (result)
            {
                result = this.AutoParameters == sett.AutoParameters;
                if (result && !this.AutoParameters)
                {
                    // In manual mode, which stored counts matter depends on the solver. External
                    // and simple Diamonds compare iterations only; Lanczos also compares stage
                    // modes.
                    if ((this.SolverType == DiamondsLibrary.SolverType.External) ||
                        (this.SolverType == DiamondsLibrary.SolverType.Diamonds &&
                         this.SubSolverType == DiamondsLibrary.SubSolverType.Simple))
                    {
                        result = this._MaxIterations == sett._MaxIterations;
                    }
                    else if (this.SolverType == DiamondsLibrary.SolverType.Diamonds &&
                             this.SubSolverType == DiamondsLibrary.SubSolverType.Lanczos)
                    {
                        result = (_MaxIterations == sett._MaxIterations &&
                                  this._MaxStageModes == sett._MaxStageModes);
                    }
                }
            }
            if (!result)
            {
                return false;
            }

            result = this.DampingType == sett.DampingType;
            if (result)
            {
                if (this.ModalDampingRatio.Count == sett.ModalDampingRatio.Count)
                {
                    // Rayleigh damping compares only the first two ratios, which MaxModes of at
                    // least 2 guarantees exist. Measured damping compares every mode. Ratios use
                    // exact equality.
                    if (this.DampingType == DampingType.Rayleigh)
                    {
                        result = this.ModalDampingRatio[0] == sett.ModalDampingRatio[0] &&
                                 this.ModalDampingRatio[1] == sett.ModalDampingRatio[1];
                    }
                    else if (this.DampingType == DampingType.Measured)
                    {
                        for (int i = 0; i < this.ModalDampingRatio.Count; i++)
                        {
                            result = result && (this.ModalDampingRatio[i] == sett.ModalDampingRatio[i]);
                            if (!result)
                                break;
                        }
                    }
                }
                else
                {
                    result = false;
                }
            }
            if (!result)
            {
                return false;
            }
            result = (this.ReferenceCombinationIndex == sett.ReferenceCombinationIndex);
            if (!result)
            {
                return false;
            }
            // Bound frequencies use exact equality, unlike the tolerance comparisons elsewhere.
            result = (this.BoundFrequencies.X == sett.BoundFrequencies.X &&
                this.BoundFrequencies.Y == sett.BoundFrequencies.Y);
            if (!result)
            {
                return false;
            }
            return true;
        }
    }
}
