/*
 * Turns push notifications on and off and keeps the user's choice in app settings. The choice is
 * stored as a "disabled" flag, so a stored false reads as enabled. InitializeAsync brings the
 * registration in line with the stored choice, and EnableAsync and DisableAsync change it on a
 * worker thread. Both go through MemberPortalGcmService with the current top activity as the
 * context. The setting changes only when that call returns without throwing, and failures are only
 * logged.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Droid.Platform;
using Elnono.PellaNia.Framework.Core;
using Elnono.MemberPortal.Core.Extensions;
using Elnono.MemberPortal.Core.Services;

namespace MemberPortal.Droid.V2.Services
{
    public class DroidNotificationProvider : INotificationProvider
    {
        private const string ConfigSettingsKey = "IsNotificateDisabled";

        private Activity CurrentActivity
        {
            get { return Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity; }
        }

        // Settings
        public bool IsEnabled
        {
            // IsEnabled is the negation of the stored flag, and the setter stores the negation
            // back.
            get { return !Hudaf.Settings.LoadAsBool(ConfigSettingsKey); }
            private set { Hudaf.Settings.SaveAsBool(ConfigSettingsKey, !value); }
        }

        public async Task EnableAsync()
        {
            // Does nothing when notifications are already enabled.
            if (IsEnabled)
                return;

            await Task.Run(() => { RegisterGcmService(); });
        }

        public async Task DisableAsync()
        {
            // Unregisters only when notifications are currently enabled, so calling this twice
            // does nothing the second time.
            if (IsEnabled)
            {
                await Task.Run(() => { UnregisterGcmService(); });
            }
        }

        public Task InitializeAsync()
        {
            if (IsEnabled)
            {
                // Runs on every start-up, and Register itself skips GCM registration when a
                // registration id is already known in this process.
                RegisterGcmService();
            }
            else
            {
                UnregisterGcmService();
            }

            return Task.FromResult<object>(null);
        }

        private void UnregisterGcmService()
        {
            try
            {
                Hudaf.Logger.LogInformation("Start Unregistering Push-Notifications...");

                MemberPortalGcmService.UnRegister(CurrentActivity);
                // Reached only if UnRegister did not throw, so a failed unregistration leaves the
                // stored choice unchanged.
                IsEnabled = false;
            }
            catch (Exception ex)
            {
                Hudaf.Logger.LogError(ex.Message);
            }
            finally
            {
                Hudaf.Logger.LogInformation("End Unregistering Push-Notifications...");
            }
        }
        
        private void RegisterGcmService()
        {
            try
            {
                Hudaf.Logger.LogInformation("Start Registering Push-Notifications...");

                MemberPortalGcmService.Register(CurrentActivity);
                // Reached only if Register did not throw, so the stored choice changes only after
                // a successful registration call.
                IsEnabled = true;
            }
            catch (Exception ex)
            {
                Hudaf.Logger.LogError(ex.Message);
            }
            finally
            {
                Hudaf.Logger.LogInformation("End Registering Push-Notifications...");
            }
        }
    }
}
