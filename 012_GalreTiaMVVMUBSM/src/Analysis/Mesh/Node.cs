/*
 * Wraps one mesh node: an int ID that passes through to the wrapped data with a notification, and
 * a Location vector wrapper; two nodes are equal when their Data are equal.
 */
using GalreTia.MVVM.UBSM.General;
using GalreTia.MVVM.UBSM.Math;
using GalreTia.UBSM;
using System;

namespace GalreTia.MVVM.UBSM.Analysis.Mesh
{
    public class Node : NotifyObject<GalreTia.UBSM.Analysis.Mesh.Node>, IEquatable<Node>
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
        
        public bool Equals(Node other)
        {
            return (Data.Equals(other.Data));
        }

        public Vector3 Location { get; private set; }
    }
}
