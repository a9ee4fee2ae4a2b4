/*
 * Holds which design standard applies to concrete, stainless steel, steel and timber, each
 * starting as Eurocode. Any of them can be overridden from an analysis model's or settings
 * object's general key/value strings. For each material, InitStandards looks up a fixed key, and
 * UpdateStandard accepts the value only if it names a member of the standards enum. Otherwise the
 * current value is kept. Clone copies the four selections into a new instance.
 */
using System;
using System.Collections.Generic;
using GalreTia.UBSM.General;
using Stan = GalreTia.UBSM.General.Standards;

namespace GalreTia.UBSM.Tools
{
    [Serializable]
    public class AnalysisStandards
    {
        internal const Stan FallbackStandard = Stan.Eurocode;

        public Stan ConcreteStandard { get; set; }

        public Stan StainlessSteelStandard { get; set; }

        public Stan SteelStandard { get; set; }

        public Stan TimberStandard { get; set; }

        /// <summary>
        /// Both other constructors chain here first, so any material whose key is absent or invalid
        /// keeps Eurocode.
        /// </summary>
        public AnalysisStandards()
        {
            ConcreteStandard = Stan.Eurocode;
            StainlessSteelStandard = Stan.Eurocode;
            SteelStandard = Stan.Eurocode;
            TimberStandard = Stan.Eurocode;
        }

        /// <summary>
        /// The four properties are enum values, so the copy is fully independent of the source.
        /// </summary>
        public AnalysisStandards Clone()
        {
            return new AnalysisStandards
            {
                ConcreteStandard = ConcreteStandard,
                StainlessSteelStandard = StainlessSteelStandard,
                SteelStandard = SteelStandard,
                TimberStandard = TimberStandard
            };
        }

        /// <summary>
        /// A null model leaves all four standards at Eurocode; a model with null settings is
        /// handled the same way inside InitStandards.
        /// </summary>
        public AnalysisStandards(Analysis.Model analysisModel)
            : this()
        {
            if (analysisModel is null) { return; }

            InitStandards(analysisModel.AnalysisSettings);
        }

        public AnalysisStandards(Analysis.Settings analysisSettings)
            : this()
        {
            InitStandards(analysisSettings);
        }

        /// <summary>
        /// Each of the three null checks returns early and keeps the defaults already set by the
        /// parameterless constructor.
        /// </summary>
        private void InitStandards(Analysis.Settings analysisSettings)
        {
            if (analysisSettings?.General is null) { return; }
            var stringValues = analysisSettings.General.StringValues;
            if (stringValues is null) { return; }
            var allStandardNames = new List<string>(Enum.GetNames(typeof(Stan)));
            ConcreteStandard = UpdateStandard("ConcreteStandard", allStandardNames, stringValues, ConcreteStandard);
            StainlessSteelStandard = UpdateStandard("StainlessSteelStandard", allStandardNames, stringValues, StainlessSteelStandard);
            SteelStandard = UpdateStandard("SteelStandard", allStandardNames, stringValues, SteelStandard);
            TimberStandard = UpdateStandard("TimberStandard", allStandardNames, stringValues, TimberStandard);
        }

        /// <summary>
        /// The first non-null entry whose key matches wins, ignoring case, and later duplicates are
        /// ignored. The value must equal an enum name ignoring case, so numeric strings or a null
        /// value fall through and return the existing standard. For example, key "steelstandard"
        /// with value "EUROCODE" returns Stan.Eurocode.
        /// </summary>
        private static Stan UpdateStandard(string standardKey, List<string> allStandardNames, List<KeyStringValue> stringValues, Stan standard)
        {
            var standardIndex = stringValues.FindIndex(item => item != null && string.Equals(item.Key, standardKey, StringComparison.InvariantCultureIgnoreCase));
            if (standardIndex < 0) { return standard; }
            var standardItem = stringValues[standardIndex].Value;
            if (allStandardNames.Exists(item => string.Equals(item, standardItem, StringComparison.OrdinalIgnoreCase)))
            {
                return (Stan)Enum.Parse(typeof(Stan), standardItem, true);
            }
            return standard;
        }
    }
}
