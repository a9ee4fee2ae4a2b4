/*
 * On startup the tool gives the view-model services their WPF implementations (dispatcher,
 * messenger and command manager), then shows the splash screen, builds and shows the main window,
 * and closes the splash. The nested classes are thin adapters that forward to the application's
 * Dispatcher, a modal message box dialog, and WPF's CommandManager.
 */
using System;
using System.Windows;
using System.Windows.Input;
using GalreTia.MVVM.Services;
using GalreTia.WPF.Library;

namespace GalreTia.Gateway.ConfigurationTool
{
    /// <summary>
    /// The start of the tool: gives the view models the dispatcher, messenger and command manager
    /// of WPF, shows the splash screen and then the main window.
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // The services are set before the main window is built, so view models created with it
            // find them in place.
            Provider.Dispatcher = new WpfDispatcher(this);
            Provider.Messenger = new WpfMessenger();
            Provider.CommandManager = new WpfCommandManager();

            var splash = new SplashScreen();
            splash.Show();
            MainWindow = new MainWindow();
            MainWindow.Show();
            // The splash stays up while MainWindow is constructed and shown, and is closed only
            // after Show returns.
            splash.Close();
        }

        private class WpfDispatcher : IDispatcher
        {
            private readonly Application _app;
            public WpfDispatcher(Application app) { _app = app; }
            /// <summary>
            /// Runs the action synchronously on the application's UI thread and returns once it
            /// finishes.
            /// </summary>
            public void Invoke(Action a) => _app.Dispatcher.Invoke(a);
            public T Invoke<T>(Func<T> a) => _app.Dispatcher.Invoke(a);
        }

        /// <summary>
        /// Shows messages in 019's message box window.
        /// </summary>
        private class WpfMessenger : IMessenger
        {
            /// <summary>
            /// ShowDialog blocks until the box closes, and the result is whatever the view model
            /// holds then; the owner is the current main window.
            /// </summary>
            public GalreTia.MVVM.Services.MessageBoxResult Show(string title, string msg, GalreTia.MVVM.Services.MessageBoxButton btn, GalreTia.MVVM.Services.MessageBoxImage image, double wndWidth = 350, double wndHeight = 160)
            {
                var vm = new MessageBoxVM(title, msg, btn, image);
                var box = new GalreTia.WPF.Library.MessageBox { Width = wndWidth, Height = wndHeight, Owner = Current.MainWindow, DataContext = vm };
                box.ShowDialog();
                return vm.Result;
            }
        }

        private class WpfCommandManager : ICommandManager
        {
            /// <summary>
            /// Subscriptions go straight to WPF's static RequerySuggested event, so removal must
            /// pass the same handler instance.
            /// </summary>
            public void AddRequerySuggested(EventHandler value) => CommandManager.RequerySuggested += value;
            public void RemoveRequerySuggested(EventHandler value) => CommandManager.RequerySuggested -= value;
            public void InvalidateRequerySuggested() => CommandManager.InvalidateRequerySuggested();
        }
    }
}
