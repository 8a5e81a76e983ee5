// Stand-in for Xamarin.Android's Android.Content.Context and its small companions: one app-wide answer for
// resources, the package name, preferences (files under Application.DataDir/shared_prefs) and system services;
// StartActivity goes to Android.App.ActivityHost.
namespace Android.Content
{
    using System;
    using System.IO;
    using Android.App;
    using Android.Content.Res;
    using Android.Views.InputMethods;

    public abstract class Context : Java.Lang.Object
    {
        public const string InputMethodService = "input_method";
        public const string NotificationService = "notification";

        private static readonly InputMethodManager InputMethods = new InputMethodManager();
        private static readonly NotificationManager Notifications = new NotificationManager();

        public virtual Resources Resources
        {
            get { return Resources.Instance; }
        }

        public virtual string PackageName
        {
            get { return AppResources.PackageName; }
        }

        public virtual Context ApplicationContext
        {
            get { return Application.Context; }
        }

        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            return new FileSharedPreferences(Path.Combine(Application.DataDir, "shared_prefs", name + ".xml"));
        }

        public string GetString(int resId)
        {
            return Resources.GetString(resId);
        }

        /// <summary>An InputMethodManager or the NotificationManager; null for other names.</summary>
        public virtual Java.Lang.Object GetSystemService(string name)
        {
            // Names other than input_method and notification give null in this stub, while Android
            // also returns its other system services, such as the alarm or connectivity manager.
            switch (name)
            {
                case InputMethodService:
                    return InputMethods;
                case NotificationService:
                    return Notifications;
                default:
                    return null;
            }
        }

        public virtual void StartActivity(Intent intent)
        {
            ActivityHost.StartActivity(intent);
        }
    }

    /// <summary>
    /// Android's ContextWrapper forwards each call to a base context passed to its constructor;
    /// this one has no base context and answers from Context's app-wide members.
    /// </summary>
    public class ContextWrapper : Context
    {
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    public enum FileCreationMode
    {
        Private = 0
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        /// <summary>-1 for the positive button, -2 for the negative one (Android's BUTTON_POSITIVE / BUTTON_NEGATIVE).</summary>
        public int Which { get; }
    }
}
