// Stand-in for Xamarin.Android's Android.App.Application, Service and IntentService. Application.Context is the
// one app-wide context; DataDir is the app's private data folder (APP_DATA_DIR, else <output>/appdata).
namespace Android.App
{
    using System;
    using System.IO;
    using System.Threading;
    using Android.Content;
    using Android.OS;

    public class Application : ContextWrapper
    {
        private static readonly Application Instance = new Application();
        private static string _dataDir;

        public static Android.Content.Context Context
        {
            get { return Instance; }
        }

        /// <summary>Shared preferences, the keystore and the app's files live under this folder.</summary>
        public static string DataDir
        {
            get { return _dataDir ?? (_dataDir = Environment.GetEnvironmentVariable("APP_DATA_DIR") ?? Path.Combine(AppContext.BaseDirectory, "appdata")); }
            set { _dataDir = value; }
        }

        /// <summary>Posts to the UI thread (Looper.MainLooper).</summary>
        public static SynchronizationContext SynchronizationContext
        {
            get { return Looper.MainLooper.SynchronizationContext; }
        }

        internal static Application Current
        {
            get { return Instance; }
        }
    }

    public abstract class Service : ContextWrapper
    {
    }

    public abstract class IntentService : Service
    {
        protected IntentService()
        {
        }

        protected IntentService(string name)
        {
        }

        protected abstract void OnHandleIntent(Intent intent);
    }
}
