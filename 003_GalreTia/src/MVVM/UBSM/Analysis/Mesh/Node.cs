using System;
using GalreTia.Gateway.Client;

namespace GalreTia.MVVM.UBSM.Analysis.Mesh
{
    /// <summary>
    /// Class MVVM Node
    /// </summary>
    public class Node : NotifyObject<GalreTia.UBSM.Analysis.Mesh.Node>, IEquatable<Node>
    {
        /// <summary>
        /// Equals method.
        /// </summary>
        /// <param name="other">The other object to compare to.</param>
        public bool Equals(Node other) { return Data.Equals(other.Data); }

        /// @copydoc GalreTia.UBSM.Analysis.Mesh.Mesh::ID 
        public int ID { get { return _data.ID; } set { _data.ID = value; OnPropertyChanged("ID"); } }
        /// <summary>
        /// Location property.
        /// </summary>
        public MVVM.UBSM.Math.Vector3 Location { get; private set; }

    }
}
