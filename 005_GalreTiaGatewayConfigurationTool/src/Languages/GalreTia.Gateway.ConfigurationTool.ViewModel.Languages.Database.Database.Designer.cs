namespace GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Database {
    /// <summary>
    ///   The resource class of GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Database.Database.resx: its texts in the current UI culture.
    /// </summary>
    public class Database {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Database() {
        }

        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Database.Database", typeof(Database).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string Authentication {
            get { return ResourceManager.GetString("Authentication", resourceCulture); }
        }

        public static string CreationDate {
            get { return ResourceManager.GetString("CreationDate", resourceCulture); }
        }

        public static string Delete {
            get { return ResourceManager.GetString("Delete", resourceCulture); }
        }

        public static string Libraries {
            get { return ResourceManager.GetString("Libraries", resourceCulture); }
        }

        public static string ResetDatabase {
            get { return ResourceManager.GetString("ResetDatabase", resourceCulture); }
        }

        public static string ResettingDatabase {
            get { return ResourceManager.GetString("ResettingDatabase", resourceCulture); }
        }

        public static string ResettingDatabaseTitle {
            get { return ResourceManager.GetString("ResettingDatabaseTitle", resourceCulture); }
        }

        public static string RestoreFactoryDatabase {
            get { return ResourceManager.GetString("RestoreFactoryDatabase", resourceCulture); }
        }

        public static string Retain {
            get { return ResourceManager.GetString("Retain", resourceCulture); }
        }

        public static string Type {
            get { return ResourceManager.GetString("Type", resourceCulture); }
        }

        public static string UnsavedChanges {
            get { return ResourceManager.GetString("UnsavedChanges", resourceCulture); }
        }

        public static string UnsavedChangesTitle {
            get { return ResourceManager.GetString("UnsavedChangesTitle", resourceCulture); }
        }
    }
}
