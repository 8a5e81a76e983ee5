/*
 * UI tests of the login screen: its start state, logging in with two accounts, a wrong password,
 * the disabled button and the career link.
 */
using Xunit;

namespace MemberPortal.Tests.App
{
    public class StartAndLoginTests : AppTest
    {
        [Fact]
        public void TheAppStartsOnTheLoginScreen()
        {
            Assert.StartsWith("== LoginView", Screen);
            Assert.Contains("button_done Button \"Log in\" [disabled]", Screen);
        }

        /// <summary>
        /// Each account's first name must appear in the drawer after login.
        /// </summary>
        [Theory]
        [InlineData("demo", "demo", "Demo")]
        [InlineData("anna.berger", "anna123", "Anna")]
        public void LoggingInGreetsTheUserAndLeavesNoLoginBehind(string user, string password, string firstName)
        {
            LogIn(user, password);

            Assert.StartsWith("== StartView", Screen);
            Assert.Contains("drawer_member_name TextView \"" + firstName + "\"", Do("back", "menu home"));
            // Three presses of back never bring the login screen back.
            Assert.DoesNotContain("LoginView", Do("back", "back", "back"));
        }

        [Fact]
        public void AWrongPasswordKeepsTheLoginScreenAndShowsTheFailure()
        {
            DoUntil("-- dialog", "type login_username demo", "type edit2 wrong", "tap button_done");

            Assert.StartsWith("== LoginView", Screen);
            // The failure dialog shows an empty title before the separator.
            Assert.Contains("-- dialog:  | Login failed. Please check your user name and password.", Screen);
        }

        [Fact]
        public void LoginCannotRunWithoutUserNameOrPassword()
        {
            Assert.Contains("button_done Button \"Log in\" [disabled]", Do("type login_username demo"));
            // Clearing the user name disables the button again, even with a password typed.
            Assert.Contains("button_done Button \"Log in\" [disabled]", Do("type login_username ", "type edit2 demo"));
            // The keyboard action on the password field doesn't start a login either.
            Assert.StartsWith("== LoginView", Do("ime edit2"));
            Assert.DoesNotContain("-- dialog", Screen);
        }

        [Fact]
        public void TheCareerPageOpensInTheBrowser()
        {
            // The career link leaves the app through a VIEW intent.
            Assert.Contains("-- intent: android.intent.action.VIEW https://www.careers.example/employer/", Do("tap login_career"));
        }
    }
}
