using System;
using GalreTia.Gateway.Client;

namespace GalreTia.MVVM.UBSM.Analysis.Results
{
    /// <summary>
    /// Class MVVM MeshMap
    /// </summary>
    public class MeshMap : NotifyObject<GalreTia.UBSM.Analysis.Results.MeshMap>, IEquatable<MeshMap>
    {
        /// <summary>
        /// Equals method.
        /// </summary>
        /// <param name="other">The other object to compare to.</param>
        public bool Equals(MeshMap other) { return Data.Equals(other.Data); }

        /// <summary>
        /// NodeMap property.
        /// </summary>
        public Gateway.Client.ObservableNotifyCollection<NodeMappingItem, GalreTia.UBSM.Analysis.Results.NodeMappingItem> NodeMap { get; private set; }
        /// <summary>
        /// Line2Map property.
        /// </summary>
        public Gateway.Client.ObservableNotifyCollection<Line2MappingItem, GalreTia.UBSM.Analysis.Results.Line2MappingItem> Line2Map { get; private set; }
        /// <summary>
        /// Line3Map property.
        /// </summary>
        public Gateway.Client.ObservableNotifyCollection<Line3MappingItem, GalreTia.UBSM.Analysis.Results.Line3MappingItem> Line3Map { get; private set; }
        /// <summary>
        /// Triangle3Map property.
        /// </summary>
        public Gateway.Client.ObservableNotifyCollection<Triangle3MappingItem, GalreTia.UBSM.Analysis.Results.Triangle3MappingItem> Triangle3Map { get; private set; }
        /// <summary>
        /// Triangle6Map property.
        /// </summary>
        public Gateway.Client.ObservableNotifyCollection<Triangle6MappingItem, GalreTia.UBSM.Analysis.Results.Triangle6MappingItem> Triangle6Map { get; private set; }

    }
}
