/*
 * Wraps a two-node line element of the mesh: an ID, a rigid link flag, two node IDs and a local
 * coordinate system. Scalar setters write the wrapped data and notify; equality compares Data.
 */
using GalreTia.MVVM.UBSM.Math;
using System;
using GalreTia.UBSM;

namespace GalreTia.MVVM.UBSM.Analysis.Mesh
{
    public class Line2 : NotifyObject<GalreTia.UBSM.Analysis.Mesh.Line2>, IEquatable<Line2>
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

        public bool Equals(Line2 other)
        {
            return (Data.Equals(other.Data));
        }

        /// <summary>
        /// Node1 and Node2 hold node IDs as plain ints; nothing here checks that they differ or
        /// that such nodes exist.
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

        public CoordinateSystem LocalCS { get; private set; }

    }
}
