using Android.App;
using Android.OS;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Droid.Platform;
using Cirrious.MvvmCross.ViewModels;

namespace MemberPortal.Droid.V2
{
    /// <summary>
    /// The app's entry: runs the setup once and starts the app, which shows the login screen.
    /// </summary>
    [Activity(MainLauncher = true, NoHistory = true)]
    public class LauncherActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            MvxAndroidSetupSingleton.EnsureSingletonAvailable(ApplicationContext).EnsureInitialized();
            Mvx.Resolve<IMvxAppStart>().Start();
        }
    }
}
