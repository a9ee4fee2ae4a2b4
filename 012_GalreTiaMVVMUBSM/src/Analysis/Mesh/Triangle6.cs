/*
 * Wraps a six-node triangle element: an ID, node IDs Node1 to Node3, Node12, Node23 and Node31,
 * and a local coordinate system. Each scalar setter writes the wrapped data and raises a
 * notification named after the property.
 */
using GalreTia.MVVM.UBSM.Math;
using System;
using GalreTia.UBSM;

namespace GalreTia.MVVM.UBSM.Analysis.Mesh
{
    public class Triangle6 : NotifyObject<GalreTia.UBSM.Analysis.Mesh.Triangle6>, IEquatable<Triangle6>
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

        /// <summary>
        /// Equality uses the wrapped Data, so two wrappers built over equal data compare equal even
        /// as different objects.
        /// </summary>
        public bool Equals(Triangle6 other)
        {
            return (Data.Equals(other.Data));
        }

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

        /// <summary>
        /// Node12, Node23 and Node31 are separate ints set independently; no code here derives them
        /// from the first three nodes or checks they are distinct.
        /// </summary>
        public int Node12
        {
            get { return _data.Node12; }
            set
            {
                _data.Node12 = value;
                OnPropertyChanged("Node12");
            }
        }

        public int Node23
        {
            get { return _data.Node23; }
            set
            {
                _data.Node23 = value;
                OnPropertyChanged("Node23");
            }
        }

        public int Node31
        {
            get { return _data.Node31; }
            set
            {
                _data.Node31 = value;
                OnPropertyChanged("Node31");
            }
        }

        public CoordinateSystem LocalCS { get; private set; }

    }
}
