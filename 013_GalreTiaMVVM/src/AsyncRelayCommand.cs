using System;
using System.Threading;
using System.Threading.Tasks;
using GalreTia.MVVM.Services;

namespace GalreTia.MVVM
{
    /// <summary>
    /// An asynchronous command: each run of the given function becomes a new Execution, whose
    /// change is notified so that a view can watch the run finish.
    /// </summary>
    public class AsyncRelayCommand<T> : Notifier, IAsyncCommand
    {
        private readonly Func<object, CancellationToken, Task<T>> _command;
        private readonly Predicate<object> _canExecute;
        private TaskExecution<T> _execution;

        public AsyncRelayCommand(Func<object, CancellationToken, Task<T>> command, Predicate<object> canExecute = null)
        {
            _command = command ?? throw new ArgumentNullException(nameof(command));
            _canExecute = canExecute;
        }

        /// <summary>
        /// The latest run; null until the command first executes.
        /// </summary>
        public TaskExecution<T> Execution
        {
            get { return _execution; }
            private set
            {
                _execution = value;
                OnPropertyChanged();
            }
        }

        public event EventHandler CanExecuteChanged
        {
            add { Provider.CommandManager?.AddRequerySuggested(value); }
            remove { Provider.CommandManager?.RemoveRequerySuggested(value); }
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute(parameter);
        }

        public async Task ExecuteAsync(object parameter)
        {
            Execution = new TaskExecution<T>(_command(parameter, CancellationToken.None));
            await Execution.Completion;
        }

        public async void Execute(object parameter)
        {
            await ExecuteAsync(parameter);
        }
    }

    /// <summary>
    /// Watches one run of an AsyncRelayCommand and notifies when it has finished; a fault stays in
    /// the run's task instead of reaching the command's caller.
    /// </summary>
    public class TaskExecution<T> : Notifier
    {
        private readonly Task<T> _task;

        public TaskExecution(Task<T> task)
        {
            _task = task;
            Completion = WatchAsync();
        }

        /// <summary>
        /// Completes when the run has finished, whether it succeeded or not.
        /// </summary>
        public Task Completion { get; private set; }

        public bool IsSuccessfullyCompleted
        {
            get { return _task.Status == TaskStatus.RanToCompletion; }
        }

        private async Task WatchAsync()
        {
            try
            {
                await _task;
            }
            catch
            {
            }
            OnPropertyChanged(nameof(IsSuccessfullyCompleted));
        }
    }
}
