using System;
using GalreTia.Gateway.Client;

namespace GalreTia.MVVM.UBSM.Analysis.Mesh
{
    /// <summary>
    /// Class MVVM Triangle6
    /// </summary>
    public class Triangle6 : NotifyObject<GalreTia.UBSM.Analysis.Mesh.Triangle6>, IEquatable<Triangle6>
    {
        /// <summary>
        /// Equals method.
        /// </summary>
        /// <param name="other">The other object to compare to.</param>
        public bool Equals(Triangle6 other) { return Data.Equals(other.Data); }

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
        /// Node12 property.
        /// </summary>
        public int Node12 { get { return _data.Node12; } set { _data.Node12 = value; OnPropertyChanged("Node12"); } }
        /// <summary>
        /// Node23 property.
        /// </summary>
        public int Node23 { get { return _data.Node23; } set { _data.Node23 = value; OnPropertyChanged("Node23"); } }
        /// <summary>
        /// Node31 property.
        /// </summary>
        public int Node31 { get { return _data.Node31; } set { _data.Node31 = value; OnPropertyChanged("Node31"); } }
        /// <summary>
        /// LocalCS property.
        /// </summary>
        public MVVM.UBSM.Math.CoordinateSystem LocalCS { get; private set; }
    }
}
