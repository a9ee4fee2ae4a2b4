using System;
using System.Resources;
using System.Windows.Input;

namespace GalreTia.MVVM.Services
{
    /// <summary>
    /// Interface for handling asynchronous dispatching of actions.
    /// This interface should be implemented and set via the Provider class of this framework.
    /// </summary>
    public interface IDispatcher 
    { 
        /// <summary>
        /// Search runs its whole rebuild through this call, so the implementation must run the
        /// action on the thread that owns the bound collections.
        /// </summary>
        void Invoke(Action a);
        /// <summary>
        /// Overload for work that returns a value to the caller.
        /// </summary>
        T Invoke<T>(Func<T> a);
    }

    /// <summary>
    /// Interface for handling modal dialogs for messaging.
    /// This interface should be implemented and set via the Provider class of this framework.
    /// </summary>
    public interface IMessenger
    { 
        /// <summary>
        /// Width and height default to 350 by 160 when omitted.
        /// </summary>
        MessageBoxResult Show(string title, string msg, MessageBoxButton btn, MessageBoxImage image, double wndWidth = 350, double wndHeight = 160); 
    }

    /// <summary>
    /// Interface for tracking requery changes.
    /// This interface should be implemented and set via the Provider class of this framework.
    /// </summary>
    public interface ICommandManager
    {
        /// <summary>
        /// Mirrors the add and remove pair of a requery event so a view-independent command can
        /// subscribe without a UI reference.
        /// </summary>
        void AddRequerySuggested(EventHandler value);
        void RemoveRequerySuggested(EventHandler value);
        void InvalidateRequerySuggested();
    }

    /// <summary>
    /// Interface for handling modal common IO dialogs.
    /// This interface should be implemented and set via the Provider class of this framework.
    /// </summary>
    public interface IIODialogs
    {
        /// <summary>
        /// This function brings up an open file dialog.
        /// </summary>
        /// <param name="startdir"> starting directory.</param>
        /// <param name="extension">file type extension.</param>
        /// <param name="filter">types of presented files.</param>
        /// <returns></returns>
        string OpenFileDialog(string startdir, string extension, string filter);

        /// <summary>
        /// This function brings up a save file dialog.
        /// </summary>
        /// <param name="startdir"> starting directory.</param>
        /// <param name="extension">file type extension.</param>
        /// <param name="filter">types of presented files.</param>
        /// <returns></returns>
        string SaveFileDialog(string startdir, string extension, string filter);
    }

    /// <summary>
    /// Interface for application.
    /// This interface should be implemented and set via the Provider class of this framework.
    /// </summary>
    public interface IApplication
    {
        /// <summary>
        /// Function for saving user settings.
        /// </summary>
        void SaveUserSettings();

        /// <summary>
        /// Function gracefully close the application.
        /// </summary>
        void Close();
    }

    /// <summary>
    /// This static class serves the purpose of providing a common point of
    /// access to services used by all other objects. The user of the framework
    /// should simply set the properties with appropriate objects that implement
    /// the required interfaces. Doing this once will suffice for all views.
    /// </summary>
    public static class Provider
    {
        /// <summary>
        /// This property must be set with an object implementing the IDispatcher interface.
        /// </summary>
        public static IDispatcher Dispatcher { get; set; }

        /// <summary>
        /// This property must be set with an object implementing the IMessenger interface.
        /// </summary>
        public static IMessenger Messenger { get; set; }

        /// <summary>
        /// This property must be set with an object implementing the IIODialogs interface.
        /// </summary>
        public static IIODialogs IODialogs { get; set; }

        /// <summary>
        /// This property must be set with an object implementing the ICommandManager interface.
        /// </summary>
        public static ICommandManager CommandManager { get; set; }

        /// <summary>
        /// This property must be set with an object implementing the IApplication interface.
        /// </summary>
        public static IApplication Application { get; set; }
    }
}
