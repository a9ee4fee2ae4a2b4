namespace GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Login {
    /// <summary>
    ///   The resource class of GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Login.Login.resx: its texts in the current UI culture.
    /// </summary>
    public class Login {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Login() {
        }

        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Login.Login", typeof(Login).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string Cancel {
            get { return ResourceManager.GetString("Cancel", resourceCulture); }
        }

        public static string EndpointException {
            get { return ResourceManager.GetString("EndpointException", resourceCulture); }
        }

        public static string ForgotPassword {
            get { return ResourceManager.GetString("ForgotPassword", resourceCulture); }
        }

        public static string InvalidCredentialsException {
            get { return ResourceManager.GetString("InvalidCredentialsException", resourceCulture); }
        }

        public static string InvalidMailAddress {
            get { return ResourceManager.GetString("InvalidMailAddress", resourceCulture); }
        }

        public static string InvalidMailAddressException {
            get { return ResourceManager.GetString("InvalidMailAddressException", resourceCulture); }
        }

        public static string SignIn {
            get { return ResourceManager.GetString("SignIn", resourceCulture); }
        }

        public static string Password {
            get { return ResourceManager.GetString("Password", resourceCulture); }
        }

        public static string PasswordSent {
            get { return ResourceManager.GetString("PasswordSent", resourceCulture); }
        }

        public static string RestrictedAccessException {
            get { return ResourceManager.GetString("RestrictedAccessException", resourceCulture); }
        }

        public static string UserName {
            get { return ResourceManager.GetString("UserName", resourceCulture); }
        }
    }
}
