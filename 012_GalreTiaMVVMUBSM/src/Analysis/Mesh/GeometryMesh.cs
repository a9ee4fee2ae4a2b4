using System;

namespace GalreTia.MVVM.UBSM.Analysis.Mesh
{
    /// <summary>
    /// Represents an encapsulated <see cref="UBSM.Analysis.Mesh.GeometryMesh"/> for the mvvm model.
    /// </summary>
    public class GeometryMesh : NotifyObject<GalreTia.UBSM.Analysis.Mesh.GeometryMesh>, IEquatable<GeometryMesh>
    {
        #region Equality
        /// <summary>
        /// Determines whether the specified <see cref="GeometryMesh" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="UBSM.Analysis.Mesh.GeometryMesh" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="GeometryMesh" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(GeometryMesh other) => Data.Equals(other.Data);
        #endregion

        #region Properties

        /// <summary>
        /// Gets the ID of the mesh.
        /// </summary>
        public int ID
        {
            // The getter and setter pass straight through to the wrapped data; the setter is
            // public despite the summary saying it only gets.
            get => _data.ID;
            set
            {
                // The ID is stored unchecked; meshes referring to it by number must be kept in
                // step.
                _data.ID = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the element mesh collection.
        /// </summary>
        public ObservableNotifyCollection<ElementMesh, GalreTia.UBSM.Analysis.Mesh.ElementMesh> ElementMeshes { get; private set; }

        #endregion
    }
}
