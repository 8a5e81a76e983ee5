// Plain stand-in for Firebase Analytics (Xamarin.Firebase.Analytics): events logged while collection is
// enabled are kept in the static list Events; nothing reaches a network.
using System.Collections.Generic;
using Android.Content;
using Android.OS;

namespace Firebase.Analytics
{
    public sealed class FirebaseAnalytics
    {
        private static readonly FirebaseAnalytics Instance = new FirebaseAnalytics();
        private static readonly List<KeyValuePair<string, Bundle>> LoggedEvents = new List<KeyValuePair<string, Bundle>>();

        private bool _enabled = true;

        private FirebaseAnalytics()
        {
        }

        /// <summary>The events logged in this process (name and parameters), for the device and tests to read.</summary>
        public static IReadOnlyList<KeyValuePair<string, Bundle>> Events
        {
            get
            {
                lock (LoggedEvents)
                {
                    return LoggedEvents.ToArray();
                }
            }
        }

        public static FirebaseAnalytics GetInstance(Context context)
        {
            return Instance;
        }

        public void SetAnalyticsCollectionEnabled(bool enabled)
        {
            _enabled = enabled;
        }

        public void LogEvent(string name, Bundle @params)
        {
            if (!_enabled)
            {
                return;
            }

            lock (LoggedEvents)
            {
                LoggedEvents.Add(new KeyValuePair<string, Bundle>(name, @params));
            }
        }
    }
}
