using System;
using System.Linq;

namespace GalreTia.MVVM.UBSM.Analysis.Results
{
    /// <summary>
    /// Represents an encapsulated <see cref="UBSM.Analysis.Results.MeshMap"/> for the mvvm model.
    /// </summary>
    public class MeshMap : NotifyObject<GalreTia.UBSM.Analysis.Results.MeshMap>, IEquatable<MeshMap>
    {
        #region Equality
        /// <summary>
        /// Determines whether the specified <see cref="MeshMap" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="UBSM.Analysis.Results.MeshMap" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="MeshMap" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(MeshMap other) => Data.Equals(other.Data);
        #endregion

        #region Properties

        /// <summary>
        /// Gets the node references from the mesh to the records in the result files.
        /// </summary>
        public ObservableNotifyCollection<NodeMappingItem, GalreTia.UBSM.Analysis.Results.NodeMappingItem> NodeMap { get; private set; }

        /// <summary>
        /// Gets the 'line2' references from the mesh to the records in the result files.
        /// </summary>
        public ObservableNotifyCollection<Line2MappingItem, GalreTia.UBSM.Analysis.Results.Line2MappingItem> Line2Map { get; private set; }

        /// <summary>
        /// Gets the 'line3' references from the mesh to the records in the result files.
        /// </summary>
        public ObservableNotifyCollection<Line3MappingItem, GalreTia.UBSM.Analysis.Results.Line3MappingItem> Line3Map { get; private set; }

        /// <summary>
        /// Gets the 'triangle3' references from the mesh to the records in the result files.
        /// </summary>
        public ObservableNotifyCollection<Triangle3MappingItem, GalreTia.UBSM.Analysis.Results.Triangle3MappingItem> Triangle3Map { get; private set; }

        /// <summary>
        /// Gets the 'triangle6' references from the mesh to the records in the result files.
        /// </summary>
        public ObservableNotifyCollection<Triangle6MappingItem, GalreTia.UBSM.Analysis.Results.Triangle6MappingItem> Triangle6Map { get; private set; }
        #endregion
    }
}
