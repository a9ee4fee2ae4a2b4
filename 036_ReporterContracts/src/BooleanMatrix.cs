/*
 * Wraps a jagged bool array as a serializable WCF data contract.
 */
using System.Runtime.Serialization;

namespace ReporterContracts {
    [DataContract ()]
    public class BooleanMatrix {
        [DataMember ()]
        public bool[][] Items { get; set; }
    }
}
