namespace DiamondsLibrary.Loads.Combinations
{
    /// <summary>
    /// Combination category classes
    /// </summary>
    public enum CombinationCategory
    {
        /// <summary>
        /// Load Combinations
        /// </summary>
        LoadCombination,
        /// <summary>
        /// Dynamic Mode Eigen Vectors
        /// </summary>
        DynamicMode,
        /// <summary>
        /// Combination in Time
        /// </summary>
        CombinationInTime
    };

    /// <summary>
    /// Combination types
    /// </summary>
    public enum CombinationType
    {
        /// <summary>
        /// no specific type
        /// </summary>
        NoType,
        /// <summary>
        /// Rare
        /// </summary>
        Rare,
        /// <summary>
        /// Quasi-Permanent
        /// </summary>
        QuasiPermanent,
        /// <summary>
        /// Fundamental
        /// </summary>
        Fundamental,
        /// <summary>
        /// Frequent
        /// </summary>
        Frequent,
        /// <summary>
        /// Mode Shape
        /// </summary>
        Mode,
        /// <summary>
        /// AISC strength check
        /// </summary>
        AISCStrength,
        /// <summary>
        /// Accidential
        /// </summary>
        Accidental,
        /// <summary>
        /// Information
        /// </summary>
        Info,
        /// <summary>
        /// Time calculation
        /// </summary>
        Time,
        /// <summary>
        /// Fire
        /// </summary>
        Fire,
        /// <summary>
        /// AISC Stress
        /// </summary>
        AISCStress,
        /// <summary>
        /// AISC Fire
        /// </summary>
        AISCFire
    };

    /// <summary>
    /// Group of limit states
    /// </summary>
    public enum LimitState
    {
        /// <summary>
        /// Serviceability Limit State
        /// </summary>
        GGT,
        /// <summary>
        /// Ultimate Limit State
        /// </summary>
        UGT,
        /// <summary>
        /// Load Case
        /// </summary>
        LoadCase,
        /// <summary>
        /// Eigen Vector
        /// </summary>
        EigenVector,
        /// <summary>
        /// Dynamic Load
        /// </summary>
        DynamicLoad,
        /// <summary>
        /// Dynamic Mode
        /// </summary>
        DynamicMode,
        /// <summary>
        /// Seismic Load
        /// </summary>
        SeismicLoad,
        /// <summary>
        /// Undefined Result
        /// </summary>
        NoResult,
        /// <summary>
        /// Total reinforcement for all the limit states
        /// </summary>
        Reinforcement
    };

}
