using System;
using GalreTia.Gateway.ConfigurationTool.Model.AdminRef;
using GalreTia.MVVM;
using GalreTia.UBSM.General;

namespace GalreTia.Gateway.ConfigurationTool.Model.Library
{
    /// <summary>
    /// A restore point of the Gateway server's databases, with change notification.
    /// </summary>
    public class DatabaseBackup : NotifyObject<AdminRef.DatabaseBackup>
    {
        public AliasedString Name { get { return _data.Name; } set { _data.Name = value; OnPropertyChanged(nameof(Name)); } }
        /// <summary>
        /// The default text of the name, for the views to edit (the name's text is a field).
        /// </summary>
        public string DefaultName { get { return _data.Name?.Default; } set { _data.Name.Default = value; OnPropertyChanged(nameof(DefaultName)); } }
        public AliasedString Description { get { return _data.Description; } set { _data.Description = value; OnPropertyChanged(nameof(Description)); } }
        public DatabaseBackupType BackupType { get { return _data.BackupType; } set { _data.BackupType = value; OnPropertyChanged(nameof(BackupType)); } }
        public bool RetainIndefinitely { get { return _data.RetainIndefinitely; } set { _data.RetainIndefinitely = value; OnPropertyChanged(nameof(RetainIndefinitely)); } }
        public DateTime TimeStamp { get { return _data.TimeStamp; } set { _data.TimeStamp = value; OnPropertyChanged(nameof(TimeStamp)); } }
        public bool DeleteRequested { get { return _data.DeleteRequested; } set { _data.DeleteRequested = value; OnPropertyChanged(nameof(DeleteRequested)); } }
    }
}
