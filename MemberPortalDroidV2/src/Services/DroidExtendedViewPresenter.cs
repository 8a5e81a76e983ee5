/*
 * Presents view models on Android and sends a force-login hint to the login screen. Login is
 * started in a new task that clears the back stack. When the current activity is an
 * MvxActionBarActivity, a flag drops any further Show request until that activity raises
 * StopCalled, which resets the flag.
 */
using System.Threading;
using Android.Content;
using Cirrious.MvvmCross.Droid.Views;
using Cirrious.MvvmCross.ViewModels;
using Elnono.MemberPortal.Core;
using Elnono.MemberPortal.Core.ViewModels;
using MemberPortal.Droid.V2.Activities;

namespace MemberPortal.Droid.V2.Services
{
    public class DroidExtendedViewPresenter : MvxAndroidViewPresenter
    {
        private bool _lock;

        public SemaphoreSlim Semaphore { get; private set; }

        public DroidExtendedViewPresenter()
        {
            Semaphore = new SemaphoreSlim(1);
        }

        public override void ChangePresentation(MvxPresentationHint hint)
        {
            if (hint is ForceLoginHint)
            {
                Show(MvxViewModelRequest.GetDefaultRequest(typeof(LoginViewModel)));
                return;
            }

            base.ChangePresentation(hint);
        }

        public override void Show(MvxViewModelRequest request)
        {
            // Only MvxActionBarActivity hosts take part in the lock, and for any other current
            // activity every request is shown.
            var activity = this.Activity as MvxActionBarActivity;
            if (activity != null)
            {
                // The handler removes itself when the activity stops, so the lock lasts only for
                // the lifetime of the activity that took it.
                activity.StopCalled += OnStopCalled;

                if (_lock)
                {
                    // self editing ActivityHosting in order to avoid to handle twice back navigation with same activity
                    return;
                }

                // From here until the current activity stops, later Show calls return without
                // navigating, so repeated requests from the same activity are ignored.
                _lock = true;
            }

            if (request.ViewModelType == typeof (LoginViewModel))
            {
                var intent = CreateIntentForRequest(request);
                // ClearTask together with NewTask makes login the only activity in a fresh task,
                // so Back cannot return to screens opened before it.
                intent.SetFlags(ActivityFlags.ClearTask | ActivityFlags.NewTask);
                base.Show(intent);

                return;
            }

            base.Show(request);
        }

        private void OnStopCalled(object sender, System.EventArgs eventArgs)
        {
            ((MvxActionBarActivity)sender).StopCalled -= OnStopCalled;
            _lock = false;
        }
    }
}
