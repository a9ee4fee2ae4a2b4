using System;
using GalreTia.Gateway.Client;
using GalreTia.MVVM.UBSM.General;

namespace GalreTia.MVVM.UBSM.Analysis.Results
{
    /// <summary>
    /// Class MVVM Table
    /// </summary>
    public class Table : NotifyObject<GalreTia.UBSM.Analysis.Results.Table>, IEquatable<Table>
    {
        /// <summary>
        /// Equals method.
        /// </summary>
        /// <param name="other">The other object to compare to.</param>
        public bool Equals(Table other) { return Data.Equals(other.Data); }

        /// <summary>
        /// OutputType property.
        /// </summary>
        public GalreTia.UBSM.Analysis.Results.TableOutputType OutputType { get { return _data.OutputType; } set { _data.OutputType = value; OnPropertyChanged("OutputType"); } }
        /// <summary>
        /// Name property.
        /// </summary>
        public AliasedString Name { get; private set; }
        /// <summary>
        /// RelativePath property.
        /// </summary>
        public string RelativePath { get { return _data.RelativePath; } set { _data.RelativePath = value; OnPropertyChanged("RelativePath"); } }
    }
}
