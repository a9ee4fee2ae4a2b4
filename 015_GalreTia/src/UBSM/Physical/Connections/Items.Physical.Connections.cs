/*
 * Groups string key constants under Information.KeyVal, and each value repeats its identifier. The
 * outer class carries no data, and its constructor does nothing.
 */
using GalreTia.UBSM.Analysis.Results;

namespace GalreTia.UBSM.Physical.Connections
{
    public class Information
    {
        public Information()
        {
        }

        public static class KeyVal
        {
            public const string CalculationMethod = "CalculationMethod";

            public const string SteelStandard = "SteelStandard";
            public const string ConcreteStandard = "ConcreteStandard";

            public const string IsBracedStructure = "IsBracedStructure";

            public const string MinimumWeldSize = "MinimumWeldSize";

            /// <summary>
            /// Five bolt coefficient keys; being const, their text is compiled into every caller.
            /// </summary>
            public const string BoltCoefficientE1 = "BoltCoefficientE1";
            public const string BoltCoefficientP1 = "BoltCoefficientP1";
            public const string BoltCoefficientE2 = "BoltCoefficientE2";
            public const string BoltCoefficientP2 = "BoltCoefficientP2";
            public const string BoltCoefficientL = "BoltCoefficientL";
        }
    }
}
