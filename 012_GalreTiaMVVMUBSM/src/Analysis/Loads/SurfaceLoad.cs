/*
 * Wraps a surface load: ReferenceType and ReferenceID are stored as a pair, three Vector2 points
 * and three Vector3 values are nested wrappers, and LoadType is kept with the data. Scalar setters
 * write the wrapped data and notify; equality compares Data.
 */
using GalreTia.MVVM.UBSM.Math;
using System;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
    public class SurfaceLoad : NotifyObject<GalreTia.UBSM.Analysis.Loads.SurfaceLoad>, IEquatable<SurfaceLoad>
    {
        public bool Equals(SurfaceLoad other)
        {
            return (Data.Equals(other.Data));
        }

        public GalreTia.UBSM.Analysis.Loads.GeometryReferenceType ReferenceType
        {
            get { return _data.ReferenceType; }
            set
            {
                _data.ReferenceType = value;
                OnPropertyChanged("ReferenceType");
            }
        }
        public int ReferenceID
        {
            get { return _data.ReferenceID; }
            set
            {
                _data.ReferenceID = value;
                OnPropertyChanged("ReferenceID");
            }
        }

        /// <summary>
        /// P1 to P3 are two-component and F1 to F3 three-component wrappers; their setters are
        /// private, so callers edit their contents rather than replace them.
        /// </summary>
        public Vector2 P1 { get; private set; }

        public Vector3 F1 { get; private set; }

        public Vector2 P2 { get; private set; }

        public Vector3 F2 { get; private set; }

        public Vector2 P3 { get; private set; }

        public Vector3 F3 { get; private set; }

        public GalreTia.UBSM.Analysis.Loads.SurfaceLoadType LoadType
        {
            get { return _data.LoadType; }
            set
            {
                _data.LoadType = value;
                OnPropertyChanged("LoadType");
            }
        }

    }
}
