// Stand-in for MvvmCross 3's Cirrious.CrossCore.Droid, written from its callers: the Android globals, the current top
// activity, and the Droid.Views and WeakSubscription namespaces that the app's files import.
using System.Reflection;
using Android.App;
using Android.Content;

namespace Cirrious.CrossCore.Droid
{
    public interface IMvxAndroidGlobals
    {
        string ExecutableNamespace { get; }

        Assembly ExecutableAssembly { get; }

        Context ApplicationContext { get; }
    }
}

namespace Cirrious.CrossCore.Droid.Platform
{
    public interface IMvxAndroidCurrentTopActivity
    {
        /// <summary>
        /// The activity on top of the host's activity stack; null when none is running.
        /// </summary>
        Activity Activity { get; }
    }

    public class MvxAndroidCurrentTopActivity : IMvxAndroidCurrentTopActivity
    {
        public Activity Activity
        {
            get { return Cirrious.MvvmCross.Binding.Droid.MvxAndroidHost.TopActivity; }
        }
    }
}

namespace Cirrious.CrossCore.Droid.Views
{
    // The app's views import this namespace and use nothing from it (in MvvmCross 3 it held the activity event sources).
    internal static class NamespaceDoc
    {
    }
}

namespace Cirrious.CrossCore.WeakSubscription
{
    // Imported by the app's PinDialogControl, which uses nothing from it (MvvmCross 3's weak event subscriptions).
    internal static class NamespaceDoc
    {
    }
}
