/*
 * Wraps a jagged double array as a serializable WCF data contract.
 */
using System.Runtime.Serialization;

namespace ReporterContracts {
    [DataContract ()]
    public class DoubleMatrix {
        [DataMember ()]
        public double[][] Items { get; set; }
    }
}
