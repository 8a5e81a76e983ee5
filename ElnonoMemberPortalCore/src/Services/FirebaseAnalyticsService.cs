/*
 * Base for analytics back ends: it turns app actions into named events with string parameters and
 * hands them to the subclass's TrackCustomEvent. Enable and Disable switch the back end itself.
 * The on/off choice lives in ISettingsProvider, so IsEnabled reads storage on each access and
 * defaults to true.
 */
using System.Collections.Generic;
using Cirrious.CrossCore;
using Elnono.PellaNia.Framework.Core.Diagnostics;
using Elnono.PellaNia.Framework.Core.Provider;
using Elnono.MemberPortal.Contracts.DataTransferObjects;
using Elnono.MemberPortal.Core.Extensions;
using Elnono.MemberPortal.Core.ViewModels;
using Elnono.PellaNia.Framework.Core;

namespace  Elnono.MemberPortal.Core.Services
{
    public abstract class FirebaseAnalyticsService : IAnalyticsService
    {
        protected readonly ISettingsProvider Settings;

        public bool IsEnabled
        {
            get { return Settings.GetAnalyticsIsEnabled(); }
        }

        protected FirebaseAnalyticsService(ISettingsProvider settingsProvider)
        {
            Settings = settingsProvider;
        }

        protected abstract void Enable();
        protected abstract void Disable();
        protected abstract void TrackCustomEvent(string eventname, Dictionary<string, string> parameters);
		
        public void TrackViewStart<TViewModel>(TViewModel viewModel) where TViewModel : MemberPortalViewModel
        {
		    var parameters = new Dictionary<string, string>()
		    {
		        {"seite_title", GetTrackingName(viewModel) }
		    };
			TrackCustomEvent("seite_aufgerufen", parameters);
        }

        public void TrackNewsWasViewed(NewsMessage news)
		{
		    var parameters = new Dictionary<string, string>()
		    {
		        {"news_title", news.Title},
		        {"news_date", news.Date.ToString("g") },
                {"news_category", news.NewsCategory }
		    };
            TrackCustomEvent("news_gelesen", parameters);
		}

        public void EnableAnalytics()
        {
            Settings.SetAnalyticsIsEnabled(true);
            // Enable runs before the "Aktiviert" event is sent, so the event reaches a back end
            // that is already switched on.
            Enable();
            var parameters = new Dictionary<string, string>()
            {
                {"status", "Aktiviert" }
            };
            TrackCustomEvent("app_tracking", parameters);
        }

        public void DisableAnalytics()
        {
            Settings.SetAnalyticsIsEnabled(false);

            var parameters = new Dictionary<string, string>()
            {
                {"status", "Deaktiviert"}
            };
            // Here the order is reversed: the "Deaktiviert" event is sent while tracking is still
            // on, and only then does Disable run.
            TrackCustomEvent("app_tracking", parameters);
            Disable();
        }

        public void TrackVideoWasViewed(string videoTitle)
        {
            var parameters = new Dictionary<string, string>()
		    {
		        {"video_title", videoTitle}
		    };
			TrackCustomEvent("video_angeschaut", parameters);
        }

		private string GetTrackingName<TViewModel>(TViewModel viewModel) where TViewModel : MemberPortalViewModel
		{
			// Removes every "ViewModel" from the runtime type name, so NewsViewModel becomes
			// "News".
			return viewModel.GetType().Name.Replace("ViewModel", "");
		}
    }
}
