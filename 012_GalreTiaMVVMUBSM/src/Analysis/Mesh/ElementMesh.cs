using GalreTia.UBSM.Analysis.Geometry;
using System;

namespace GalreTia.MVVM.UBSM.Analysis.Mesh
{
    /// <summary>
    /// Represents an encapsulated <see cref="UBSM.Analysis.Mesh.ElementMesh"/> for the mvvm model.
    /// </summary>
    public class ElementMesh : NotifyObject<GalreTia.UBSM.Analysis.Mesh.ElementMesh>, IEquatable<ElementMesh>
    {
        #region Equality
        /// <summary>
        /// Determines whether the specified <see cref="ElementMesh" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="UBSM.Analysis.Mesh.ElementMesh" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="ElementMesh" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(ElementMesh other) => Data.Equals(other.Data);
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the type of the analysis element the mesh belongs to.
        /// </summary>
        public AnalysisElementType ElementType
        {
            // Element type and ID together identify the owner; the same ID may occur for different
            // types.
            get => _data.ElementType;
            set
            {
                // Changing the type alone moves the mesh to a different element with the same ID.
                _data.ElementType = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the ID of the analysis element the mesh belongs to.
        /// </summary>
        public int ElementID
        {
            get => _data.ElementID;
            set
            {
                // The ID is stored as given and is not checked against the analysis model.
                _data.ElementID = value;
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
