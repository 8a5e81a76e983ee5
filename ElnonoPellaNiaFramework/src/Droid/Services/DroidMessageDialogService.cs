/*
 * Shows Android alert dialogs on whichever activity MvvmCross reports as the current top activity.
 * It can show a plain message, a titled message, or a yes/no confirmation that reports the choice
 * to a callback. All three build an AlertDialog.Builder and pass it to ShowDialogAsync, which uses
 * one shared semaphore so dialogs are created and shown one at a time. ShowDialogAsync logs any
 * failure and does not rethrow it. When no activity is on top, nothing is shown and the call
 * returns normally.
 */
namespace Elnono.PellaNia.Framework.Droid.Services
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using global::Android.App;
    using Cirrious.CrossCore;
    using Cirrious.CrossCore.Droid.Platform;
    using Elnono.PellaNia.Framework.Core;
    using Elnono.PellaNia.Framework.Core.Diagnostics;
    using Elnono.PellaNia.Framework.Shared.Services;

    /// <summary>
    /// General message dialog methods.
    /// </summary>
    public class DroidMessageDialogService : BaseMessageDialogService
    {
        /// <summary>
        /// Use Semaphore to prevent using of not disposable context.
        /// </summary>
        protected readonly SemaphoreSlim Semaphore = new SemaphoreSlim(1); 
        public override async Task ShowAsync(string message)
        {
            // The activity is resolved on every call, so the dialog attaches to the activity that
            // is on top right now. A null activity means nothing is shown and no error is raised.
            var currentActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
            if (currentActivity == null)
            {
                return;
            }

            var dialog = new AlertDialog.Builder(currentActivity).SetMessage(message);
            
            await this.ShowDialogAsync(dialog);
        }

        
        public override async Task ShowAsync(string title, string message)
        {
            var currentActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
            if (currentActivity == null)
            {
                return;
            }

            var dialog = new AlertDialog.Builder(currentActivity).SetMessage(message).SetTitle(title);

            await this.ShowDialogAsync(dialog);
        }

        /// <summary>
        /// The callback gets true from the positive button and false from the negative one. When no
        /// activity is on top, no dialog exists and the callback is never called.
        /// </summary>
        public override async Task ShowConfirmDialogAsync(string title, string message, string yesLabel, string noLabel, Func<bool, Task> action)
        {
            var currentActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
            if (currentActivity == null)
            {
                return;
            }

            var dialog = new AlertDialog.Builder(currentActivity).SetMessage(message).SetTitle(title)
                .SetPositiveButton(yesLabel, async (s, e) =>
                {
                    await action(true);
                })
                .SetNegativeButton(noLabel, async (sender, args) =>
                {
                    await action(false);
                });

            await this.ShowDialogAsync(dialog);
        }

        private async Task ShowDialogAsync(AlertDialog.Builder dialog)
        {
            // The semaphore has a single slot, so concurrent calls create and show their dialogs
            // one after another. Show returns without waiting for the user, so the slot is held
            // only while the dialog is being displayed.
            await this.Semaphore.WaitAsync();
            try
            {
                dialog.Create();
                dialog.Show();
            }
            catch (Exception e)
            {
                Hudaf.Logger.LogError("DroidMessageDialogService Can not Show Dialog!");
            }
            finally
            {
                // Released in finally so that a failed Show never leaves later dialogs waiting
                // forever.
                this.Semaphore.Release();
            }
        }
    }
}
