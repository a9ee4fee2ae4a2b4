using System.Windows.Input;
using GalreTia.MVVM;
using GalreTia.MVVM.Services;

namespace GalreTia.WPF.Library
{
    /// <summary>
    /// View model of the <see cref="MessageBox"/> window: the text and buttons to show, and the
    /// result a button sets, which closes the window.
    /// </summary>
    public class MessageBoxVM : Notifier
    {
        private MessageBoxResult _result;

        public MessageBoxVM(string title, string message, MessageBoxButton buttons, MessageBoxImage image)
        {
            Title = title;
            Message = message;
            Buttons = buttons;
            Image = image;
        }

        public string Title { get; private set; }
        public string Message { get; private set; }
        public MessageBoxButton Buttons { get; private set; }
        public MessageBoxImage Image { get; private set; }

        public bool ShowOK => Buttons == MessageBoxButton.OK || Buttons == MessageBoxButton.OKCancel;
        public bool ShowCancel => Buttons == MessageBoxButton.OKCancel || Buttons == MessageBoxButton.YesNoCancel;
        public bool ShowYesNo => Buttons == MessageBoxButton.YesNo || Buttons == MessageBoxButton.YesNoCancel;

        public MessageBoxResult Result
        {
            get { return _result; }
            set
            {
                _result = value;
                OnPropertyChanged(nameof(Result));
            }
        }

        /// <summary>
        /// The buttons pass their <see cref="MessageBoxResult"/> as the command parameter.
        /// </summary>
        public ICommand ResultCommand => new RelayCommand(p => Result = (MessageBoxResult)p);
    }
}
