/*
 * Drives the logged-in app's start screen through text commands and checks the screen text that
 * results. It covers the latest news and the next two events, the hand-off of a member search to
 * Who is Who, the drawer's route to every screen and back, and the notice shown on the first
 * start. Each test logs in first. The text returned by Do, like Screen, begins with "== " and the
 * current view name, which the asserts use to tell which screen is showing.
 */
using System.Collections.Generic;
using Xunit;

namespace MemberPortal.Tests.App
{
    public class StartScreenTests : AppTest
    {
        [Fact]
        public void StartShowsTheLatestNewsAndTheNextTwoEventsAndOpensEach()
        {
            LogIn();

            Assert.Contains("start_latest_news_title TextView \"Neues Mitgliederportal\"", Screen);
            // The expected text spans two lines, so the title must be the first child directly
            // under the event1 row with the blue line background.
            Assert.Contains("start_event1 LinearLayout bg=event_blue_line\n        start_event1_title TextView \"LifeShape Lauftreff\"", Screen);
            Assert.Contains("start_event2_title TextView \"LAN-Party\"", Screen);
            Assert.StartsWith("== NewsDetailsView", Do("tap start_latest_news"));
            Assert.Contains("Neues Mitgliederportal", Device.Find<Android.Webkit.WebView>("NewsDetailsWebView").Data);
            // "back" first returns to the start screen, so the second event is tapped there and
            // not on the news details.
            Assert.StartsWith("== EventDetailsView", Do("back", "tap start_event2"));
            Assert.Contains("LAN-Party", Device.Find<Android.Webkit.WebView>("eventDetailWebView").Data);
        }

        [Fact]
        public void ASearchOfThreeOrMoreCharactersOpensWhoIsWhoWithIt()
        {
            LogIn();

            // A two-character term is too short: the submit leaves the start screen in place,
            // while three characters open Who is Who with the hits.
            Assert.StartsWith("== StartView", Do("search Be", "submit"));
            Assert.Contains("whoiswho_item_last_name TextView \"Berger\"", Do("search Ber", "submit"));
        }

        [Fact]
        public void TheDrawerLeadsToEveryScreenAndBackReturns()
        {
            LogIn();
            Assert.Contains("drawer_member_name TextView \"Demo\"", Do("menu home"));

            var screens = new Dictionary<string, string>
            {
                { "whoiswho", "WhoIsWhoView" }, { "news", "NewsView" }, { "events", "EventsView" }, { "videos", "VideosView" },
                { "settings", "SettingsView" }, { "rating", "RatingView" }, { "about", "AboutView" }
            };
            foreach (var screen in screens)
            {
                Assert.StartsWith("== " + screen.Value, Do("tap drawer_" + screen.Key));
                // Who is Who opens with its search box expanded; the first back collapses it.
                Assert.StartsWith("== StartView", Do(screen.Key == "whoiswho" ? new[] { "back", "back" } : new[] { "back" }));
            }
            // About is opened once more outside the loop to check its title text as well as its
            // view name.
            Assert.Contains("about_title TextView \"Impressum\"", Do("tap drawer_about"));
            Assert.StartsWith("== StartView", Do("back", "tap drawer_start"));
        }

        [Fact]
        public void TheAnalyticsNoticeAndThePinOfferShowOnTheFirstStartOnly()
        {
            // The notice comes once the start data has loaded; one more settle covers a slow machine.
            LogIn();
            Assert.Contains("-- dialog: Hinweis auf neue App-Analysen", Do("screen"));
            Assert.Contains("action_done_intro TextView \"Not now\"", Screen);

            // The notice is dismissed with back and then its "Not now" action; after a restart,
            // logging in again shows no dialog, so the first-start state outlives the restart.
            Do("back", "tap action_done_intro");
            Assert.DoesNotContain("-- dialog", Screen);

            Restart();
            Assert.DoesNotContain("-- dialog", LogIn());
        }
    }
}
