namespace Declarations2.Properties
{
    /// <summary>
    /// Application settings of Declarations2, as the settings designer generates them.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Declarations2.log")]
        public string LogPath
        {
            get { return ((string)(this["LogPath"])); }
        }
    }
}
