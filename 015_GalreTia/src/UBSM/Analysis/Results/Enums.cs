using System;

namespace GalreTia.UBSM.Analysis.Results
{
    /// <summary>
    /// Type of result.
    /// </summary>
    public enum ResultType
    {
        /// <summary>
        /// Explicit values keep result kinds stable when stored or exchanged; keep them fixed.
        /// </summary>
        LoadCase = 0,
        Combination = 1,
        DynamicMode = 2,
        BucklingMode = 3,
        ThermalSection = 4
    }

    /// <summary>
    /// Type of table output.
    /// </summary>
    public enum TableOutputType
    {
        /// <summary>
        /// Complete is the default of an unset field because it is declared first.
        /// </summary>
        Complete,
        Sub,
        Max,
        Min
    }
}
