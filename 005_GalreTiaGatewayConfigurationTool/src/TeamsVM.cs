using GalreTia.MVVM;
using static GalreTia.MVVM.PropertyChangedEventArgsWithTracking;
using GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Admin;
using GalreTia.Gateway.ConfigurationTool.Model.Library;
using GalreTia.Gateway.ConfigurationTool.Model.AdminRef;
using GalreTia.Instrumentation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

namespace GalreTia.Gateway.ConfigurationTool.ViewModel
{
    /// <summary>
    /// A viewmodel class for managing Teams.
    /// </summary>
    public class TeamsVM : ViewModelBase
    {
        /// <summary>
        /// A class for modeling a team's member.
        /// </summary>
        public class TeamMemberVM : Notifier, IComparable<TeamMemberVM>
        {
            /// <summary>
            /// The underlying member data.
            /// </summary>
            private TeamMember _tm;
            /// <summary>
            /// The user data of the represented user.
            /// </summary>
            private User _usr;

            /// <summary>
            /// Gets the underlying team member data.
            /// </summary>
            public TeamMember Data { get { return _tm; } }
            /// <summary>
            /// Gets the team member's user ID.
            /// </summary>
            public Guid UserID { get { return _usr.ID; } }
            /// <summary>
            /// Gets the team member's user name.
            /// </summary>
            public string UserName { get { return _usr.UserName; } }
            /// <summary>
            /// Gets or sets the team member's role.
            /// </summary>
            public TeamMemberRole Role 
            { 
                get
                {
                    return _tm.Role;
                }
                set
                {
                    _tm.Role = value;
                    // This writes through to the TeamMember that the team's member list holds, so
                    // a role change edits the model directly.
                    OnPropertyChanged("Role");
                }
            }

            /// <summary>
            /// Initializes a new <see cref="TeamMemberVM"/> object.
            /// </summary>
            /// <param name="tm">The underlying member data.</param>
            /// <param name="usr">The user data of the represented user.</param>
            public TeamMemberVM(TeamMember tm, User usr)
            {
                Initialize(tm, usr);
            }
            /// <summary>
            /// Initializes a new <see cref="TeamMemberVM"/> object.
            /// </summary>
            /// <param name="tm">The underlying member data.</param>
            /// <param name="usrlist">A list containing user information.</param>
            public TeamMemberVM(TeamMember tm, IEnumerable<User> usrlist)
            {
                User usr = null;
                int i = 0;

                // A linear scan that stops at the first user whose ID matches. If no user matches,
                // usr stays null and Initialize throws.
                while (usr == null && i < usrlist.Count())
                {
                    var u = usrlist.ElementAt(i++);
                    if (u.ID == tm.UserID)
                    {
                        usr = u;
                    }
                }
                Initialize(tm, usr);
            }

            /// <summary>
            /// Initializes the <see cref="TeamMemberVM"/> content.
            /// </summary>
            /// <param name="tm">The tm.</param>
            /// <param name="usr">The usr.</param>
            private void Initialize(TeamMember tm, User usr)
            {
                _tm = tm;
                _usr = usr;
                // Any change to the user is shown as a change of both UserID and UserName, so the
                // bindings stay current.
                _usr.PropertyChanged += (s, e) => {
                    OnPropertyChanged("UserID");
                    OnPropertyChanged("UserName");
                };
                NotifyAllPropertiesChanged();
            }

            /// <summary>
            /// Compare this instance to another of the type <see cref="TeamMemberVM"/>.
            /// </summary>
            /// <param name="other">The other instance.</param>
            /// <returns>-1 if this user is "less than" the other instance, 0 if they are 'equal'
            /// and 1 if the other instance is less than this one.</returns>
            public int CompareTo(TeamMemberVM other)
            {
                // The comparison is culture-sensitive by user name, and a null name sorts first.
                return string.Compare(UserName, other.UserName);
            }
        }

        /// <summary>
        /// The search engine for teams.
        /// </summary>
        public SearchEngine<Team> Search { get; private set; }
        /// <summary>
        /// Backup of the selected team.
        /// </summary>
        private Guid _seltmbackup;
        /// <summary>
        /// The selected team.
        /// </summary>
        private Team _seltm;
        /// <summary>
        /// Gets or sets the selected team.
        /// </summary>
        public Team SelectedTeam 
        {
            get
            {
                return _seltm;
            }
            set
            {
                // The old team is unhooked first, so that renaming a team that is no longer
                // selected is not recorded.
                if (_seltm != null)
                {
                    _seltm.PropertyChanged -= _seltm_PropertyChanged;
                }
                _seltm = value;
                if (_seltm != null)
                {
                    _seltm.PropertyChanged += _seltm_PropertyChanged;
                }

                // The member lists are rebuilt before SelectedTeam is raised, so bound views
                // already see the new team's members. A null team leaves the lists as they were.
                UpdateMemberLists();
                OnPropertyChanged("SelectedTeam");
            }
        }

        /// <summary>
        /// The enumeration of available roles.
        /// </summary>
        private TeamMemberRole[] _tmroles = { TeamMemberRole.Subscriber, TeamMemberRole.Contributor, TeamMemberRole.Administrator };
        /// <summary>
        /// Gets an enumeration of possible team roles.
        /// </summary>
        public TeamMemberRole[] TeamRoles { get { return _tmroles; } }
        /// <summary>
        /// Gets the list of potential team members.
        /// </summary>
        public ObservableCollection<TeamMemberVM> PotentialMembers { get; private set; }
        /// <summary>
        /// Gets a list containing all team members.
        /// </summary>
        public ObservableCollection<TeamMemberVM> Members { get; private set; }
        /// <summary>
        /// Gets a value indicating whether it's possible to add another member to the team.
        /// </summary>
        public bool CanAddMember
        {
            get
            {
                // When this is false, every user who is not banned is already a member.
                return PotentialMembers.Count > 0;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TeamsVM"/> class.
        /// </summary>
        public TeamsVM()
        {
            Search = new SearchEngine<Team>((Team tm) => {
                // An empty pattern matches every team. Contains is case-sensitive.
                string pattern = Search.Pattern;
                return pattern.Length == 0 || tm.Name.Contains(pattern);
            })
            {
                RememberSelectionAction = () =>
                {
                    // The selection is kept by team ID, so it survives the results list being
                    // rebuilt with the same team objects or new ones.
                    BackupSelection();
                },
                RestoreSelectionAction = () =>
                {
                    RestoreSelection();
                }
            };
            Search.Source = Model.UsersAndTeams.Teams;

            PotentialMembers = new ObservableCollection<TeamMemberVM>();
            PotentialMembers.CollectionChanged += PotentialMembers_CollectionChanged;
            Members = new ObservableCollection<TeamMemberVM>();
            Members.CollectionChanged += Members_CollectionChanged;
        }

        /// <summary>
        /// The command for adding a new team.
        /// </summary>
        private ICommand _addtmcmd;
        /// <summary>
        /// Gets the command for adding a new team.
        /// </summary>
        public ICommand AddTeamCommand 
        { 
            get
            {
                if (_addtmcmd == null)
                {
                    _addtmcmd = new RelayCommand((object p) =>
                    {
                        // The state is saved before the change, so undo returns to the list
                        // without the new team.
                        Model.UndoRedoUsersAndTeams.SaveState("AddTeam");
                        Team tm = new Team()
                        {
                            ID = Guid.NewGuid(),
                            Name = Admin.NewTeam
                        };
                        Model.UsersAndTeams.Teams.Add(tm);
                    });
                }
                return _addtmcmd;
            }
        }
        /// <summary>
        /// The command for adding a new member to the team.
        /// </summary>
        private ICommand _addmemcmd;
        /// <summary>
        /// Gets the command for adding a new member to the team.
        /// </summary>
        public ICommand AddMemberCommand
        {
            get
            {
                if (_addmemcmd == null)
                {
                    _addmemcmd = new RelayCommand((object p) => {
                        // The state is saved before the move, so undo restores the roster as it
                        // was.
                        Model.UndoRedoUsersAndTeams.SaveState("AddMember");
                        TeamMemberVM memvm = p as TeamMemberVM;
                        if (memvm != null)
                        {
                            PotentialMembers.Remove(memvm);
                            // Adding to Members also inserts the member's data into the selected
                            // team through Members_CollectionChanged.
                            Members.Add(memvm);
                        }
                    });
                }
                return _addmemcmd;
            }
        }
        /// <summary>
        /// The command of removing a team member from the roster.
        /// </summary>
        private ICommand _remmemcmd;
        /// <summary>
        /// Gets the command of removing a team member from the roster.
        /// </summary>
        public ICommand RemoveMemberCommand
        {
            get
            {
                if (_remmemcmd == null)
                {
                    _remmemcmd = new RelayCommand((object p) => {
                        // The state is saved before the removal, so undo brings the member back.
                        Model.UndoRedoUsersAndTeams.SaveState("DeleteMember");
                        TeamMemberVM memvm = p as TeamMemberVM;
                        if (p != null)
                        {
                            Members.Remove(memvm);
                            // The same view object returns to the potential list and keeps the
                            // role it had.
                            PotentialMembers.Add(memvm);
                        }
                    },
                    (object p) => p != null);
                }
                return _remmemcmd;
            }
        }

        /// <summary>
        /// Backs up the current selection.
        /// </summary>
        public void BackupSelection()
        {
            if (SelectedTeam != null)
            {
                _seltmbackup = SelectedTeam.ID;
            }
        }
        /// <summary>
        /// Restores the selection.
        /// </summary>
        public void RestoreSelection()
        {
            bool found = false;
            int i = 0;
            // Stops at the first team with the backed-up ID. If none is in the results, the
            // current selection stays unchanged.
            while (!found && i < Search.Results.Count)
            {
                Team tm = Search.Results[i++];
                found = tm.ID == _seltmbackup;
                if (found)
                {
                    SelectedTeam = tm;
                }
            }
        }

        /// <summary>
        /// Determines whether to block team member updates.
        /// </summary>
        private bool _memberupdateblocked = false;
        /// <summary>
        /// Populates the member lists based on the selected team.
        /// </summary>
        private void UpdateMemberLists()
        {
            if (_seltm != null && !_memberupdateblocked)
            {
                // Raised first so that the Clear and Add calls below are not copied back into the
                // team's own member list by Members_CollectionChanged. Without it, clearing the
                // view lists would empty the model team.
                _memberupdateblocked = true;
                try
                {
                    // Potential members are rebuilt from scratch, so a removed member that was
                    // given a role shows up again with the default Subscriber role.
                    PotentialMembers.Clear();
                    Members.Clear();
                    foreach (var mem in _seltm.Members)
                    {
                        Members.Add(new TeamMemberVM(mem, Model.UsersAndTeams.Users));
                    }
                    foreach (var usr in Model.UsersAndTeams.Users)
                    {
                        // Banned users are never offered, and users already in the
                        // team are left out.
                        if (usr.Role != UserRole.Banned && !Members.Any(mem => mem.UserID == usr.ID))
                        {
                            // This TeamMember is not in the model until the command moves it into
                            // Members.
                            PotentialMembers.Add(new TeamMemberVM(new TeamMember() { UserID = usr.ID, Role = TeamMemberRole.Subscriber }, usr));
                        }
                    }
                }
                catch (Exception e)
                {
                    // An error, including a member whose user is not in the user list, leaves both
                    // lists partly filled.
                    Model.Logger.ErrorOrSkip(e);
                }
                finally
                {
                    // Reset in finally so that a failed rebuild does not block later rebuilds or
                    // syncs.
                    _memberupdateblocked = false;
                }
            }
        }

        private void _seltm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Name":
                    {
                        // Only renames are recorded, keyed by the team ID and the property name.
                        // Other property changes of the team are ignored.
                        Model.UndoRedoUsersAndTeams.SaveState("EditTeam", new object[] { _seltm.ID, e.PropertyName }, true);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        private void Members_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // When the flag is set, the change comes from UpdateMemberLists rebuilding the view.
            // That change must not be copied back into the model.
            if (_seltm != null && !_memberupdateblocked)
            {
                _memberupdateblocked = true;
                try
                {
                    switch (e.Action)
                    {
                        case NotifyCollectionChangedAction.Add:
                            {
                                if (e.NewItems != null)
                                {
                                    for (int i = 0; i < e.NewItems.Count; i++)
                                    {
                                        TeamMember tm = (e.NewItems[i] as TeamMemberVM).Data;
                                        // Each member is inserted at the same index it got in
                                        // Members, so Members and _seltm.Members keep the same
                                        // order. Adding two items at index 3 writes them to
                                        // positions 3 and 4.
                                        _seltm.Members.Insert(e.NewStartingIndex + i, tm);
                                    }
                                }
                                break;
                            }
                        case NotifyCollectionChangedAction.Remove:
                        case NotifyCollectionChangedAction.Reset:
                            {
                                // A Reset, such as one raised by Clear, carries no OldItems, so
                                // this branch then changes nothing in the model.
                                if (e.OldItems != null)
                                {
                                    for(int i = e.OldItems.Count - 1; i >= 0; i--)
                                    {
                                        _seltm.Members.RemoveAt(e.OldStartingIndex + i);
                                    }
                                }
                                break;
                            }
                        default:
                            // Move and Replace are not mirrored. The exception is caught and
                            // logged below, and the model team is left as it was.
                            throw new NotSupportedException();
                    }
                }
                catch(Exception ex)
                {
                    // Failures are logged and not rethrown, so the view and the model team can
                    // then differ until the next rebuild.
                    Model.Logger.ErrorOrSkip(ex);
                }
                finally
                {
                    // Cleared in finally so that one failed sync does not block every later
                    // update.
                    _memberupdateblocked = false;            
                }
            }

            // Raised even while updates are blocked, so bindings still refresh during a rebuild.
            OnPropertyChanged("Members");
        }

        private void PotentialMembers_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // CanAddMember depends only on the count of PotentialMembers, so every change to that
            // collection must raise it.
            OnPropertyChanged("CanAddMember");
            OnPropertyChanged("PotentialMembers");
        }

        public string MembersString { get { return Admin.Members; } }
        public string AddString { get { return Admin.Add; } }
        public string RemoveString { get { return Admin.Remove; } }
        public string NameString { get { return Admin.Name; } }
        public string SearchString { get { return Admin.Search; } }
        public string RoleString { get { return Admin.Role; } }
    }
}
