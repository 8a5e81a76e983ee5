using System;
using System.IO;
using System.Linq;
using System.Threading;
using Elnono.PellaNia.Framework.Core;
using WindowsAzure.Messaging;
using Xunit;

namespace MemberPortal.Tests.App
{
    public class PinAndSettingsTests : AppTest
    {
        /// <summary>
        /// Logs in as demo and closes the analytics notice, which shows over the PIN offer.
        /// </summary>
        private string LogInAndCloseNotice()
        {
            // Waits for the notice dialog because login finishes on another thread; back then
            // closes it and leaves the PIN offer on screen.
            DoUntil("-- dialog: Hinweis", "type login_username demo", "type edit2 demo", "tap button_done");
            return Do("back");
        }

        private string SetPin(string pin, string confirmation = null)
        {
            // When no confirmation is given, the same PIN is typed twice.
            return Do("type action_pin " + pin, "type action_pin_confirm " + (confirmation ?? pin), "tap action_pin_save");
        }

        private string OpenSettings()
        {
            return Do("menu home", "tap drawer_settings");
        }

        [Fact]
        public void ScreensAndReadMessagesAreLoggedUntilAnalyticsIsSwitchedOff()
        {
            LogInAndCloseNotice();
            // Leaves the PIN offer without setting a PIN; the offer's other button is the one
            // labelled Set PIN.
            Do("tap action_done_intro");
            Assert.Contains("-- analytics: seite_aufgerufen seite_title=News", Do("menu home", "tap drawer_news"));
            Assert.Contains("-- analytics: news_gelesen news_title=Sommerfest angekuendigt", Do("tap list 1"));

            Do("back", "back");
            OpenSettings();
            Do("tap settings_analytics", "back");
            // Both screens are joined, so neither may log anything once analytics is off.
            Assert.DoesNotContain("-- analytics", Do("menu home", "tap drawer_news") + Do("tap list 1"));
        }

        [Fact]
        public void ThePinOfferedAfterLoginIsSavedWhenSecureAndConfirmedAndLogsInAfterARestart()
        {
            Assert.Contains("action_cancel_intro TextView \"Set PIN\"", LogInAndCloseNotice());
            // The PIN form opens with Save disabled.
            Assert.Contains("action_pin_save TextView \"Save\" [disabled]", Do("tap action_cancel_intro"));
            // 1234 is refused as too weak and 1357 with a different confirmation as a mismatch;
            // only a matching 1357 closes the form.
            Assert.Contains("action_notification TextView \"Dein PIN ist nicht sicher genug\"", SetPin("1234"));
            Assert.Contains("action_notification TextView \"Deine PINs stimmen nicht überein\"", SetPin("1357", "1358"));
            Assert.DoesNotContain("PinDialogControl", SetPin("1357"));
            // Reads every file under the app's data folder as text: the PIN must not appear in
            // plain form anywhere.
            Assert.DoesNotContain("1357", string.Concat(Directory.GetFiles(Android.App.Application.DataDir, "*", SearchOption.AllDirectories).Select(File.ReadAllText)));

            Restart();
            // After the restart the login screen offers the PIN field, and it is empty.
            Assert.Contains("edit1 EditText \"\"", DoUntil("edit1", "screen"));
            Assert.StartsWith("== StartView", DoUntil("== StartView", "type edit1 1357", "tap button_done"));
        }

        [Fact]
        public void WrongPinsShowTheRemainingAttemptsAndTheThirdDeletesThePin()
        {
            LogInAndCloseNotice();
            Do("tap action_cancel_intro");
            SetPin("1357");
            Restart();
            DoUntil("edit1", "screen");

            // Each wrong PIN lowers the remaining count, first to 2 and then to 1; the third
            // returns to name and password login with the PIN removed.
            Assert.Contains("\"Falscher PIN. Noch 2 Versuch(e).\"", Do("type edit1 1111", "tap button_done"));
            Assert.Contains("\"Falscher PIN. Noch 1 Versuch(e).\"", Do("type edit1 1111", "tap button_done"));
            Assert.Contains("login_username EditText", Do("type edit1 1111", "tap button_done"));
            Assert.Contains("login_failed_message TextView \"PIN wurde gelöscht.\"", Screen);
            Assert.DoesNotContain("edit1", Screen);
        }

        [Fact]
        public void ThePinIsDeletedFromSettingsAndFromTheLoginScreen()
        {
            LogInAndCloseNotice();
            Do("tap action_done_intro");
            Assert.Contains("button TextView \"Set PIN\"", OpenSettings());
            // Set PIN in the settings opens the PIN form in place.
            Assert.Contains("pin_set LinearLayout", Do("tap button"));
            Assert.Contains("button TextView \"Delete PIN\"", SetPin("2468"));
            // The test waits for the label to change back, since the delete may finish after the
            // device's quiet period.
            Assert.Contains("button TextView \"Set PIN\"", DoUntil("\"Set PIN\"", "tap button"));
            Do("tap button");
            SetPin("2468");

            Restart();
            // Two screens are joined: the PIN login first, then the confirmation dialog opened by
            // the delete link.
            Assert.Contains("-- dialog: PIN-Login löschen", DoUntil("edit1", "screen") + Do("tap login_delete_pin"));
            // Confirming drops to name and password login with no PIN field.
            Assert.Contains("login_username EditText", Do("dialog positive"));
            Assert.DoesNotContain("edit1", Screen);
        }

        [Fact]
        public void NotificationsAndAnalyticsChoicesAreKeptAndBiometricLoginStaysOff()
        {
            LogInAndCloseNotice();
            Do("tap action_done_intro");
            OpenSettings();
            Assert.NotEmpty(NotificationHub.Registrations);
            Do("tap settings_notifications", "tap settings_analytics", "tap settings_biometric");
            // Waits up to 20 seconds for the registration to be removed after notifications are
            // switched off.
            Assert.True(SpinWait.SpinUntil(() => NotificationHub.Registrations.Count == 0, 20000));
            // A push that arrives while notifications are off must show nothing.
            Assert.DoesNotContain("-- notification", Do("push title=Neu msg=Neue_News type=news"));

            Restart();
            // No PIN was set, so the restart ends on the name and password login.
            DoUntil("login_username", "screen");
            LogIn();
            Assert.Contains("settings_notifications SwitchCompat \"Notifications\" [off]", DoUntil("SettingsView", "menu home", "tap drawer_settings"));
            Assert.Contains("settings_analytics SwitchCompat \"Usage analytics\" [off]", Screen);
            // The biometric switch stays off and cannot be used.
            Assert.Contains("settings_biometric SwitchCompat \"Fingerprint login\" [off] [disabled]", Screen);
            // Switching both back on must show them as on and, below, register the device again.
            Assert.Contains("settings_notifications SwitchCompat \"Notifications\" [on]", DoUntil("\"Notifications\" [on]", "tap settings_notifications", "tap settings_analytics"));
            Assert.Contains("settings_analytics SwitchCompat \"Usage analytics\" [on]", Screen);
            Assert.True(SpinWait.SpinUntil(() => NotificationHub.Registrations.Count > 0, 20000));
        }

        [Fact]
        public void AfterAnHourInTheBackgroundTheAppAsksForTheLoginAgain()
        {
            LogInAndCloseNotice();
            Do("tap action_done_intro");
            // Pausing and resuming straight away keeps the user logged in.
            Assert.StartsWith("== StartView", Do("pause", "resume"));

            Do("pause");
            // While the app is paused, writes the stored logout time as a UTC file time 60 minutes
            // back, so the resume finds a session an hour old.
            Hudaf.Settings.Save("AutoLogoutDate", DateTime.Now.AddMinutes(-60).ToFileTimeUtc().ToString());
            Assert.StartsWith("== LoginView", DoUntil("== LoginView", "resume"));
        }

        [Fact]
        public void APinSavedWithAnOlderKeyPairStillLogsInAfterARestart()
        {
            LogInAndCloseNotice();
            Do("tap action_cancel_intro");
            SetPin("1357");
            // A phone updated from before Android 6: its key pair and saved key are there, the newer pair's flag is not.
            Android.App.Application.Context.GetSharedPreferences("pin.dat", Android.Content.FileCreationMode.Private).Edit().Remove("ApiLevel23Certificate").Commit();

            Restart();
            // Login with the PIN must still succeed once the newer pair's flag is gone.
            Assert.StartsWith("== StartView", DoUntil("== StartView", "type edit1 1357", "tap button_done"));
        }
    }
}
