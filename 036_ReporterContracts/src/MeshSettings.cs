/*
 * WCF data contract of four boolean mesh flags returned by GetMeshSettings: IsOn plus flags for
 * nodes, lines and triangles.
 */
using System.Runtime.Serialization;

namespace ReporterContracts {
    [DataContract ()]
    public class MeshSettings {
        [DataMember ()]
        public bool IsOn { get; set; }
        [DataMember ()]
        public bool Nodes { get; set; }
        [DataMember ()]
        public bool Lines { get; set; }
        [DataMember ()]
        public bool Triangles { get; set; }
    }
}
