/*
 * An abstract base for view models that share the single model instance. On construction it
 * subscribes to the model's property changes and reports each one as a change of its own Model
 * property. When the model's CurrentLanguage changes, it switches the process cultures, raises
 * notifications and fires LanguageChanged. A static constructor resolves the gateway install
 * folder once, from the registry or else a Program Files (x86) default.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows;
using GalreTia.Linq;
using GalreTia.WPF.ValidationRules;
using MVVM = GalreTia.MVVM;
using Model = GalreTia.Gateway.ConfigurationTool.Model;
using System.Globalization;
using GalreTia.MVVM;

namespace GalreTia.Gateway.ConfigurationTool.ViewModel
{
    public abstract class ViewModelBase : MVVM.Notifier
    {
        private bool _vis;
        public bool Visible
        {
            get { return _vis; }
            // The change is raised on every set, even when the value is unchanged.
            set { _vis = value; OnPropertyChanged(nameof(Visible)); }
        }

        private Model::Model _m;
        protected ViewModelBase()
        {
            _m = Model::Model.Instance;
            // The model's event now holds a reference to every view model built on this base.
            _m.PropertyChanged += ModelPropertyChanged;
            GetGatewayPath();
        }

        protected static readonly string GatewayPath;
        /// <summary>
        /// This runs once, before the first use of the type, so GatewayPath stays fixed for the
        /// whole process.
        /// </summary>
        static ViewModelBase()
        {
            var path = GetGatewayPath();
            if (path != null)
                GatewayPath = path;
            else
                GatewayPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + @"\GalreTia\Gateway\";
        }
        /// <summary>
        /// The 32-bit registry view is tried first. The 64-bit view is read only when the key is
        /// absent there. A missing or non-string AppDir value gives null, and so does any
        /// exception.
        /// </summary>
        static string GetGatewayPath()
        {
            string path = null;
            try
            {
                using (var hklm = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry32))
                {

                    using (var galreTia = hklm.OpenSubKey(@"Software\GalreTia\Gateway\", true))
                    {
                        if (galreTia == null)
                        {
                            using (var hklm64 = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64))
                            {
                                using (var galreTia64 = hklm64.OpenSubKey(@"Software\GalreTia\Gateway\", true))
                                {
                                    if (galreTia64 != null)
                                        path = galreTia64.GetValue("AppDir") as string;
                                }
                            }
                        }
                        else
                        {
                            path = galreTia.GetValue("AppDir") as string;
                        }
                    }
                }
            }
            catch (Exception ex)

            {
                Console.WriteLine(ex.Message + Environment.NewLine + ex.InnerException);
                // Each nested inner exception is written out in turn, down to the innermost.
                while (ex.InnerException != null)
                {
                    ex = ex.InnerException;
                    Console.WriteLine(ex.Message + Environment.NewLine + ex.InnerException);
                }
            }

            return path;
        }

        /// <summary>
        /// This is the backing delegate for LanguageChanged.
        /// </summary>
        EventHandler t;
        public event EventHandler LanguageChanged
        {
            add
            {
                EventHandler _previousHandler, _currentHandler;
                // The current delegate is read and combined, then swapped in only if no other
                // thread changed it meanwhile; otherwise the loop retries, so concurrent
                // subscribers are not lost.
                do
                {
                    _previousHandler = t;
                    _currentHandler = (EventHandler)Delegate.Combine(_previousHandler, value);
                } while (_previousHandler != System.Threading.Interlocked.CompareExchange(ref t, _currentHandler, _previousHandler));
            }

            remove
            {
                EventHandler _previousHandler, _currentHandler;
                do
                {
                    _previousHandler = t;
                    _currentHandler = (EventHandler)Delegate.Remove(_previousHandler, value);
                } while (_previousHandler != System.Threading.Interlocked.CompareExchange(ref t, _currentHandler, _previousHandler));
            }
        }

        protected void UpdateLanguage()
        {
            // The enum value's Description holds a culture name, for example "de-DE". An unknown
            // name makes the CultureInfo constructor throw. Without the attribute, the culture
            // stays as it is, but notifications still run.
            var att = Model.CurrentLanguage.GetAttribute<DescriptionAttribute>();
            if (att != null)
            {
                var culture = att.Description;
                var newCulture = new CultureInfo(culture);
                // The Default* settings apply to threads created later; the Current* settings
                // apply to the calling thread.
                CultureInfo.DefaultThreadCurrentCulture = newCulture;
                CultureInfo.DefaultThreadCurrentUICulture = newCulture;
                CultureInfo.CurrentCulture = newCulture;
                CultureInfo.CurrentUICulture = newCulture;
            }
            this.NotifyAllPropertiesChanged<string>();
            this.NotifyAllPropertiesChanged<Enum>();
            // Handlers receive null for both the sender and the arguments.
            t?.Invoke(null, null);
        }

        public Model::Model Model => _m;
        /// <summary>
        /// Overrides should call this base method to keep the Model notification and the language
        /// handling.
        /// </summary>
        protected virtual void ModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(nameof(Model));
            switch (e.PropertyName)
            {
                case nameof(Model.CurrentLanguage):
                    UpdateLanguage();
                    break;
            }
        }
    }
}
