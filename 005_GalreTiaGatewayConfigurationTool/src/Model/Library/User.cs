using System;
using GalreTia.Gateway.ConfigurationTool.Model.AdminRef;
using GalreTia.MVVM;

namespace GalreTia.Gateway.ConfigurationTool.Model.Library
{
    /// <summary>
    /// A user of the Gateway server as the tool edits it: the server's data with change
    /// notification, and the new password with its confirmation; the new password goes to the
    /// server, salted with <see cref="Salt"/>, when the users are saved.
    /// </summary>
    public class User : NotifyObject<UserInfo>
    {
        private string _newpwd;
        private string _confirmedpwd;

        public Guid ID { get { return _data.ID; } set { _data.ID = value; OnPropertyChanged(nameof(ID)); } }
        public string UserName { get { return _data.UserName; } set { _data.UserName = value; OnPropertyChanged(nameof(UserName)); } }
        public string Department { get { return _data.Department; } set { _data.Department = value; OnPropertyChanged(nameof(Department)); } }
        public string Email { get { return _data.Email; } set { _data.Email = value; OnPropertyChanged(nameof(Email)); } }
        public UserRole Role { get { return _data.Role; } set { _data.Role = value; OnPropertyChanged(nameof(Role)); } }
        public Color Background { get { return _data.Background; } set { _data.Background = value; OnPropertyChanged(nameof(Background)); } }
        public byte[] Salt { get { return _data.Salt; } set { _data.Salt = value; OnPropertyChanged(nameof(Salt)); } }
        public DateTime LastLogin { get { return _data.LastLogin; } set { _data.LastLogin = value; OnPropertyChanged(nameof(LastLogin)); } }

        public string NewPassword { get { return _newpwd; } set { _newpwd = value; OnPropertyChanged(nameof(NewPassword)); } }
        public string ConfirmedPassword { get { return _confirmedpwd; } set { _confirmedpwd = value; OnPropertyChanged(nameof(ConfirmedPassword)); } }

        public bool PasswordsAreEqual
        {
            get { return string.IsNullOrEmpty(_newpwd) ? string.IsNullOrEmpty(_confirmedpwd) : _newpwd == _confirmedpwd; }
        }
    }
}
