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

        [Theory]
        [InlineData("demo", "demo", "Demo")]
        [InlineData("anna.berger", "anna123", "Anna")]
        public void LoggingInGreetsTheUserAndLeavesNoLoginBehind(string user, string password, string firstName)
        {
            LogIn(user, password);

            Assert.StartsWith("== StartView", Screen);
            Assert.Contains("drawer_member_name TextView \"" + firstName + "\"", Do("back", "menu home"));
            Assert.DoesNotContain("LoginView", Do("back", "back", "back"));
        }
    }
}
