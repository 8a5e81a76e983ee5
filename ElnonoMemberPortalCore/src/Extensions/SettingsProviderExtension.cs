/*
 * Stores booleans as text in an ISettingsProvider and wraps two named flags, the analytics notice
 * and the analytics switch, in typed get and set helpers.
 */
using Elnono.PellaNia.Framework.Core.Provider;

namespace Elnono.MemberPortal.Core.Extensions
{
    public static class SettingsProviderExtension
    {
        /// <summary>
        /// A missing key, or any text that bool.TryParse rejects, yields defaultValue, so callers
        /// never see a parse error.
        /// </summary>
        public static bool LoadAsBool(this ISettingsProvider provider, string key, bool defaultValue = false)
		{
            bool value;
		    if (bool.TryParse(provider.Load(key), out value))
			{
				return value;
			}

            return defaultValue;
        }

        public static void SaveAsBool(this ISettingsProvider provider, string key, bool value)
        {
            provider.Save(key, value.ToString());
        }
        
		public static bool GetAnalyticsDialogWasViewed(this ISettingsProvider provider)
		{
			return provider.LoadAsBool("userdialog_analyticsnotification", false);
		}

        public static void SetAnalyticsDialogWasViewed(this ISettingsProvider provider, bool value)
        {
            provider.SaveAsBool("userdialog_analyticsnotification", value);
        }

        /// <summary>
        /// Defaults to true: analytics counts as enabled until SetAnalyticsIsEnabled(false) has
        /// stored "False".
        /// </summary>
        public static bool GetAnalyticsIsEnabled(this ISettingsProvider provider)
        {
			return provider.LoadAsBool("settings_analyticsenabled", true);
		}

        public static void SetAnalyticsIsEnabled(this ISettingsProvider provider, bool value)
		{
            provider.SaveAsBool("settings_analyticsenabled", value);
        }

    }
}
