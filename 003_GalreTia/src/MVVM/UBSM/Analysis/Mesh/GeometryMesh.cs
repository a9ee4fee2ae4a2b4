using System;
using GalreTia.Gateway.Client;

namespace GalreTia.MVVM.UBSM.Analysis.Mesh
{
    /// <summary>
    /// Class MVVM GeometryMesh
    /// </summary>
    public class GeometryMesh : NotifyObject<GalreTia.UBSM.Analysis.Mesh.GeometryMesh>, IEquatable<GeometryMesh>
    {
        /// <summary>
        /// Equals method.
        /// </summary>
        /// <param name="other">The other object to compare to.</param>
        public bool Equals(GeometryMesh other) { return Data.Equals(other.Data); }



        /// @copydoc GalreTia.UBSM.Analysis.Mesh.Mesh::ID 
        public int ID { get { return _data.ID; } set { _data.ID = value; OnPropertyChanged("ID"); } }

        /// @copydoc GalreTia.UBSM.Analysis.Mesh.Mesh::Nodes 
        public Gateway.Client.ObservableNotifyCollection<Node, GalreTia.UBSM.Analysis.Mesh.Node> Nodes { get; private set; }
        /// <summary>
        /// Lines property.
        /// </summary>
        public Gateway.Client.ObservableNotifyCollection<Line2, GalreTia.UBSM.Analysis.Mesh.Line2> Lines { get; private set; }
        /// <summary>
        /// QuadraticLines property.
        /// </summary>
        public Gateway.Client.ObservableNotifyCollection<Line3, GalreTia.UBSM.Analysis.Mesh.Line3> QuadraticLines { get; private set; }
        /// @copydoc GalreTia.UBSM.Analysis.Mesh.Mesh::Triangles 
        public Gateway.Client.ObservableNotifyCollection<Triangle3, GalreTia.UBSM.Analysis.Mesh.Triangle3> Triangles { get; private set; }
        /// <summary>
        /// QuadraticTriangles property.
        /// </summary>
        public Gateway.Client.ObservableNotifyCollection<Triangle6, GalreTia.UBSM.Analysis.Mesh.Triangle6> QuadraticTriangles { get; private set; }
    }
}
