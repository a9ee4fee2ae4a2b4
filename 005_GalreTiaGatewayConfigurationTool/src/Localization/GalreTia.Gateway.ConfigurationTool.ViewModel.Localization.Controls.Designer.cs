namespace GalreTia.Gateway.ConfigurationTool.ViewModel.Localization {
    /// <summary>
    ///   The resource class of GalreTia.Gateway.ConfigurationTool.ViewModel.Localization.Controls.resx: its texts in the current UI culture.
    /// </summary>
    public class Controls {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Controls() {
        }

        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("GalreTia.Gateway.ConfigurationTool.ViewModel.Localization.Controls", typeof(Controls).Assembly);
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

        public static string No {
            get { return ResourceManager.GetString("No", resourceCulture); }
        }

        public static string OK {
            get { return ResourceManager.GetString("OK", resourceCulture); }
        }

        public static string Yes {
            get { return ResourceManager.GetString("Yes", resourceCulture); }
        }
    }
}
