/*
 * View model for database restore points. It lists existing backups through a search engine over
 * the model's backup collection, keeps a blank draft backup for the create form, and exposes async
 * commands to create, restore, delete and factory-reset databases. The selected backup is
 * remembered by its timestamp and found again when the search engine asks for the selection back.
 * The restore and reset commands set the model's ResettingDatabases flag while they run and clear
 * it in a finally block, so it is cleared even when the work throws.
 */
using GalreTia.Gateway.ConfigurationTool.Model;
using AdminRef = GalreTia.Gateway.ConfigurationTool.Model.AdminRef;
using GalreTia.Gateway.ConfigurationTool.Model.Library;
using GalreTia.MVVM;
using static GalreTia.MVVM.PropertyChangedEventArgsWithTracking;
using GalreTia.MVVM.Services;
using GalreTia.WPF.Library;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace GalreTia.Gateway.ConfigurationTool.ViewModel
{
    public class BackupVM : ViewModelBase
    {
        private enum Database { Authentication, Exchange, Gateway, UBSM }

        /// <summary>
        /// Timestamp of the last selected backup. It serves as the backup's identity when
        /// re-selecting, so RestoreSelection picks the first result with an equal timestamp.
        /// </summary>
        private DateTime _selbackup;
        private DatabaseBackup _sel;
        private DatabaseBackup _new;

        public SearchEngine<DatabaseBackup> Search { get; private set; }

        /// <summary>
        /// The setter also raises CanDeleteSelected, because that value is derived from the
        /// selection.
        /// </summary>
        public DatabaseBackup Selected
        {
            get => _sel;
            set
            {
                _sel = value;
                this.OnPropertyChanged(nameof(Selected));
                this.OnPropertyChanged(nameof(CanDeleteSelected));
            }
        }
        public DatabaseBackup New
        {
            get => _new;
            set
            {
                _new = value;
                this.OnPropertyChanged(nameof(New));
            }
        }

        /// <summary>
        /// False when nothing is selected or when the selected backup is retained indefinitely.
        /// Only a non-null backup with RetainIndefinitely false can be deleted.
        /// </summary>
        public bool CanDeleteSelected
        {
            get
            {
                if (_sel == null) { return false; }
                return !_sel.RetainIndefinitely;
            }
        }

        CancellationTokenSource _cts;

        string _dbAction;
        public string DatabaseAction
        {
            get { return _dbAction; }
            set
            {
                _dbAction = value;
                this.OnPropertyChanged(nameof(DatabaseAction));
            }
        }

        public BackupVM()
        {
            // show the processing graphic if the server is not running
            if (Model.Clients.IsRunning == false)
            {
                Visible = true;
            }

            InitializeNewBackup();

            // Every backup passes the filter, and results are sorted on TimeStamp. The source is
            // the model's live backup collection, not a copy made here.
            Search = new SearchEngine<DatabaseBackup>(item => true,
                new SearchEngine<DatabaseBackup>.SortParameter(nameof(DatabaseBackup.TimeStamp), false))
            { Source = Model.RestorePoints.Backups };

            // The search engine calls these two actions to save and then re-apply the selection by
            // timestamp.
            Search.RememberSelectionAction = new Action(BackupSelection);
            Search.RestoreSelectionAction = new Action(RestoreSelection);
        }

        private IAsyncCommand _createnewcmd;
        public IAsyncCommand CreateCommand
        {
            get
            {
                if (_createnewcmd == null)
                {
                    // Clears DatabaseAction, saves the draft through the model, then replaces the
                    // draft with a blank one. The command reports true unless cancellation was
                    // requested. It can run only when the draft's Name and its Aliases are
                    // non-null and the default name has non-whitespace text. For example, "" or "
                    // " disables it, so it stays disabled after each create until a name is typed.
                    _createnewcmd = new AsyncRelayCommand<bool>(async (p, ct) =>
                    {
                        DatabaseAction = "";
                        await Model.CreateRestorePointAsync(_new);
                        InitializeNewBackup();

                        return !ct.IsCancellationRequested;

                    }, (p) => _new.Name != null && _new.Name.Aliases != null && !string.IsNullOrWhiteSpace(_new.Name.Default));
                }
                return _createnewcmd;
            }
        }

        IAsyncCommand _restoredbcmd;
        public IAsyncCommand RestoreCommand
        {
            get
            {
                if (_restoredbcmd == null)
                {
                    _restoredbcmd = new AsyncRelayCommand<bool>(async (p, ct) =>
                    {
                        // The type check is exact, so a subclass of DatabaseBackup is not
                        // restored. A null or other parameter skips the restore but still reports
                        // true unless cancelled.
                        if (p != null && p.GetType() == typeof(DatabaseBackup))
                        {
                            Model.ResettingDatabases = true;
                            try
                            {
                                await Model.RestoreDatabaseAsync(p as DatabaseBackup);
                            }
                            finally
                            {
                                Model.ResettingDatabases = false;
                            }
                        }

                        return !ct.IsCancellationRequested;
                    });
                }
                return _restoredbcmd;
            }
        }

        IAsyncCommand _deleteBackupCommand;
        public IAsyncCommand DeleteBackupCommand
        {
            get
            {
                if (_deleteBackupCommand == null)
                {
                    _deleteBackupCommand = new AsyncRelayCommand<bool>(async (p, ct) =>
                    {
                        // Deletion is expressed by flagging the backup and then saving the restore
                        // points; the backup is not removed from the collection here. A parameter
                        // that is not a DatabaseBackup returns false without saving.
                        if (p is DatabaseBackup dbp)
                        {
                            dbp.DeleteRequested = true;
                        }
                        else { return false; }

                        await Model.SaveRestorePoints();

                        return !ct.IsCancellationRequested;
                    });
                }
                return _deleteBackupCommand;
            }
        }

        IAsyncCommand _resetcmd;
        public IAsyncCommand ResetDbCommand
        {
            get
            {
                if (_resetcmd == null)
                {
                    // Runs the factory reset first, then logs in again, then refreshes users and
                    // teams. Exceptions from the reset are caught inside
                    // RestoreFactorySettingsAsync, so the login and refresh still run after a
                    // failed reset.
                    _resetcmd = new AsyncRelayCommand<bool>(async (p, ct) =>
                    {
                        Model.ResettingDatabases = true;
                        try
                        {
                            await RestoreFactorySettingsAsync();
                            await Model.TryLoginAsync();
                            await Model.RefreshUsersAndTeams();
                        }
                        finally
                        {
                            Model.ResettingDatabases = false;
                        }

                        return !ct.IsCancellationRequested;
                    }, (p) => true);
                }
                return _resetcmd;
            }
        }

        /// <summary>
        /// Records the timestamp only when there is a selection. Otherwise the previously
        /// remembered timestamp is kept.
        /// </summary>
        public void BackupSelection()
        {
            if (Selected != null)
            {
                _selbackup = Selected.TimeStamp;
            }
        }
        /// <summary>
        /// Scans Results linearly and stops at the first backup whose timestamp matches. If none
        /// matches, Selected is left unchanged.
        /// </summary>
        public void RestoreSelection()
        {
            bool found = false;
            int i = 0;
            while (found == false && i < Search.Results.Count)
            {
                DatabaseBackup db = Search.Results[i++];
                found = db.TimeStamp == _selbackup;
                if (found)
                {
                    Selected = db;
                }
            }
        }

        /// <summary>
        /// The draft has an empty default name and description, empty alias lists, manual backup
        /// type and no indefinite retention. The empty name is what keeps CreateCommand disabled.
        /// </summary>
        private void InitializeNewBackup()
        {
            New = new DatabaseBackup()
            {
                Data = new AdminRef.DatabaseBackup()
                {
                    Name = new UBSM.General.AliasedString() { Default = "", Aliases = new List<UBSM.General.KeyStringValue>() },
                    Description = new UBSM.General.AliasedString() { Default = "", Aliases = new List<UBSM.General.KeyStringValue>() },
                    BackupType = AdminRef.DatabaseBackupType.Manual,
                    RetainIndefinitely = false
                }
            };
        }

        private async Task RestoreFactorySettingsAsync()
        {
            _cts = new CancellationTokenSource();

            // The reset and database refresh run on a thread-pool task. Any exception is caught
            // here and shown through the dispatcher, because the message box has to be displayed
            // on the UI thread.
            await Task.Run(async () =>
            {
                try
                {
                    await Model.ResetFactoryDatabase();
                    await Model.RefreshDB();
                }
                catch (Exception e)
                {
                    // Joins the exception message and the inner exception's text; concatenating a
                    // null inner exception adds nothing. When an inner exception exists, its
                    // message and text are appended again.
                    string exceptionmsg = e.Message + Environment.NewLine + e.InnerException + Environment.NewLine;
                    if (e.InnerException != null)
                    {
                        exceptionmsg += e.InnerException.Message + Environment.NewLine + e.InnerException + Environment.NewLine;
                    }
                    Provider.Dispatcher.Invoke(new Action(() =>
                        Provider.Messenger.Show("Exception", exceptionmsg, MessageBoxButton.OK, MessageBoxImage.Information, 350d, 160d)));
                }
            });
        }

        /// <summary>
        /// Localized labels for the view, read from the resource classes on every access.
        /// </summary>
        public string NameString => Languages.Admin.Admin.Name;
        public string DescriptionString => Languages.Admin.Admin.Description;
        public string RetainIndefinitelyString => Languages.Admin.Admin.RetainIndefinitely;
        public string BackupTypeString => Languages.Admin.Admin.BackupType;
        public string RestoreString => Languages.Admin.Admin.Restore;
        public string CreateRestorePointString => Languages.Admin.Admin.CreateRestorePoint;
        public string CreateString => Languages.Admin.Admin.Create;
        public string ConfirmRestoreString => Languages.Admin.Admin.ConfirmRestore;
        public string ConfirmDeleteBackupString => Languages.Admin.Admin.ConfirmDeleteBackup;
        public string ConfirmResetString => Languages.Admin.Admin.ConfirmReset;
        public string ResetDatabase => Languages.Database.Database.ResetDatabase;
        public string RestoreFactoryDatabase => Languages.Database.Database.RestoreFactoryDatabase;
        public string ResettingDatabaseTitle => Languages.Database.Database.ResettingDatabaseTitle;
        public string ResettingDatabase => Languages.Database.Database.ResettingDatabase;
        public string Authentication => Languages.Database.Database.Authentication;
        public string Libraries => Languages.Database.Database.Libraries;
        public string UnsavedChangesTitle => Languages.Database.Database.UnsavedChangesTitle;
        public string UnsavedChanges => Languages.Database.Database.UnsavedChanges;
        public string YesText => Localization.Controls.Yes;
        public string NoText => Localization.Controls.No;
        public string OkText => Localization.Controls.OK;
        public string CancelText => Localization.Controls.Cancel;
        public string CreationDateText => Languages.Database.Database.CreationDate;
        public string DeleteText => Languages.Database.Database.Delete;
        public string TypeText => Languages.Database.Database.Type;
        public string RetainText => Languages.Database.Database.Retain;

    }
}
