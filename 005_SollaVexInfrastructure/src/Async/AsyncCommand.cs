using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace SollaVex.Infrastructure.Async
{
    /// <summary>
    /// A command whose work is a Task. While the work runs the command cannot execute, so a second
    /// ExecuteAsync (or click) meanwhile does nothing. Run from a binding, a failure is logged.
    /// </summary>
    public class AsyncCommand : AsyncCommand<object>
    {
        public AsyncCommand(Func<Task> execute, Func<bool> canExecute = null)
            : base(_ => execute(), canExecute == null ? null : _ => canExecute())
        {
        }

        public bool CanExecute() => CanExecute(null);

        public Task ExecuteAsync() => ExecuteAsync(null);
    }

    /// <summary>
    /// AsyncCommand with a parameter of type T.
    /// </summary>
    public class AsyncCommand<T> : ICommand
    {
        private readonly Func<T, Task> _execute;
        private readonly Func<T, bool> _canExecute;
        private bool _isExecuting;

        public AsyncCommand(Func<T, Task> execute, Func<T, bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(T parameter)
        {
            return !_isExecuting && (_canExecute?.Invoke(parameter) ?? true);
        }

        public async Task ExecuteAsync(T parameter)
        {
            if (!CanExecute(parameter))
            {
                return;
            }
            try
            {
                _isExecuting = true;
                RaiseCanExecuteChanged();
                await _execute(parameter);
            }
            finally
            {
                _isExecuting = false;
                RaiseCanExecuteChanged();
            }
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        bool ICommand.CanExecute(object parameter) => CanExecute(parameter is T p ? p : default);

        void ICommand.Execute(object parameter) => ExecuteAsync(parameter is T p ? p : default).FireAndForgetSafeAsync();
    }
}
