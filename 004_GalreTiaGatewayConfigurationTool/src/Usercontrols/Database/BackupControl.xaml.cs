/*
 * Code-behind for a backup panel that drives its confirmation overlays, its create drop-down and
 * the scrolling of its grid. Clicking the factory-settings, restore or delete button shows the
 * matching confirmation border, and that dialog's confirm or cancel button hides it again. The
 * create toggle is unchecked on a direct click, and also when the bound view model's create
 * command finishes successfully. That second path only works while the subscription follows
 * DataContext changes.
 */
using GalreTia.Gateway.ConfigurationTool.ViewModel;
using GalreTia.MVVM;
using GalreTia.WPF.Library;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace GalreTia.Gateway.ConfigurationTool.Usercontrols.Database
{
    /// <summary>
    /// Interaction logic for BackupControl.xaml
    /// </summary>
    public partial class BackupControl : UserControl
    {
        /// <summary>
        /// Restore and delete buttons are recognised by comparing their Name with these strings,
        /// not by a field reference.
        /// </summary>
        private const string RestoreBackup = "RestoreBackup";
        private const string DeleteBackup = "DeleteBackup";

        #region Constructors

        public BackupControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Control event handlers

        // With this method we make sure that the drop box is closed when the create button is clicked
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            btnCreate.IsChecked = false;
        }

        private void Button_OpenConfirm(object sender, RoutedEventArgs e)
        {
            if (!(sender is Button btnClicked))
                return;

            // Factory reset is matched by reference to its named field, and the other buttons fall
            // through to the Name check. A button matching none of them opens nothing.
            if (object.ReferenceEquals(btnClicked, btn_factorysettings))
            {
                confirm_reset_border.Visibility = Visibility.Visible;
            }
            else
            {
                if (btnClicked.Name == RestoreBackup)
                {
                    confirm_restore_border.Visibility = Visibility.Visible;
                }
                else if (btnClicked.Name == DeleteBackup)
                {
                    confirm_delete_border.Visibility = Visibility.Visible;
                }
            }
        }

        private void Button_CloseConfirm(object sender, RoutedEventArgs e)
        {
            if (!(sender is Button btnClicked))
                return;

            // Confirm and cancel of the same dialog both hide its border, and any other sender is
            // ignored. Hidden, unlike Collapsed, keeps the border's layout space.
            if (object.ReferenceEquals(btnClicked, btn_restore_confirm) || object.ReferenceEquals(btnClicked, btn_restore_cancel))
            {
                confirm_restore_border.Visibility = Visibility.Hidden;
            }
            else if (object.ReferenceEquals(btnClicked, btn_reset_confirm) || object.ReferenceEquals(btnClicked, btn_reset_cancel))
            {
                confirm_reset_border.Visibility = Visibility.Hidden;
            }
            else if (object.ReferenceEquals(btnClicked, btn_delete_confirm) || object.ReferenceEquals(btnClicked, btn_delete_cancel))
            {
                confirm_delete_border.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Moves the PropertyChanged subscription from the old view model's create command to the
        /// new one, so a replaced view model can no longer uncheck the toggle. A context that is
        /// not a BackupVM, or a command that is not an AsyncRelayCommand&lt;bool&gt;, gets no
        /// subscription.
        /// </summary>
        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue is BackupVM oldBVM)
            {
                if (oldBVM.CreateCommand is AsyncRelayCommand<bool> ar)
                {
                    ar.PropertyChanged -= Execution_PropertyChanged;
                }
            }

            if (e.NewValue is BackupVM newBVM)
            {
                if (newBVM.CreateCommand is AsyncRelayCommand<bool> ar)
                {
                    ar.PropertyChanged += Execution_PropertyChanged;
                }
            }
        }

        private void Execution_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // On each Execution change, a handler is attached to the current Execution object,
                // so the toggle closes when that run reports successful completion. A run that
                // does not succeed leaves it checked.
                case nameof(AsyncRelayCommand<bool>.Execution):
                    var bvm = this.DataContext as BackupVM;
                    if (bvm == null) return;

                    var ar = bvm.CreateCommand as AsyncRelayCommand<bool>;
                    if (ar == null) return;

                    ar.Execution.PropertyChanged += (s, e2) =>
                    {
                        switch (e2.PropertyName)
                        {
                            case nameof(ar.Execution.IsSuccessfullyCompleted):
                                if (ar.Execution.IsSuccessfullyCompleted == true)
                                    btnCreate.IsChecked = false;
                                break;
                        };
                    };
                    break;
            }
        }

        #endregion

        /// <summary>
        /// This event is raised when the DataGrid scrolls.
        /// It scrolls automatically to the end of the listview (if desired) whenever a new element is added.
        /// </summary>
        private void DataGrid_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Exit method if the vertical scroll bar is not used
            if (e.ExtentHeight < e.ViewportHeight)
                return;

            if (!(sender is DataGrid dg) || dg.Items.Count == 0)
                return;

            // Exit if the new extent is similiar to the old one excluding some currently unknown rounding error
            if (e.ExtentHeightChange < 0.01 && e.ViewportHeightChange < 0.01)
                return;

            // Subtracting each change rebuilds the grid's state before this event, so the check
            // below asks whether the user was already at the bottom before the content grew.
            var oldExtentHeight = e.ExtentHeight - e.ExtentHeightChange;
            var oldVerticalOffset = e.VerticalOffset - e.VerticalChange;
            var oldViewportHeight = e.ViewportHeight - e.ViewportHeightChange;

            // The 5.0 margin counts a view within five units of the old end as at the bottom.
            // Example: old offset 100, viewport 300 and extent 403 give 405 >= 403, so the grid
            // scrolls. An old offset of 50 gives 355, so it does not.
            if ((oldVerticalOffset + oldViewportHeight + 5.0) >= oldExtentHeight)
            {
                var lastItem = dg.Items.GetItemAt(dg.Items.Count - 1);
                dg.ScrollIntoView(lastItem);
            }
        }
    }
}
