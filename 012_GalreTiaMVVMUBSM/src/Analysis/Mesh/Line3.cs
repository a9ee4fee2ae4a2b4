/*
 * Wraps a three-node line element: ID, rigid link flag, node IDs Node1, Node2 and Node12, and a
 * local coordinate system, each scalar written to the wrapped data with a notification. Equality
 * compares Data.
 */
using GalreTia.MVVM.UBSM.Math;
using System;
using GalreTia.UBSM;

namespace GalreTia.MVVM.UBSM.Analysis.Mesh
{
    public class Line3 : NotifyObject<GalreTia.UBSM.Analysis.Mesh.Line3>, IEquatable<Line3>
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

        public bool IsRigidLink
        {
            get { return _data.IsRigidLink; }
            set
            {
                _data.IsRigidLink = value;
                OnPropertyChanged("IsRigidLink");
            }
        }

        public bool Equals(Line3 other)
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

        /// <summary>
        /// Node12 is a third node ID stored like the others; the three IDs are not checked against
        /// one another here.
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

        public CoordinateSystem LocalCS { get; private set; }

    }
}
