/*
 * Wraps an action and an optional predicate as an ICommand.
 */
using System;
using System.Windows.Input;
using GalreTia.MVVM.Services;

namespace GalreTia.MVVM
{
    /// <summary>
    /// A command that runs the given action; CanExecuteChanged follows the requery events of
    /// Provider.CommandManager when one is set.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Predicate<object> _canExecute;

        public RelayCommand(Action<object> execute, Predicate<object> canExecute = null)
        {
            // A null action is rejected at construction, so Execute needs no check.
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            // With no CommandManager set, handlers are dropped and CanExecuteChanged never fires.
            add { Provider.CommandManager?.AddRequerySuggested(value); }
            remove { Provider.CommandManager?.RemoveRequerySuggested(value); }
        }

        public bool CanExecute(object parameter)
        {
            // Without a predicate the command can always execute.
            return _canExecute == null || _canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }
}
