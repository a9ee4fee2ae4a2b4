using System;

namespace GalreTia.MVVM.UBSM.Analysis.Mesh
{
    /// <summary>
    /// Represents an encapsulated <see cref="UBSM.Analysis.Mesh.SectionMesh"/> for the mvvm model.
    /// </summary>
    public class SectionMesh : NotifyObject<GalreTia.UBSM.Analysis.Mesh.SectionMesh>, IEquatable<SectionMesh>
    {
        #region Equality
        /// <summary>
        /// Determines whether the specified <see cref="SectionMesh" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="UBSM.Analysis.Mesh.SectionMesh" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="SectionMesh" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(SectionMesh other) => Data.Equals(other.Data);
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the ID of the mesh.
        /// </summary>
        public int ID
        {
            // The integer ID is what a ResultSet's MeshID refers to, so changing it here breaks
            // existing result links.
            get => _data.ID;
            set
            {
                _data.ID = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the ID of the associated section.
        /// </summary>
        public Guid SectionID
        {
            // The section is referenced by Guid, matching the identifiers of physical objects.
            get => _data.SectionID;
            set
            {
                // No check is made that the section exists or that the mesh fits it.
                _data.SectionID = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the nodes collection.
        /// </summary>
        public ObservableNotifyCollection<Node, GalreTia.UBSM.Analysis.Mesh.Node> Nodes { get; private set; }

        /// <summary>
        /// Gets the line2 collection.
        /// </summary>
        public ObservableNotifyCollection<Line2, GalreTia.UBSM.Analysis.Mesh.Line2> Lines { get; private set; }

        /// <summary>
        /// Gets the line3 collection.
        /// </summary>
        public ObservableNotifyCollection<Line3, GalreTia.UBSM.Analysis.Mesh.Line3> QuadraticLines { get; private set; }

        /// <summary>
        /// Gets the triangle3 collection.
        /// </summary>
        public ObservableNotifyCollection<Triangle3, GalreTia.UBSM.Analysis.Mesh.Triangle3> Triangles { get; private set; }

        /// <summary>
        /// Gets the triangle6 collection.
        /// </summary>
        public ObservableNotifyCollection<Triangle6, GalreTia.UBSM.Analysis.Mesh.Triangle6> QuadraticTriangles { get; private set; }

        #endregion
    }
}
