/*
 * UI tests of the news list and a message's details page, plus one direct call to HtmlGenerator.
 * They check that the list shows a highlight and four items, and that an opened message is marked
 * read and stays so across a restart. They also check that links, images and web errors in the
 * details page lead to the expected screens or intents.
 */
using System.Text.RegularExpressions;
using Android.Webkit;
using System.Collections.Generic;
using Elnono.MemberPortal.Contracts.DataTransferObjects;
using Elnono.MemberPortal.Shared;
using Xunit;

namespace MemberPortal.Tests.App
{
    public class NewsTests : AppTest
    {
        /// <summary>
        /// Matches the Sommerfest title with the Read marker on the third line after it, so the
        /// mark must belong to that same item.
        /// </summary>
        private const string SummerFestRead = "Sommerfest angekuendigt\"(\n.*){2}\n *news_item_read TextView \"Read\"";

        [Fact]
        public void TheListShowsEveryMessageAndOpenedOnesStayRead()
        {
            LogIn();
            Do("menu home", "tap drawer_news");

            Assert.Contains("news_highlight_title TextView \"Neues Mitgliederportal\"", Screen);
            // The highlight uses its own view name, so only the four regular items are counted,
            // and none is read yet.
            Assert.Equal(4, Regex.Matches(Screen, "news_item_title").Count);
            Assert.DoesNotContain("\"Read\"", Screen);

            // The list is refreshed after coming back so that it shows the new read state.
            Do("tap list 1", "back", "tap news_refresh");
            Assert.Matches(SummerFestRead, Screen);
            Assert.Single(Regex.Matches(Screen, "\"Read\""));

            // Restart keeps the same data folder, so after the new login the read mark must come
            // from stored state.
            Restart();
            LogIn();
            Assert.Matches(SummerFestRead, Do("menu home", "tap drawer_news"));
        }

        [Fact]
        public void DetailsShowTheMessageItsImagesAndFollowItsLinks()
        {
            LogIn();
            Do("menu home", "tap drawer_news", "tap list 1");
            Assert.Contains("Sommerfest angekuendigt", Device.Find<WebView>("NewsDetailsWebView").Data);

            // A relative image path is shown as a full address on the local server the tests run
            // against.
            Assert.Contains("TextView \"http://127.0.0.1:", Do("js NewsDetailsWebView ShowUrl fileadmin/img/sommerfest.jpg"));
            Assert.Contains("sommerfest.jpg\"", Screen);
            // Back closes the image view and returns to the web view.
            Assert.Contains("NewsDetailsWebView WebView", Do("back"));
            Do("js NewsDetailsWebView ShowUrl fileadmin/img/sommerfest.jpg");
            // A touch on the image pager closes it as well.
            Assert.DoesNotContain("NewsDetailsWebViewPager", Do("touch NewsDetailsWebViewPager"));

            Assert.Contains("browserWebView WebView url=https://www.example.org/page", Do("link NewsDetailsWebView https://www.example.org/page"));
            // Refresh keeps the page in the in-app browser, while Open hands it to the system with
            // a VIEW intent.
            Assert.Contains("-- intent: android.intent.action.VIEW https://www.example.org/page", Do("tap browser_refresh", "tap browser_open"));
            Assert.StartsWith("== NewsDetailsView", Do("tap browser_back"));
            Do("link NewsDetailsWebView https://www.example.org/file");
            // A web error for an unsupported scheme passes the address on to the system instead.
            Assert.Contains("-- intent: android.intent.action.VIEW https://www.example.org/file", Do("weberror browserWebView UnsupportedScheme"));
            // Any other web error leads back to the news details.
            Assert.StartsWith("== NewsDetailsView", Do("weberror browserWebView Unknown"));
            Assert.Contains("video_details_title TextView \"Rueckblick Sommerfest\"", Do("link NewsDetailsWebView https://portal.example/video?hdn_ovd=2002"));
        }

        [Fact]
        public void AMessageWithoutADescriptionStillGetsItsPage()
        {
            var html = HtmlGenerator.GetNewsDetailsHtml(new NewsMessage { Title = "Ohne Text", Images = new List<string>() });

            Assert.Contains("Ohne Text", html);
            // The text placeholder must not be left in the page when the message has no
            // description.
            Assert.DoesNotContain("{NEWSTEXT}", html);
        }
    }
}
