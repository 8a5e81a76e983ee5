/*
 * Checks the Who is Who screen, which each test opens from the drawer after logging in. It covers
 * the search messages for an invalid term and for no hits, and a paged result that is kept when
 * the screen is left and reopened. It also covers the member details, where the mail, phone and
 * address taps each leave the app through an Android intent, some behind a confirm dialog.
 */
using Xunit;

namespace MemberPortal.Tests.App
{
    public class WhoIsWhoTests : AppTest
    {
        public WhoIsWhoTests()
        {
            LogIn();
            Do("menu home", "tap drawer_whoiswho");
        }

        [Fact]
        public void SearchingListsMembersShowsItsMessagesAndKeepsTheLastResult()
        {
            Assert.Contains("(search box \"\")", Screen);
            // A term containing a hyphen gets the prompt to enter a search term, so it does not
            // count as a usable term.
            Assert.Contains("Bitte geben Sie einen Suchbegriff ein.", Do("search jo-ann", "submit"));
            Assert.Contains("keine Treffer gefunden", Do("search xyzq", "submit"));

            Do("search mueller", "submit");
            // After a successful search the search box is collapsed; the first page holds only
            // part of the hits, and "more" loads the rest.
            Assert.DoesNotContain("(search box", Screen);
            Assert.Contains("\"Karla\"", Screen);
            Assert.DoesNotContain("\"Lukas\"", Screen);
            Assert.Contains("\"Lukas\"", Do("tap whoiswho_more"));
            Assert.Contains("(search box \"mueller\")", Do("menu action_search"));

            // Two backs close the search box and the screen; reopening from the drawer still lists
            // the full last result.
            Assert.Contains("\"Lukas\"", Do("back", "back", "tap drawer_whoiswho"));
        }

        [Fact]
        public void DetailsMailCallAndNavigate()
        {
            Do("search bernd", "submit", "tap list 0");
            Assert.Contains("whoiswho_details_title TextView \"Bernd Mueller\"", Screen);
            Assert.Contains("whoiswho_details_phone TextView \"+49 30 1234502\"", Screen);
            Assert.Contains("\"Elnono Labor - Seeweg 4\n14467 Potsdam\"", Screen.Replace("\r", ""));

            Assert.Contains("-- dialog: WriteMailDialogControl", Do("tap whoiswho_details_email"));
            // Ticking the hide box before accepting stops the dialog from coming back on the next
            // mail tap.
            Do("check write_mail_hide on", "tap write_mail_accept");
            Assert.Contains("-- intent: android.intent.action.SEND  message/rfc822 android.intent.extra.EMAIL=bernd.mueller@portal.example "
                + "android.intent.extra.SUBJECT=AB_bot - Kontaktanfrage android.intent.extra.TEXT=(Bitte", Screen);
            Assert.DoesNotContain("-- dialog", Do("tap whoiswho_details_email"));

            Assert.Contains("-- intent: android.intent.action.DIAL tel:+49 30 1234502", Do("tap whoiswho_details_phone"));
            // Unlike the phone tap, the address asks before leaving the app; the geo query joins
            // the address parts with "+".
            Assert.Contains("-- dialog: LeaveAppForNavigationDialogControl", Do("tap whoiswho_details_location2"));
            Assert.Contains("-- intent: android.intent.action.VIEW geo:?q=Elnono Labor+Seeweg 4+14467 Potsdam", Do("tap leave_app_accept"));
        }
    }
}
