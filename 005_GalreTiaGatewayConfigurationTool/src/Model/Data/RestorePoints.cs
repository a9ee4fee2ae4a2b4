using System.Collections.ObjectModel;
using GalreTia.Gateway.ConfigurationTool.Model.Library;
using GalreTia.MVVM;

namespace GalreTia.Gateway.ConfigurationTool.Model.Data
{
    /// <summary>
    /// The restore points (database backups) the server keeps.
    /// </summary>
    public class RestorePoints : Notifier
    {
        public ObservableCollection<DatabaseBackup> Backups { get; } = new ObservableCollection<DatabaseBackup>();
    }
}
