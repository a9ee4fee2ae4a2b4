/*
 * WCF data contract returned by GetSoilSettings: an IsOn flag, selected node numbers, and four
 * boolean display flags.
 */
using System.Runtime.Serialization;

namespace ReporterContracts {
    [DataContract ()]
    public class SoilSettings {
        [DataMember ()]
        public bool IsOn { get; set; }
        /// <summary>
        /// Defaults to null, and a null array stays null across serialization.
        /// </summary>
        [DataMember ()]
        public int[] SelectedNodes { get; set; }
        [DataMember ()]
        public bool ShowLayers { get; set; }
        [DataMember ()]
        public bool ShowStresses { get; set; }
        [DataMember ()]
        public bool ShowSprings { get; set; }
        [DataMember ()]
        public bool ShowSettlement { get; set; }
    }
}
