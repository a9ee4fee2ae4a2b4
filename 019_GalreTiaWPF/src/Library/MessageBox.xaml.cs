using System.Windows;
using System.ComponentModel;
using System.Windows.Controls;
using GalreTia.MVVM.Services;

namespace GalreTia.WPF.Library
{
    /// <summary>
    /// Interaction logic for MessageBox.xaml
    /// </summary>
    public partial class MessageBox : Window
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageBox"/> class.
        /// </summary>
        public MessageBox()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Handles the DataContextChanged event of the Window control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private void Window_DataContextChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            // Unhooking the previous view model keeps a replaced one from closing this window
            // later.
            var oldvm = e.OldValue as MessageBoxVM;
            if (oldvm != null)
            {
                oldvm.PropertyChanged -= newvm_PropertyChanged;
            }

            var newvm = e.NewValue as MessageBoxVM;
            if (newvm != null)
            {
                newvm.PropertyChanged += newvm_PropertyChanged;
            }
        }

        /// <summary>
        /// Handles the PropertyChanged event of the newvm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void newvm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Result")
            {
                // This reads the current DataContext, not sender. That holds because only the
                // current view model stays subscribed. The cast throws if DataContext is not a
                // MessageBoxVM.
                var vm = (MessageBoxVM)DataContext;
                // Results other than these four leave the window open.
                switch (vm.Result)
                {
                    case GalreTia.MVVM.Services.MessageBoxResult.OK:
                    case GalreTia.MVVM.Services.MessageBoxResult.Yes:
                        // Setting DialogResult closes a window shown with ShowDialog and becomes
                        // its return value.
                        DialogResult = true;
                        break;
                    case GalreTia.MVVM.Services.MessageBoxResult.No:
                    case GalreTia.MVVM.Services.MessageBoxResult.Cancel:
                        DialogResult = false;
                        break;
                }
            }
        }

        #endregion
    }
}
