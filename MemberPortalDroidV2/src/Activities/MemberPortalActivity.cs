using Android.OS;
using Android.Views;
using Cirrious.CrossCore;
using Elnono.MemberPortal.Core.Models;
using Elnono.MemberPortal.Core.Services;
using Elnono.MemberPortal.Core.ViewModels;
using Elnono.PellaNia.Framework.Core;

namespace MemberPortal.Droid.V2.Activities
{
    /// <summary>
    /// Base of the app's screens. It reports the screen to analytics before and after its view
    /// model starts, builds the screen's menu through CreateCustomMenu, and keeps the time the app
    /// went to the background, so that coming back after long inactivity asks for the login again.
    /// </summary>
    public class MemberPortalActivity : MvxActionBarActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            var viewModel = ViewModel as MemberPortalViewModel;
            if (viewModel != null)
            {
                TrackAsync(viewModel);
            }
        }

        private async void TrackAsync(MemberPortalViewModel viewModel)
        {
            viewModel.TrackBeforeStart(Mvx.Resolve<IAnalyticsService>());
            await viewModel.Started;
            await Invoker.InvokeSafeAction(viewModel.TrackAfterStart);
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            CreateCustomMenu(menu);
            return true;
        }

        protected virtual void CreateCustomMenu(IMenu menu)
        {
        }

        protected override void OnResume()
        {
            base.OnResume();
            AutoLogout.Stop();
        }

        protected override void OnPause()
        {
            AutoLogout.Start();
            base.OnPause();
        }
    }
}
