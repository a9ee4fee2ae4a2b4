/*
 * View model for the user administration screen. A SearchEngine shows Model.UsersAndTeams.Users,
 * filtered by a name substring and sorted by user name. Around changes to the result list, the
 * selected user is remembered by ID and picked again. Selecting a user moves the PropertyChanged
 * subscription to that user and recomputes the duplicate-name, password-needed and password-match
 * flags. Edits to the selected user's name, email, role or background record undo states, while
 * edits to its password fields only update PasswordsAreEqual.
 */
using GalreTia.Gateway.ConfigurationTool.Model;
using AdminRef = GalreTia.Gateway.ConfigurationTool.Model.AdminRef;
using GalreTia.Gateway.ConfigurationTool.Model.Data;
using GalreTia.Gateway.ConfigurationTool.Model.Library;
using GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Admin;
using GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Login;
using GalreTia.MVVM;   
using GalreTia.UBSM;   
using GalreTia.WPF;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;

namespace GalreTia.Gateway.ConfigurationTool.ViewModel
{
  public class UsersVM : ViewModelBase
  {
    public SearchEngine<User> Search { get; private set; }

    public AdminRef.UserRole[] UserRoles
    {
      get
      {
        // Enum.GetValues returns an array of the enum's own type, so the cast succeeds. A new
        // array is built on every read.
        return Enum.GetValues(typeof(AdminRef.UserRole)) as AdminRef.UserRole[];
      }
    }

    #region Constructors and public methods

    public UsersVM()
    {
      // The filter refers to Search inside its own constructor argument. This works because the
      // lambda runs only after the assignment has finished. An empty pattern matches every user.
      // Otherwise string.Contains is an ordinal, case-sensitive match, so "adm" does not match
      // "Admin".
      Search = new SearchEngine<User>(usr => (Search.Pattern.Length == 0 || usr.UserName.Contains(Search.Pattern)), new SearchEngine<User>.SortParameter(nameof(User.UserName), false));
      Search.Source = Model.UsersAndTeams.Users;

      // These wrappers let the engine keep the selection by user ID rather than by object
      // reference or position in the list.
      Search.RememberSelectionAction = () => { BackupSelection(); };
      Search.RestoreSelectionAction = () => { RestoreSelection(); };

      // This is null when there are no users, and every later step handles that case.
      SelectedUser = Model.UsersAndTeams.Users.FirstOrDefault<User>();

      // The role is saved before the role list is refreshed for the new language and written back
      // afterwards. If a binding reset the role while the list was refreshed, the selected user
      // still keeps its role.
      LanguageChanged += (s, e) =>
        {
          // Subscriber is only a fallback; it is never written back because the restore step is skipped
          // when no user is selected.
          AdminRef.UserRole tempUserRole = AdminRef.UserRole.Subscriber;

          if (SelectedUser != null)
            tempUserRole = SelectedUser.Role;

          OnPropertyChanged(nameof(UserRoles));

          if (SelectedUser != null)
            SelectedUser.Role = tempUserRole;
        };

    }

    #endregion

    #region Commands

    private ICommand _addusr;
    public ICommand AddUserCommand
    {
      get
      {
        // The command is created on first access and cached. It can always run.
        return _addusr ?? (_addusr = new RelayCommand(p =>
                          {
                            // This looks for the first free number. If "New user 1" and "New user
                            // 2" exist, the loop tries 1, then 2, and ends with "New user 3". The
                            // check reads Model.UsersAndTeams.Data.Users.
                            int numusr = 1;
                            string userName = Admin.NewUser + " " + numusr;

                            // Create unique user name ("New user 1", "New user 2", etc)
                            while (Model.UsersAndTeams.Data.Users.Where(x => x.UserName == userName).FirstOrDefault() != null)
                              userName = Admin.NewUser + " " + ++numusr;

                            // LastLogin is set to the smallest SqlDateTime value, which a SQL
                            // datetime column can still store.
                            var user = new User()
                            {
                              ID = Guid.NewGuid(),
                              UserName = userName,
                              Role = AdminRef.UserRole.Subscriber,
                              Background = new AdminRef.Color() { Red = 255, Green = 255, Blue = 0, Alpha = 255 },
                              Department = "System user",
                              Email = string.Empty,
                              Salt = SaltedString.GetNewSalt(),
                              LastLogin = System.Data.SqlTypes.SqlDateTime.MinValue.Value
                            };
                            Model.UsersAndTeams.Users.Add(user);
                            Model.UndoRedoUsersAndTeams.SaveState("AddUser", null, false);

                            // The new user joins the first team with member role 0. If there are
                            // no teams, the user belongs to no team.
                            if (Model.UsersAndTeams.Teams.Count > 0)
                              Model.UsersAndTeams.Teams.First().Members.Add(new TeamMember() { UserID = user.ID, Role = 0 });
                          }, p => true));
      }
    }

    #endregion

    #region Selection stuff

    /// <summary>
    /// This stays Guid.Empty until the first backup with a user selected.
    /// </summary>
    private Guid _selectedUserBackup;

    public void BackupSelection()
    {
      if (SelectedUser != null)
        _selectedUserBackup = SelectedUser.ID;
    }

    /// <summary>
    /// The loop scans the current results in order and stops at the first ID match. If the
    /// backed-up user was filtered out, nothing is set and SelectedUser keeps its old value.
    /// </summary>
    public void RestoreSelection()
    {
      bool allowed = false;
      int ix = 0;
      while (!allowed && ix < Search.Results.Count)
      {
        User temp = Search.Results[ix++];
        allowed = temp.ID == _selectedUserBackup;
        if (allowed)
          SelectedUser = temp;
      }
    }

    #endregion

    #region Properties

    private bool _userNameDuplicates;

    public bool HasUserNameDuplicates
    {
      get
      {
        return _userNameDuplicates;
      }
      set
      {
        _userNameDuplicates = value;
        OnPropertyChanged(nameof(HasUserNameDuplicates));
      }
    }

    private int _maxNumberOfUsers;

    public int MaxNumberOfUsers
    {
      get
      {
        return _maxNumberOfUsers;
      }

      set
      {
        _maxNumberOfUsers = value;
        OnPropertyChanged(nameof(MaxNumberOfUsers));
      }
    }

    /// <summary>
    /// This is false when no user is selected. The match is by user name, not by ID.
    /// </summary>
    public void EvaluatePasswords()
    {
      HasInvalidPassword = _selectedUser != null && Model.UsersWithInvalidPassword.Any(x => x.UserName == _selectedUser.UserName);
    }

    /// <summary>
    /// Each getter reads the Admin or Login resource when accessed, so a rebinding shows the text
    /// for the current language.
    /// </summary>
    public string SearchString { get { return Admin.Search; } }
    public string UserNameString { get { return Admin.UserName; } }
    public string SetPasswordString { get { return Admin.SetPassword; } }
    public string PasswordString { get { return Admin.Password; } }
    public string NewPasswordString { get { return Admin.NewPassword; } }
    public string EmailString { get { return Admin.Email; } }
    public string RoleString { get { return Admin.Role; } }
    public string ColorString { get { return Admin.Color; } }
    public string ConfirmString { get { return Admin.Confirm; } }
    public string CancelString { get { return Login.Cancel; } }
    public string ProvideUsernameString { get { return Admin.ProvideUsername; } }
    public string ProvideAnEmailAddressString { get { return Admin.ProvideAnEmailAddress; } }
    public string InvalidMailAddressString { get { return Login.InvalidMailAddress; } }
    public string PasswordsNotTheSameString { get { return Admin.PasswordsNotTheSame; } }
    public string InvalidPasswordString { get { return Admin.InvalidPassword; } }
    public string EmailTooltipString { get { return Admin.EmailTooltip; } }

    private GalreTia.Gateway.ConfigurationTool.Model.Library.User _selectedUser;

    public GalreTia.Gateway.ConfigurationTool.Model.Library.User SelectedUser
    {
      get
      {
        return _selectedUser;
      }

      set
      {
        // The setter only acts when the reference changes. The old user is detached first, so
        // edits to a user that is no longer selected are not recorded or checked.
        if (_selectedUser != value)
        {
          if (_selectedUser != null)
          {
            _selectedUser.PropertyChanged -= OnSelectedUserPropertyChanged;
          }

          _selectedUser = value;

          if (_selectedUser != null)
          {
            _selectedUser.PropertyChanged += OnSelectedUserPropertyChanged;
            // The selected user is counted too, so one other user with the same name makes the
            // count 2 and sets the flag.
            HasUserNameDuplicates = Model.UsersAndTeams.Data.Users.Count(x => x.UserName == _selectedUser.UserName) > 1;

            // A user that the model reports as new never needs a password here.
            PasswordNeeded = !Model.IsNewUser(_selectedUser) && Model.PasswordNeeded(_selectedUser.UserName);
          }

          // This also runs when the value is null, which resets PasswordsAreEqual to true and
          // tells the view to refresh its password boxes.
          OnRefreshPasswordBoxes();

          OnPropertyChanged(nameof(SelectedUser));
          OnPropertyChanged(nameof(SelectedIsNotCurrentUser));
        }
      }
    }

    public bool SelectedIsNotCurrentUser
    {
      get
      {
        // With no selection this counts as "not the current user".
        if (_selectedUser == null)
          return true;

        // string.Compare without options is case-sensitive and culture-aware, so "admin" and
        // "Admin" count as different users.
        return string.Compare(_selectedUser.UserName, Model.Clients.Credentials.UserName) != 0;
      }
    }
    
    private bool _hasInvalidPassword;

     public bool HasInvalidPassword
     {
      get
      {
        return _hasInvalidPassword;
      }
      private set
      {
        _hasInvalidPassword = value;
        OnPropertyChanged(nameof(HasInvalidPassword));
      }
    }


    private bool _passwordsAreEqual;

    public bool PasswordsAreEqual
    {
      get
      {
        return _passwordsAreEqual;
      }

      private set
      {
        _passwordsAreEqual = value;
        OnPropertyChanged(nameof(PasswordsAreEqual));
      }
    }

    private bool _passwordNeeded;

    public bool PasswordNeeded
    {
      get
      {
        return _passwordNeeded;
      }

      set
      {
        _passwordNeeded = value;
        OnPropertyChanged(nameof(PasswordNeeded));
      }
    }

    #endregion

    #region The whole password box thing

    public event EventHandler RefreshPasswordBoxes;

    internal void OnRefreshPasswordBoxes()
    {
      // No selection counts as matching passwords, so a mismatch warning only shows for a real
      // user.
      PasswordsAreEqual = (_selectedUser == null) ? true : _selectedUser.PasswordsAreEqual;
      if (RefreshPasswordBoxes != null)
        RefreshPasswordBoxes(this, null);
    }

    #endregion

    #region PropertyChanged

    /// <summary>
    /// This only runs for the selected user, because the SelectedUser setter moves the
    /// subscription.
    /// </summary>
    private void OnSelectedUserPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      User user = sender as User;
      if (user == null)
        return;

      switch (e.PropertyName)
      {
        case nameof(User.UserName):
        case nameof(User.Email):
        case nameof(User.Role):
        case nameof(User.Background):
          // Only a name change can change the duplicate state, so the count is repeated just for
          // that case.
          if (e.PropertyName == nameof(User.UserName))
            HasUserNameDuplicates = Model.UsersAndTeams.Data.Users.Count(x => x.UserName == user.UserName) > 1;
          // Each edit records an undo state holding the user's ID and the changed property name.
          Model.UndoRedoUsersAndTeams.SaveState("EditUser", new object[] { user.ID, e.PropertyName }, true);
          break;
        case nameof(User.NewPassword):
        case nameof(User.ConfirmedPassword):
          // Password edits change no undo state. They only refresh the match flag from the user.
          PasswordsAreEqual = user.PasswordsAreEqual;
          break;
      }
    }

    #endregion
  }
}
