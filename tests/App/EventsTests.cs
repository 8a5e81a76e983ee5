/*
 * UI tests drive the events screen through the device and read the results back from the screen
 * text with regular expressions. They cover the month label, the two-year month picker with its
 * event count per month, the category filter and the event details page. Two further tests call
 * DataService and HtmlGenerator directly. The first checks that a repeated event search for the
 * same month is answered from cache, and the second that an event without a description still gets
 * a page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Android.Webkit;
using Elnono.MemberPortal.Contracts.DataTransferObjects;
using Elnono.MemberPortal.Core.Services;
using Elnono.PellaNia.Framework.Core.Http;
using MemberPortal.Tests.Core;
using Elnono.MemberPortal.Shared;
using Xunit;

namespace MemberPortal.Tests.App
{
    public class EventsTests : AppTest
    {
        /// <summary>
        /// Takes the text between quotes on the month label's line, or an empty string when that
        /// label is not on screen.
        /// </summary>
        private string Month => Regex.Match(Screen, "EventsViewSelectedMonthView TextView \"(.*)\"").Groups[1].Value;

        /// <summary>
        /// Counts the event rows on screen, one per title view.
        /// </summary>
        private int Rows => Regex.Matches(Screen, "events_item_title").Count;

        /// <summary>
        /// The event counts of the 24 months in the open month dialog.
        /// </summary>
        private List<int> MonthCounts => Regex.Matches(Screen, "ItemLabel TextView \".* \\((\\d+)\\)\"").Select(m => int.Parse(m.Groups[1].Value)).ToList();

        [Fact]
        public void MonthsPageAndPickAndTheFilterShowsOnlyItsCategory()
        {
            LogIn();
            Do("menu home", "tap drawer_events");
            var now = DateTime.Now;
            // The screen is expected to open on the current month, shown as the full month name
            // and four-digit year.
            Assert.Equal($"{now:MMMM yyyy}", Month);
            Do("tap events_next_month");
            Assert.Equal($"{now.AddMonths(1):MMMM yyyy}", Month);
            Do("tap events_prev_month");
            Assert.Equal($"{now:MMMM yyyy}", Month);

            Do("tap EventsViewSelectedMonthView");
            var all = MonthCounts;
            Assert.Equal(24, all.Count);
            // Index 12 being January of next year means the 24 entries begin with January of the
            // current year.
            Assert.Contains($"\"January {now.Year + 1} ({all[12]})\"", Screen);
            // Picking entry 12 must both switch the label and list exactly as many rows as the
            // dialog counted for that month.
            Do("tap EventsViewDialogFilterListView 12");
            Assert.Equal($"January {now.Year + 1}", Month);
            Assert.Equal(all[12], Rows);

            var filters = Do("menu action_eventsview_filter");
            foreach (var name in new[] { "Alle", "Poker", "LifeShape", "LanParty", "MoviesAndSeries" })
                Assert.Contains($"ItemLabel TextView \"{name}\"", filters);
            // Picks entry 1 of the filter dialog, then reopens the month dialog, whose counts now
            // cover only the filtered category; the asserts below take that category as the poker
            // evenings.
            Do("tap EventsViewDialogFilterListView 1", "tap EventsViewSelectedMonthView");
            var poker = MonthCounts;
            // Finds the first month with at least one event under the filter, so the server's data
            // must contain one.
            var withPoker = poker.FindIndex(c => c > 0);
            Do("tap EventsViewDialogFilterListView " + withPoker);
            // Every listed title must start with Pokerabend and no other row may appear, so the
            // filter leaves nothing else in the list.
            Assert.Equal(poker[withPoker], Regex.Matches(Screen, "events_item_title TextView \"Pokerabend").Count);
            Assert.Equal(poker[withPoker], Rows);

            // Picks a month that has events overall but none under the filter; First throws if the
            // server's data holds no such month.
            Do("tap EventsViewSelectedMonthView", "tap EventsViewDialogFilterListView " + Enumerable.Range(0, 24).First(i => poker[i] == 0 && all[i] > 0));
            Assert.Contains("events_empty_message TextView \"Es wurden keine anstehenden Veranstaltungen für das gewählte Filter gefunden\"", Screen);
            Assert.Equal(0, Rows);
        }

        [Fact]
        public void DetailsShowTheEventPageAndFollowItsLinks()
        {
            LogIn();
            // Captures the first title in the list so it can be found again on the details page.
            var title = Regex.Match(Do("menu home", "tap drawer_events"), "events_item_title TextView \"(.*)\"").Groups[1].Value;

            Assert.StartsWith("== EventDetailsView", Do("tap EventsViewListView 0"));
            // Data is the content loaded into the web view, so the title must be part of the
            // generated page.
            Assert.Contains(title, Device.Find<WebView>("eventDetailWebView").Data);
            // A link to an outside page opens in the app's own browser screen.
            Assert.StartsWith("== BrowserView", Do("link eventDetailWebView https://www.example.org/page"));
            // After going back, a portal link that carries a video id opens the video details
            // instead of the browser.
            Assert.Contains("video_details_title TextView \"Rueckblick Sommerfest\"", Do("back", "link eventDetailWebView https://portal.example/video?hdn_ovd=2002"));
        }

        [Fact]
        public async Task TheEventSearchNamesTheReturnedMonthAndIsCachedByTheSearchedOne()
        {
            // The instance is not kept; only its construction matters to the rest of the test.
            new CoreHost();
            var http = Fake<IHttpClient>.Create();
            // Every GetAsync call answers with returned month 3 while the searched month is 1, as
            // when the service moves ahead to a later month on its own.
            http.Answers["GetAsync"] = a => Task.FromResult(new EventSearchResult
            {
                Events = new List<Event> { new Event { Description = "" } }, Year = 2031, Month = 3, SearchedYear = 2031, SearchedMonth = 1, IsAutoNext = true
            });
            // Only the HTTP client and the platform service are supplied; the other three
            // dependencies are null, so the search path must not need them.
            var data = new DataService(http.Object, Fake<IPlattformService>.Create().Object, null, null, null);

            var result = await data.SearchEventsAsync("2031.01", true);

            // The result names the returned month 3, not the searched month 1.
            Assert.Equal(3, result.Month);
            // A second search for "2031.01" must give back the very same object, and the fake
            // records only one GetAsync call, so the cache is keyed by the searched month.
            Assert.Same(result, await data.SearchEventsAsync("2031.01", true));
            Assert.Single(http.CallsTo("GetAsync"));
        }

        [Fact]
        public void AnEventWithoutADescriptionStillGetsItsPage()
        {
            var html = HtmlGenerator.GetEventDetailsHtml(new Event { Title = "Ohne Text", Start = DateTime.Now, End = DateTime.Now });

            Assert.Contains("Ohne Text", html);
            // The placeholder must still be replaced when Description is null.
            Assert.DoesNotContain("{EventDescription}", html);
        }
    }
}
