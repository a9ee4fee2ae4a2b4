namespace GalreTia.MVVM.Languages {
    /// <summary>
    ///   The resource class of the language names (GalreTia.MVVM.Languages.Languages.resx) that
    ///   LocalizedDescription reads through ResourceManager and Culture.
    /// </summary>
    public class Languages {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Languages() {
        }
        
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("GalreTia.MVVM.Languages.Languages", typeof(Languages).Assembly);
                }
                return resourceMan;
            }
        }
        
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
    }
}
