namespace Elnono.PellaNia.Framework.Mvvm
{
    using System;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Elnono.PellaNia.Framework.Core;

    /// <summary>
    /// A command for asynchronous work, which runs only while it can execute and while fewer than
    /// maxParallelExecutions runs of it are under way (one by default); its failures go where
    /// Invoker.InvokeSafe sends them.
    /// </summary>
    public class InvokerCommandAsync : ICommand
    {
        private readonly Func<object, Task> _execute;
        private readonly Func<object, bool> _canExecute;
        private readonly int _maxParallelExecutions;
        private int _runningExecutions;

        public InvokerCommandAsync(Func<Task> execute, Func<bool> canExecute = null, int maxParallelExecutions = 1)
            : this(p => execute(), canExecute == null ? null : p => canExecute(), maxParallelExecutions)
        {
        }

        protected InvokerCommandAsync(Func<object, Task> execute, Func<object, bool> canExecute, int maxParallelExecutions)
        {
            _execute = execute;
            _canExecute = canExecute;
            _maxParallelExecutions = maxParallelExecutions;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return _runningExecutions < _maxParallelExecutions && (_canExecute == null || _canExecute(parameter));
        }

        public async void Execute(object parameter)
        {
            await ExecuteAsync(parameter);
        }

        public async Task ExecuteAsync(object parameter = null)
        {
            if (!CanExecute(parameter))
                return;
            _runningExecutions++;
            RaiseCanExecuteChanged();
            try
            {
                await Invoker.InvokeSafe(_execute, parameter);
            }
            finally
            {
                _runningExecutions--;
                RaiseCanExecuteChanged();
            }
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// The same for a command whose parameter is a T.
    /// </summary>
    public class InvokerCommandAsync<T> : InvokerCommandAsync
    {
        public InvokerCommandAsync(Func<T, Task> execute, Func<T, bool> canExecute = null, int maxParallelExecutions = 1)
            : base(p => execute((T)p), canExecute == null ? null : p => canExecute((T)p), maxParallelExecutions)
        {
        }
    }
}
