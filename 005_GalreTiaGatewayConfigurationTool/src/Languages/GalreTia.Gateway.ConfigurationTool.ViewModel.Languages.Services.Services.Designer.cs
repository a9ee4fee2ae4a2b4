namespace GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Services {
    /// <summary>
    ///   The resource class of GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Services.Services.resx: its texts in the current UI culture.
    /// </summary>
    public class Services {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Services() {
        }

        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Services.Services", typeof(Services).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string Ambiguous {
            get { return ResourceManager.GetString("Ambiguous", resourceCulture); }
        }

        public static string Console {
            get { return ResourceManager.GetString("Console", resourceCulture); }
        }

        public static string ContinuePending {
            get { return ResourceManager.GetString("ContinuePending", resourceCulture); }
        }

        public static string Host {
            get { return ResourceManager.GetString("Host", resourceCulture); }
        }

        public static string Instance {
            get { return ResourceManager.GetString("Instance", resourceCulture); }
        }

        public static string Language {
            get { return ResourceManager.GetString("Language", resourceCulture); }
        }

        public static string PausePending {
            get { return ResourceManager.GetString("PausePending", resourceCulture); }
        }

        public static string Paused {
            get { return ResourceManager.GetString("Paused", resourceCulture); }
        }

        public static string Running {
            get { return ResourceManager.GetString("Running", resourceCulture); }
        }

        public static string Start {
            get { return ResourceManager.GetString("Start", resourceCulture); }
        }

        public static string StartPending {
            get { return ResourceManager.GetString("StartPending", resourceCulture); }
        }

        public static string Stop {
            get { return ResourceManager.GetString("Stop", resourceCulture); }
        }

        public static string StopPending {
            get { return ResourceManager.GetString("StopPending", resourceCulture); }
        }

        public static string Stopped {
            get { return ResourceManager.GetString("Stopped", resourceCulture); }
        }

        public static string WindowsService {
            get { return ResourceManager.GetString("WindowsService", resourceCulture); }
        }
    }
}
