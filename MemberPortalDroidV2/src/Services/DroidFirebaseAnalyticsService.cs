/*
 * Sends analytics events to Firebase Analytics for the shared analytics service base class.
 * Initialize must run first with the app context: it gets the Firebase instance and applies the
 * stored enabled setting. TrackCustomEvent, Enable and Disable all use that instance. Each event's
 * name is checked, its parameter values are shortened and packed into a bundle, and then it is
 * logged.
 */
namespace MemberPortal.Droid.V2.Services
{
    using Android.Content;
    using Android.OS;
    using Elnono.MemberPortal.Core.Extensions;
    using Elnono.MemberPortal.Core.Services;
    using Firebase.Analytics;
    using Elnono.PellaNia.Framework.Core.Diagnostics;
    using Elnono.PellaNia.Framework.Core.Provider;
    using System;
    using System.Collections.Generic;

    class DroidFirebaseAnalyticsService : FirebaseAnalyticsService
    {
        private const int MaxParameterLength = 36;

        private FirebaseAnalytics _analytics;

        public DroidFirebaseAnalyticsService(ISettingsProvider settingsProvider) 
            : base(settingsProvider)
        {
        }

        public void Initialize(Context appContext)
        {
            _analytics = FirebaseAnalytics.GetInstance(appContext);
            _analytics.SetAnalyticsCollectionEnabled(Settings.GetAnalyticsIsEnabled());
        }

        protected override void TrackCustomEvent(string eventName, Dictionary<string, string> parameters)
        {
            if (string.IsNullOrWhiteSpace(eventName))
            {
                throw new ArgumentNullException(nameof(eventName));
            }

            // Only the length is checked here, so a 41-character name throws, while the characters
            // the message mentions are not tested.
            if (eventName.Length > 40)
            {
                throw new ArgumentOutOfRangeException(nameof(eventName), "Should contain 1 to 40 alphanumeric characters or underscores");
            }

            var bundle = new Bundle();
            foreach (var parameter in parameters)
            {
                // Each value goes through Shorten with the 36-character limit before it is stored
                // under its own key.
                var parameterValue = parameter.Value.Shorten(MaxParameterLength);
                bundle.PutString(parameter.Key, parameterValue);
            }

            _analytics.LogEvent(eventName, bundle);
        }

        protected override void Enable()
        {
            _analytics.SetAnalyticsCollectionEnabled(true);
        }

        protected override void Disable()
        {
            _analytics.SetAnalyticsCollectionEnabled(false);
        }
    }
}
