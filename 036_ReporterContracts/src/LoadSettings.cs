/*
 * Serializable WCF data contract carrying three boolean load settings, returned by the report
 * service's GetLoadSettings operation.
 */
using System.Runtime.Serialization;

namespace ReporterContracts {
    [DataContract ()]
    public class LoadSettings {
        [DataMember ()]
        public bool IsOn { get; set; }
        [DataMember ()]
        public bool LoadCases { get; set; }
        [DataMember ()]
        public bool Combinations { get; set; }
    }
}
