namespace GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Admin {
    /// <summary>
    ///   The resource class of GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Admin.Admin.resx: its texts in the current UI culture.
    /// </summary>
    public class Admin {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Admin() {
        }

        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Admin.Admin", typeof(Admin).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string Add {
            get { return ResourceManager.GetString("Add", resourceCulture); }
        }

        public static string Administrator {
            get { return ResourceManager.GetString("Administrator", resourceCulture); }
        }

        public static string AutomaticRestore {
            get { return ResourceManager.GetString("AutomaticRestore", resourceCulture); }
        }

        public static string BackupType {
            get { return ResourceManager.GetString("BackupType", resourceCulture); }
        }

        public static string Banned {
            get { return ResourceManager.GetString("Banned", resourceCulture); }
        }

        public static string Color {
            get { return ResourceManager.GetString("Color", resourceCulture); }
        }

        public static string Confirm {
            get { return ResourceManager.GetString("Confirm", resourceCulture); }
        }

        public static string ConfirmDeleteBackup {
            get { return ResourceManager.GetString("ConfirmDeleteBackup", resourceCulture); }
        }

        public static string ConfirmReset {
            get { return ResourceManager.GetString("ConfirmReset", resourceCulture); }
        }

        public static string ConfirmRestore {
            get { return ResourceManager.GetString("ConfirmRestore", resourceCulture); }
        }

        public static string Contributor {
            get { return ResourceManager.GetString("Contributor", resourceCulture); }
        }

        public static string Create {
            get { return ResourceManager.GetString("Create", resourceCulture); }
        }

        public static string CreateRestorePoint {
            get { return ResourceManager.GetString("CreateRestorePoint", resourceCulture); }
        }

        public static string Description {
            get { return ResourceManager.GetString("Description", resourceCulture); }
        }

        public static string Email {
            get { return ResourceManager.GetString("Email", resourceCulture); }
        }

        public static string EmailTooltip {
            get { return ResourceManager.GetString("EmailTooltip", resourceCulture); }
        }

        public static string FactorySettingsRestore {
            get { return ResourceManager.GetString("FactorySettingsRestore", resourceCulture); }
        }

        public static string InvalidPassword {
            get { return ResourceManager.GetString("InvalidPassword", resourceCulture); }
        }

        public static string ManualRestore {
            get { return ResourceManager.GetString("ManualRestore", resourceCulture); }
        }

        public static string Members {
            get { return ResourceManager.GetString("Members", resourceCulture); }
        }

        public static string Name {
            get { return ResourceManager.GetString("Name", resourceCulture); }
        }

        public static string NewPassword {
            get { return ResourceManager.GetString("NewPassword", resourceCulture); }
        }

        public static string NewTeam {
            get { return ResourceManager.GetString("NewTeam", resourceCulture); }
        }

        public static string NewUser {
            get { return ResourceManager.GetString("NewUser", resourceCulture); }
        }

        public static string Password {
            get { return ResourceManager.GetString("Password", resourceCulture); }
        }

        public static string PasswordsNotTheSame {
            get { return ResourceManager.GetString("PasswordsNotTheSame", resourceCulture); }
        }

        public static string ProvideAnEmailAddress {
            get { return ResourceManager.GetString("ProvideAnEmailAddress", resourceCulture); }
        }

        public static string ProvideUsername {
            get { return ResourceManager.GetString("ProvideUsername", resourceCulture); }
        }

        public static string Remove {
            get { return ResourceManager.GetString("Remove", resourceCulture); }
        }

        public static string Restore {
            get { return ResourceManager.GetString("Restore", resourceCulture); }
        }

        public static string RetainIndefinitely {
            get { return ResourceManager.GetString("RetainIndefinitely", resourceCulture); }
        }

        public static string Role {
            get { return ResourceManager.GetString("Role", resourceCulture); }
        }

        public static string Search {
            get { return ResourceManager.GetString("Search", resourceCulture); }
        }

        public static string SetPassword {
            get { return ResourceManager.GetString("SetPassword", resourceCulture); }
        }

        public static string Subscriber {
            get { return ResourceManager.GetString("Subscriber", resourceCulture); }
        }

        public static string UnknownRestore {
            get { return ResourceManager.GetString("UnknownRestore", resourceCulture); }
        }

        public static string UserName {
            get { return ResourceManager.GetString("UserName", resourceCulture); }
        }
    }
}
