/*
 * Binds mesh settings: ElementType reads and writes the wrapped data and notifies on each set, IDs
 * is a collection of int wrappers, and MeshSettings holds key-value options. Equality compares
 * Data.
 */
using GalreTia.MVVM.UBSM.General;
using GalreTia.MVVM.UBSM.Math;
using GalreTia.UBSM.Analysis.Geometry;
using System;

namespace GalreTia.MVVM.UBSM.Analysis.Mesh
{
    public class Settings : NotifyObject<GalreTia.UBSM.Analysis.Mesh.Settings>, IEquatable<Settings>
    {
        public bool Equals(Settings other)
        {
            return (Data.Equals(other.Data));
        }

        public AnalysisElementType ElementType
        {
            get { return _data.ElementType; }
            set
            {
                _data.ElementType = value;
                OnPropertyChanged("ElementType");
            }
        }
        public ObservableNotifyCollection<intNotifyObject,int> IDs { get; private set; }
        public KeyValues MeshSettings { get; private set; }

    }
}
