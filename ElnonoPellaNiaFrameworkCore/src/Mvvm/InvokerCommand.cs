namespace Elnono.PellaNia.Framework.Mvvm
{
    using System;
    using System.Windows.Input;
    using Elnono.PellaNia.Framework.Core;

    /// <summary>
    /// A command for a synchronous action; it runs only while it can execute, and its failures go
    /// where Invoker.InvokeSafeAction sends them.
    /// </summary>
    public class InvokerCommand : ICommand
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public InvokerCommand(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter = null)
        {
            return _canExecute == null || _canExecute();
        }

        public void Execute()
        {
            Execute(null);
        }

        public void Execute(object parameter)
        {
            if (CanExecute(parameter))
                Invoker.InvokeSafeAction(_execute);
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
