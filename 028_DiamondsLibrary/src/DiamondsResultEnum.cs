using System;

namespace DiamondsLibrary
{
    /// <summary>
    /// Type of calculations
    /// </summary>
    public enum CalculationType
    {
        /// <summary>
        /// First order calulations
        /// </summary>
        FirstOrder,
        /// <summary>
        /// Second order calculations
        /// </summary>
        SecondOrder,
        /// <summary>
        /// Modal Analysis
        /// </summary>
        ModalAnalysis,
        /// <summary>
        /// Time Calculation
        /// </summary>
        TimeCalculations
    }

    /// <summary>
    /// Type of concrete crack reinforcement approach
    /// </summary>
    public enum ConcreteCrackingReinforcementType
    {
        /// <summary>
        /// Calulated as
        /// </summary>
        CalculatedAs,
        /// <summary>
        /// Practical as
        /// </summary>
        PracticalAs,
        /// <summary>
        /// Both calcualted and practical
        /// </summary>
        both
    }


    /// <summary>
    /// The algorithm used to select a sub solver, eigen value problem
    /// </summary>
    public enum SubSolverType
    {

        /// <summary>
        /// Subspace algorithm
        /// </summary>
        Subspace,
        /// <summary>
        /// Lanczos algorithm
        /// </summary>
        Lanczos,
        /// <summary>
        /// Inverse Iteration
        /// </summary>
        InverseI,
        /// <summary>
        /// Members take their values from their position: Subspace 0, Lanczos 1, InverseI 2, Simple
        /// 3. New members belong after this one. Inserting one earlier renumbers every later member
        /// wherever the value is stored or compared as an integer.
        /// </summary>
        Simple
    }


    /// <summary>
    /// The tyoe of solver used to do the calculations
    /// </summary>
    public enum SolverType
    {

        /// <summary>
        /// Internal solver
        /// </summary>
        Internal,
        /// <summary>
        /// External solver
        /// </summary>
        External,
        /// <summary>
        /// The implicit values are Internal 0, External 1, Diamonds 2. A field of this type that is
        /// never assigned reads as Internal. Any value kept as an integer changes meaning if
        /// members are reordered.
        /// </summary>
        Diamonds
    }

    /// <summary>
    /// The aperiodic solver scheme
    /// </summary>
    public enum AperiodicSolverType
    {
        /// <summary>
        /// Central Difference method
        /// </summary>
        CDM,
        /// <summary>
        /// Runge-Kutta 4
        /// </summary>
        RK4
    }

    /// <summary>
    /// Connection behaviour for calculation
    /// </summary>
    public enum ConnectionBehaviour
    {
        /// <summary>
        /// Complete
        /// </summary>
        Complete,
        /// <summary>
        /// Avoid plasticity
        /// </summary>
        AvoidPlasticity,
        /// <summary>
        /// Linear
        /// </summary>
        Linear,
        /// <summary>
        /// Avoide truncated plasticity 
        /// </summary>
        AvoidPlasticityTruncated,
        /// <summary>
        /// Implicit value 4, following AvoidPlasticityTruncated at 3. Complete is 0, so it is what
        /// an unassigned field of this type holds.
        /// </summary>
        Nonlinear
    }


    /// <summary>
    /// Type os damping for modal loads
    /// </summary>
    public enum DampingType
    {
        /// <summary>
        /// Rayleigh
        /// </summary>
        Rayleigh,
        /// <summary>
        /// measured
        /// </summary>
        Measured
    }

    /// <summary>
    /// Domain of a calculation
    /// </summary>
    public enum DomainType
    {
        /// <summary>
        /// Frequency domain
        /// </summary>
        Frequency,
        /// <summary>
        /// Time domain
        /// </summary>
        Time
    }

    /// <summary>
    /// Type of imperfection
    /// </summary>
    public enum ImperfectionType
    {
        /// <summary>
        /// Automatic
        /// </summary>
        Automatic,
        /// <summary>
        /// Fixed
        /// </summary>
        Fixed,
        /// <summary>
        /// Largest horizontal deflection
        /// </summary>
        LargestHorizontalDeflection,
        /// <summary>
        /// Global XZ
        /// </summary>
        GlobalXZ,
        /// <summary>
        /// Global X
        /// </summary>
        GlobalX,
        /// <summary>
        /// Global Z
        /// </summary>
        GlobalZ
    }

    /// <summary>
    /// Imperfection settings
    /// </summary>
    [Serializable()]
    public struct ImperfectionSettings
    {
        /// <summary>
        /// Struct fields start at zero unless set. A default ImperfectionSettings has imperfections
        /// off, Factor 0, Direction 0, and ImperfectionType Automatic, the member with value 0.
        /// When written with BinaryFormatter, field names go into the stream, so renaming a field
        /// stops earlier saved data from filling it.
        /// </summary>
        public bool WithImperfections;
        /// <summary>
        /// No range is enforced here. Zero, negative values and NaN are all accepted, so whoever
        /// reads the field must check it.
        /// </summary>
        public double Factor;
        /// <summary>
        /// Defaults to Automatic, because it is the first member and therefore has value 0.
        /// </summary>
        public ImperfectionType ImperfectionType;
        /// <summary>
        /// Set independently of ImperfectionType. Nothing in this struct ties the two together or
        /// limits its range.
        /// </summary>
        public double Direction;
    }

    /// <summary>
    /// Buckling settings
    /// </summary>
    [Serializable()]
    public struct BucklingSettings
    {
        /// <summary>
        /// False in a default-initialised BucklingSettings. As with any struct, copies taken before
        /// a change keep the old value.
        /// </summary>
        public bool FirstCombinationForStiffness;
    }
}

namespace DiamondsLibrary.Results
{
    /// <summary>
    /// type of results
    /// </summary>
    public enum ResultGroup
    {
        /// <summary>
        /// No results
        /// </summary>
        NoResult,
        /// <summary>
        /// Nodal displacement
        /// </summary>
        NodalDisplacement,
        /// <summary>
        /// Nodal reaction
        /// </summary>
        NodalReaction,
        /// <summary>
        /// Line reaction
        /// </summary>
        LineReaction,
        /// <summary>
        /// Line internal forces
        /// </summary>
        LineInternalForces,
        /// <summary>
        /// Line reinforcement
        /// </summary>
        LineReinforcement,
        /// <summary>
        /// line verification
        /// </summary>
        LineVerification,
        /// <summary>
        /// line stress
        /// </summary>
        LineStress,
        /// <summary>
        /// Second order result
        /// </summary>
        Line2ndOrder,
        /// <summary>
        /// Line cracking
        /// </summary>
        LineCracking,
        /// <summary>
        /// Triangle reactioin
        /// </summary>
        TriangleReaction,
        /// <summary>
        /// Surface internal forces
        /// </summary>
        TriangleInternalForces,
        /// <summary>
        /// Surface reinforcement
        /// </summary>
        TriangleReinforcement,
        /// <summary>
        /// Surface verification
        /// </summary>
        TriangleVerification,
        /// <summary>
        /// Surface stress
        /// </summary>
        TriangleStress,
        /// <summary>
        /// Surface cracking
        /// </summary>
        TriangleCracking,
        /// <summary>
        /// Buckling info
        /// </summary>
        BucklingInfo,
        /// <summary>
        /// Modal info
        /// </summary>
        ModalInfo,
        /// <summary>
        /// Subcombination information
        /// </summary>
        SubCombinationInfo,
        /// <summary>
        /// Temperature
        /// </summary>
        Temperature,
        /// <summary>
        /// Optimal temperature coating
        /// </summary>
        OptimalTemperatureCoating
    };

    /// <summary>
    /// Category of result tables
    /// </summary>
    public enum TableCategory
    {
        /// <summary>
        /// Group of combinations
        /// </summary>
        Combination,
        /// <summary>
        /// Group of Envelopes
        /// </summary>
        Envelope,
        /// <summary>
        /// Grooup of modes
        /// </summary>
        Mode,
        /// <summary>
        /// Reinforcement
        /// </summary>
        Reinforcement,
        /// <summary>
        /// Verification
        /// </summary>
        Verification
    };

    /// <summary>
    /// Table output types
    /// </summary>
    public enum TableOutputType
    {
        /// <summary>
        /// Complete table
        /// </summary>
        Complete,
        /// <summary>
        /// Do the output in min and max table
        /// </summary>
        Max,
        /// <summary>
        /// Implicit value 2, after Complete 0 and Max 1. An unassigned TableOutputType reads as
        /// Complete.
        /// </summary>
        Min
    };

    /// <summary>
    /// Type of result collected
    /// </summary>
    public enum ResultType
    {
        /// <summary>
        /// No result requested
        /// </summary>
        rtNone = 0,
        /// <summary>
        /// Displacement in X
        /// </summary>
        rtDx = 100,
        /// <summary>
        /// Displacement in Y
        /// </summary>
        rtDy = 101,
        /// <summary>
        /// Displacement in Z
        /// </summary>
        rtDz = 102,
        /// <summary>
        /// Displacement in XYZ
        /// </summary>
        rtDxyz = 103,

        /// <summary>
        /// Displacement in phix
        /// </summary>
        rtPhiX = 104,
        /// <summary>
        /// Displacement in phiy
        /// </summary>
        rtPhiY = 105,
        /// <summary>
        /// Displacement in phiz
        /// </summary>
        rtPhiZ = 106,

        /// <summary>
        /// Displacement in X local
        /// </summary>
        rtDxLocal = 107,
        /// <summary>
        /// Displacement in Y local
        /// </summary>
        rtDyLocal = 108,
        /// <summary>
        /// Displacement in Z local
        /// </summary>
        rtDzLocal = 109,

        /// <summary>
        /// Displacement in phix local
        /// </summary>
        rtPhiXLocal = 110,
        /// <summary>
        /// Displacement in phiy local
        /// </summary>
        rtPhiYLocal = 111,
        /// <summary>
        /// Displacement in phiz local
        /// </summary>
        rtPhiZLocal = 112,

        /// <summary>
        /// reaction in Rx local
        /// </summary>
        rtRxPoint = 200,
        /// <summary>
        /// reaction in Ry local
        /// </summary>
        rtRyPoint = 201,
        /// <summary>
        /// reaction in Rz local
        /// </summary>
        rtRzPoint = 202,

        /// <summary>
        /// reaction in RMx local
        /// </summary>
        rtRMxPoint = 203,
        /// <summary>
        /// reaction in RMy local
        /// </summary>
        rtRMyPoint = 204,
        /// <summary>
        /// reaction in RMz local
        /// </summary>
        rtRMzPoint = 205,
        
        /// <summary>
        /// reaction in Rx
        /// </summary>
        rtRxLine = 206,
        /// <summary>
        /// reaction in Ry
        /// </summary>
        rtRyLine = 207,
        /// <summary>
        /// reaction in Rz
        /// </summary>
        rtRzLine = 208,

        /// <summary>
        /// reaction in RMx
        /// </summary>
        rtRMxLine = 209,
        /// <summary>
        /// reaction in RMy
        /// </summary>
        rtRMyLine = 210,
        /// <summary>
        /// reaction in RMz
        /// </summary>
        rtRMzLine = 211,

        /// <summary>
        /// Rx surf
        /// </summary>
        rtRxSurf = 212,
        /// <summary>
        /// ry
        /// </summary>
        rtRySurf = 213,
        /// <summary>
        /// rz
        /// </summary>
        rtRzSurf = 214,
        
        /// <summary>
        /// rx line ln
        /// </summary>
        rtRxLineLocal = 215,
        /// <summary>
        /// ry 
        /// </summary>
        rtRyLineLocal = 216,
        /// <summary>
        /// rz
        /// </summary>
        rtRzLineLocal = 217,

        /// <summary>
        /// rmx line ln
        /// </summary>
        rtRMxLineLocal = 218,
        /// <summary>
        /// rmy
        /// </summary>
        rtRMyLineLocal = 219,
        /// <summary>
        /// rmz
        /// </summary>
        rtRMzLineLocal = 220,
        
        /// <summary>
        /// rx surf ln
        /// </summary>
        rtRxSurfLocal = 221,
        /// <summary>
        /// ry
        /// </summary>
        rtRySurfLocal = 222,
        /// <summary>
        /// rz
        /// </summary>
        rtRzSurfLocal = 223,

        /// <summary>
        /// rx line ext
        /// </summary>
        rtRxLineTotal = 906,
        /// <summary>
        /// ry line ext
        /// </summary>
        rtRyLineTotal = 907,
        /// <summary>
        /// rz line ext
        /// </summary>
        rtRzLineTotal = 908,

        /// <summary>
        /// rmx line ext
        /// </summary>
        rtRMxLineTotal = 909,
        /// <summary>
        /// rmy line ext
        /// </summary>
        rtRMyLineTotal = 910,
        /// <summary>
        /// rmz line ext
        /// </summary>
        rtRMzLineTotal = 911,

        /// <summary>
        /// n bar
        /// </summary>
        rtNBar = 300,
        /// <summary>
        /// Vz bar
        /// </summary>
        rtVzBar = 301,
        /// <summary>
        /// Vy bar
        /// </summary>
        rtVyBar = 302,
        /// <summary>
        /// My bar
        /// </summary>
        rtMyBar = 303,
        /// <summary>
        /// Mz bar
        /// </summary>
        rtMzBar = 304,
        /// <summary>
        /// Tx bar
        /// </summary>
        rtTxBar = 305,

        /// <summary>
        /// DYMax/MYMax
        /// </summary>
        rtDeltaN = 306,
        /// <summary>
        /// DYMax/NMax
        /// </summary>
        rtDeltaN_N = 307,
        /// <summary>
        /// DZMax/MZMax
        /// </summary>
        rtDeltaMy1 = 308,
        /// <summary>
        /// DZMax/MZMin
        /// </summary>
        rtDeltaMy2 = 310,
        /// <summary>
        /// DZMin/MZMax
        /// </summary>
        rtDeltaMz1 = 312,
        /// <summary>
        /// DZMin/MZMin
        /// </summary>
        rtDeltaMz2 = 314,
        /// <summary>
        /// DYMax/MYMax /MyMax
        /// </summary>
        rtDeltaMy1_My1 = 309,
        /// <summary>
        /// DZMax/MZMin /MZMin 
        /// </summary>
        rtDeltaMy2_My2 = 311,
        /// <summary>
        /// DZMin/MZMax /MZMax
        /// </summary>
        rtDeltaMz1_Mz1 = 313,
        /// <summary>
        /// DZMin/MZMin /MZmin
        /// </summary>
        rtDeltaMz2_Mz2 = 315,

        /// <summary>
        /// Ay bar
        /// </summary>
        rtAyBar = 400,
        /// <summary>
        /// Az bar
        /// </summary>
        rtAzBar = 401,
        /// <summary>
        /// Awz bar
        /// </summary>
        rtAwzBar = 402,
        /// <summary>
        /// Awy bar
        /// </summary>
        rtAwyBar = 403,
        
        /// <summary>
        /// Resultance verification bar
        /// </summary>
        rtBarResistance = 404,
        /// <summary>
        /// Stability verification bar
        /// </summary>
        rtBarStability = 405,
        
        /// <summary>
        /// bar wk strong
        /// </summary>
        rtWkStrong = 406,
        /// <summary>
        /// bar wk strong sup
        /// </summary>
        rtWkStrongSup = 4060,
        /// <summary>
        /// bar wk strong inf
        /// </summary>
        rtWkStrongInf = 4061,
        /// <summary>
        /// bar wk weak
        /// </summary>
        rtWkWeak = 407,
        /// <summary>
        /// bar wk weak sup
        /// </summary>
        rtWkWeakSup = 4070,
        /// <summary>
        /// bar wk weak inf
        /// </summary>
        rtWkWeakInf = 4071,
        
        /// <summary>
        /// Sigmacompbar strong
        /// </summary>
        rtSigmaCompBarStrong = 500,
        /// <summary>
        /// Sigmatensbarstrong
        /// </summary>
        rtSigmaTensBarStrong = 501,
        /// <summary>
        /// sigmacombarweak
        /// </summary>
        rtSigmaCompBarWeak = 502,
        /// <summary>
        /// sigmatensbarweak
        /// </summary>
        rtSigmaTensBarWeak = 503,

        /// <summary>
        /// Axsu
        /// </summary>
        rtAxSupPlate = 800,
        /// <summary>
        /// Azsup
        /// </summary>
        rtAzSupPlate = 801,
        /// <summary>
        /// Axinf
        /// </summary>
        rtAxInfPlate = 802,
        /// <summary>
        /// Azinf
        /// </summary>
        rtAzInfPlate = 803,
        /// <summary>
        /// Asw
        /// </summary>
        rtAswPlate = 808,
        /// <summary>
        /// wksup
        /// </summary>
        rtWkSupPlate = 804,
        /// <summary>
        /// wkinf
        /// </summary>
        rtWkInfPlate = 805,

        /// <summary>
        /// Resistance Plate
        /// </summary>
        rtPlateResistance = 806,
        /// <summary>
        /// Stability plate
        /// </summary>
        rtPlateStability = 807,
        
        /// <summary>
        /// vx plate
        /// </summary>
        rtVxPlate = 600,
        /// <summary>
        /// vz plate
        /// </summary>
        rtVzPlate = 601,

        /// <summary>
        /// Nxx plate
        /// </summary>
        rtNxxPlate = 602,
        /// <summary>
        /// Nzz plate
        /// </summary>
        rtNzzPlate = 603,
        /// <summary>
        /// Nxz plate
        /// </summary>
        rtNxzPlate = 604,
        /// <summary>
        /// n1 plate
        /// </summary>
        rtN1Plate = 608,
        /// <summary>
        /// n2 plate
        /// </summary>
        rtN2Plate = 609,
        /// <summary>
        /// n12 plate
        /// </summary>
        rtN12Plate = 610,

        /// <summary>
        /// Mxx plate
        /// </summary>
        rtMxxPlate = 605,
        /// <summary>
        /// Mzz plate
        /// </summary>
        rtMzzPlate = 606,
        /// <summary>
        /// Mxz plate
        /// </summary>
        rtMxzPlate = 607,
        /// <summary>
        /// m1 plate
        /// </summary>
        rtM1Plate = 611,
        /// <summary>
        /// m2 plate
        /// </summary>
        rtM2Plate = 612,
        /// <summary>
        /// m12 plate
        /// </summary>
        rtM12Plate = 613,

        /// <summary>
        /// sigmaxx sup plate
        /// </summary>
        rtSigmaXXSupPlate = 700,
        /// <summary>
        /// sigmazz sup plate
        /// </summary>
        rtSigmaZZSupPlate = 701,
        /// <summary>
        /// sigmaxz sup plate
        /// </summary>
        rtSigmaXZSupPlate = 712,
        /// <summary>
        /// effective stress sup plate
        /// </summary>
        rtSigmaEffSupPlate = 702,
        /// <summary>
        /// stress 1 sup plate
        /// </summary>
        rtSigma1SupPlate = 706,
        /// <summary>
        /// stress 2 plate
        /// </summary>
        rtSigma2SupPlate = 707,
        /// <summary>
        /// stress 12 plate
        /// </summary>
        rtSigma12SupPlate = 708,

        /// <summary>
        /// sigmaxx inf plate
        /// </summary>
        rtSigmaXXInfPlate = 703,
        /// <summary>
        /// sigmazz inf plate
        /// </summary>
        rtSigmaZZInfPlate = 704,
        /// <summary>
        /// sigmaxz inf plate
        /// </summary>
        rtSigmaXZInfPlate = 713,
        /// <summary>
        /// effective stress inf plate
        /// </summary>
        rtSigmaEffInfPlate = 705,
        /// <summary>
        /// stress 1 inf plate
        /// </summary>
        rtSigma1InfPlate = 709,
        /// <summary>
        /// stress 2 inf plate
        /// </summary>
        rtSigma2InfPlate = 710,
        /// <summary>
        /// stress 12 inf plate
        /// </summary>
        rtSigma12InfPlate = 711};
}
