/*
 * Wraps a three-node triangle element: an ID, three node IDs and a local coordinate system. Each
 * scalar setter writes the wrapped data and raises a notification under its own name; equality
 * compares Data.
 */
using GalreTia.MVVM.UBSM.Math;
using System;
using GalreTia.UBSM;

namespace GalreTia.MVVM.UBSM.Analysis.Mesh
{
    public class Triangle3 : NotifyObject<GalreTia.UBSM.Analysis.Mesh.Triangle3>, IEquatable<Triangle3>
    {
        public int ID
        {
            get { return _data.ID; }
            set
            {
                _data.ID = value;
                OnPropertyChanged("ID");
            }
        }

        public bool Equals(Triangle3 other)
        {
            return (Data.Equals(other.Data));
        }

        /// <summary>
        /// Node IDs are stored as given; their order and whether they form a valid triangle are not
        /// checked here.
        /// </summary>
        public int Node1
        {
            get { return _data.Node1; }
            set
            {
                _data.Node1 = value;
                OnPropertyChanged("Node1");
            }
        }

        public int Node2
        {
            get { return _data.Node2; }
            set
            {
                _data.Node2 = value;
                OnPropertyChanged("Node2");
            }
        }

        public int Node3
        {
            get { return _data.Node3; }
            set
            {
                _data.Node3 = value;
                OnPropertyChanged("Node3");
            }
        }

        public CoordinateSystem LocalCS { get; private set; }

    }
}
