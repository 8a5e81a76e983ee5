/*
 * Shows the app's PIN dialogs and its leave-app and write-mail confirmations as modal dialogs over
 * the current top activity. Each dialog control is bound to a view model that the IoC container
 * builds. The confirmation path passes the user's choice to the caller's callback. If the view
 * model's hide flag is set, it passes true and shows nothing. All shown dialogs go through
 * PresentDialog, which waits until the control reports that it has closed, and any key not handled
 * here throws NotImplementedException.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Droid.Platform;
using Elnono.PellaNia.Framework.Core.Services;
using Elnono.PellaNia.Framework.Droid.Services;
using Elnono.MemberPortal.Core;
using Elnono.MemberPortal.Core.ViewModels;
using MemberPortal.Droid.V2.Controls;

namespace MemberPortal.Droid.V2.Services
{
    public class DroidExtendedMessageDialogService : DroidMessageDialogService
    {
        public override async Task ShowCustomDialogAsync(CustomDialogKey key)
        {
            // Only the two PIN keys are accepted, and any other key throws before a view model is
            // constructed.
            if (key.Key != MemberPortalCustomDialogKeys.Pin.Key && key.Key != MemberPortalCustomDialogKeys.PinFirstTime.Key)
                throw new NotImplementedException(string.Format("Requested CustomDialog '{0}' is not implemented", key.Key));

            
            var dataContext = Mvx.IocConstruct<PinDialog>();

            // The first-time key shows the dialog only when the view model reports its first-time
            // content as visible, while the plain PIN key always shows it.
            if (key.Key == MemberPortalCustomDialogKeys.PinFirstTime.Key && !dataContext.IsFirstTimeVisible)
                return;

            await PresentDialog<PinDialogControl>(dataContext);
        }

        public override async Task ShowCustomConfirmDialogAsync(CustomDialogKey key, Func<bool, Task> action)
        {
            if (key.Key == MemberPortalCustomDialogKeys.LeaveAppForNavigation.Key)
            {
                var dialog = Mvx.IocConstruct<LeaveAppForNavigationDialog>();

                // When the user has chosen to hide this confirmation, the action runs as if it had
                // been confirmed, and no dialog appears.
                if (!dialog.IsHideEnabled)
                {
                    await PresentDialog<LeaveAppForNavigationDialogControl>(dialog);
                    // The result is read only after PresentDialog returns, so it holds the choice
                    // made when the control closed.
                    await action(dialog.Result);
                }
                else
                {
                    await action(true);
                }

                return;
            }

            if (key.Key == MemberPortalCustomDialogKeys.WriteMail.Key)
            {
                var dialog = Mvx.IocConstruct<WriteMailDialog>();

                if (!dialog.IsHideEnabled)
                {
                    await PresentDialog<WriteMailDialogControl>(dialog);
                    await action(dialog.Result);
                }
                else
                {
                    await action(true);
                }

                return;
            }

            throw new NotImplementedException(string.Format("Requested CustomDialog '{0}' is not implemented", key.Key));
        }

        private static async Task PresentDialog<T>(object dataContext) where T : DialogControl
        {
            // The control is created by reflection with the current top activity as its only
            // constructor argument, so every T used here must have a public constructor that takes
            // that activity.
            var control = (T)Activator.CreateInstance(typeof (T), Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity);
            control.DataContext = dataContext;

            // Back and outside touches cannot dismiss the dialog, so it can only end through the
            // control's own close path, which WaitForCloseAsync awaits.
            control.SetCancelable(false);
            control.SetCanceledOnTouchOutside(false);
            control.Show();

            await control.WaitForCloseAsync();
            control.Dismiss();
        }
    }
}
