using System;
using GalreTia.Gateway.Client;

namespace GalreTia.MVVM.UBSM.Analysis.Mesh
{
    /// <summary>
    /// Class MVVM Triangle3
    /// </summary>
    public class Triangle3 : NotifyObject<GalreTia.UBSM.Analysis.Mesh.Triangle3>, IEquatable<Triangle3>
    {
        /// <summary>
        /// Equals method.
        /// </summary>
        /// <param name="other">The other object to compare to.</param>
        public bool Equals(Triangle3 other) { return Data.Equals(other.Data); }

        /// <summary>
        /// ID property.
        /// </summary>
        public int ID { get { return _data.ID; } set { _data.ID = value; OnPropertyChanged("ID"); } }
        /// <summary>
        /// Node1 property.
        /// </summary>
        public int Node1 { get { return _data.Node1; } set { _data.Node1 = value; OnPropertyChanged("Node1"); } }
        /// <summary>
        /// Node2 property.
        /// </summary>
        public int Node2 { get { return _data.Node2; } set { _data.Node2 = value; OnPropertyChanged("Node2"); } }
        /// <summary>
        /// Node3 property.
        /// </summary>
        public int Node3 { get { return _data.Node3; } set { _data.Node3 = value; OnPropertyChanged("Node3"); } }
        /// <summary>
        /// LocalCS property.
        /// </summary>
        public MVVM.UBSM.Math.CoordinateSystem LocalCS { get; private set; }

    }
}
