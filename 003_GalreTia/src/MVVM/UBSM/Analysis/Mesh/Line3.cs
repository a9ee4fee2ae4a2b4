using System;
using GalreTia.Gateway.Client;

namespace GalreTia.MVVM.UBSM.Analysis.Mesh
{
    /// <summary>
    /// Class MVVM Line3
    /// </summary>
    public class Line3 : NotifyObject<GalreTia.UBSM.Analysis.Mesh.Line3>, IEquatable<Line3>
    {
        /// <summary>
        /// Equals method.
        /// </summary>
        /// <param name="other">The other object to compare to.</param>
        public bool Equals(Line3 other) { return Data.Equals(other.Data); }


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
        /// Node12 property.
        /// </summary>
        public int Node12 { get { return _data.Node12; } set { _data.Node12 = value; OnPropertyChanged("Node12"); } }
        /// <summary>
        /// LocalCS property.
        /// </summary>
        public MVVM.UBSM.Math.CoordinateSystem LocalCS { get; private set; }

    }
}
