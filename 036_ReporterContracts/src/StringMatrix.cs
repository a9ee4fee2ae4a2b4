/*
 * Wraps a jagged string array as a serializable WCF data contract.
 */
using System.Runtime.Serialization;

namespace ReporterContracts {
    [DataContract ()]
    public class StringMatrix {
        [DataMember ()]
        public string[][] Items { get; set; }
    }
}
