/*
 * Wraps async callbacks into commands that mark the view model Busy while the callback runs and
 * return it to Idle afterwards, even when the callback throws.
 */
using Elnono.PellaNia.Framework.Mvvm;
using System;
using System.Threading.Tasks;

namespace Elnono.MemberPortal.Core.Extensions
{
    public static class InvokerExtension
    {
        public static InvokerCommandAsync CreateCommand(this BaseViewModel viewModel, Func<Task> callback, Func<bool> canExecuteCallback = null)
        {
            return new InvokerCommandAsync(async () =>
            {
                // Busy is set before the await so it covers the whole run; the finally block
                // restores Idle on success or exception, and any exception still propagates to the
                // command.
                viewModel.Status = ViewModelStatus.Busy;
                try
                {
                    await callback();
                }
                finally
                {
                    viewModel.Status = ViewModelStatus.Idle;
                }
            }, canExecuteCallback);
        }

        /// <summary>
        /// This variant passes the command parameter through to the callback and, unlike the
        /// overload above, takes no can-execute callback.
        /// </summary>
        public static InvokerCommandAsync<T> CreateCommand<T>(this BaseViewModel viewModel, Func<T, Task> callback)
        {
            return new InvokerCommandAsync<T>(async p =>
            {
                viewModel.Status = ViewModelStatus.Busy;
                try
                {
                    await callback(p);
                }
                finally
                {
                    viewModel.Status = ViewModelStatus.Idle;
                }
            });
        }
    }
}
