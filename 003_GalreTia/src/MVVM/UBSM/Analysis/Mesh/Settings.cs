using System;
using GalreTia.Gateway.Client;
using GalreTia.MVVM.UBSM.General;

namespace GalreTia.MVVM.UBSM.Analysis.Mesh
{
    /// <summary>
    /// Class MVVM Settings
    /// </summary>
    public class Settings : NotifyObject<GalreTia.UBSM.Analysis.Mesh.Settings>, IEquatable<Settings>
    {
        /// <summary>
        /// Equals method.
        /// </summary>
        /// <param name="other">The other object to compare to.</param>
        public bool Equals(Settings other) { return Data.Equals(other.Data); }

        /// <summary>
        /// ElementType property.
        /// </summary>
        public GalreTia.UBSM.Analysis.Geometry.AnalysisElementType ElementType { get { return _data.ElementType; } set { _data.ElementType = value; OnPropertyChanged("ElementType"); } }

        /// <summary>
        /// IDs property.
        /// </summary>
        public Gateway.Client.ObservableNotifyCollection<Gateway.Client.intDataObject, int> IDs { get; private set; }
        /// <summary>
        /// MeshSettings property.
        /// </summary>
        public MVVM.UBSM.General.KeyValues MeshSettings { get; private set; }

    }
}
