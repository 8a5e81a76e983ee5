using System;
using System.IO;
using Xunit;

namespace MemberPortal.Tests.App
{
    public class RatingAndPushTests : AppTest
    {
        public RatingAndPushTests()
        {
            // xUnit builds a new instance for each test, so every test starts from its own fresh
            // login.
            LogIn();
        }

        [Fact]
        public void ARatingWithStarsIsSentAndKeptByTheService()
        {
            // Send stays disabled until stars are given.
            Assert.Contains("rating_send Button \"Send\" [disabled]", Do("menu home", "tap drawer_rating"));
            // A unique text lets the test find this rating in a file that may also hold ratings
            // from earlier runs.
            var description = "Gut " + Guid.NewGuid().ToString("N");
            Do("type rating_bar 4", "type rating_description " + description, "tap rating_send");

            Assert.Contains("rating_sent TextView", Screen);
            // The server's data folder comes from MEMBERPORTAL_SERVER_DATA, or else the test's own
            // base folder.
            var ratings = File.ReadAllText(Path.Combine(Environment.GetEnvironmentVariable("MEMBERPORTAL_SERVER_DATA") ?? AppContext.BaseDirectory, "ratings.json"));
            // Expects indented JSON with Value 4 directly before the description; carriage returns
            // are removed first so that line endings don't matter.
            Assert.Contains("\"Value\": 4,\n    \"Description\": \"" + description, ratings.Replace("\r", ""));
        }

        [Fact]
        public void ATappedNotificationOpensTheScreenOfItsType()
        {
            Do("push title=Neu msg=Neue_News type=news", "push title=Film msg=Neues_Video type=videos", "push title=X msg=Y type=unknown");
            // Underscores come out as spaces, and the push of unknown type shows no notification.
            Assert.Contains("-- notification 0: Neu: Neue News\n-- notification 1: Film: Neues Video\n", Screen.Replace("\r", ""));
            Assert.DoesNotContain("notification 2", Screen);

            Assert.StartsWith("== NewsView", Do("notification 0"));
            // The tapped news notification is gone, so the video one has moved up to index 0.
            Assert.StartsWith("== VideosView", Do("notification 0"));
        }
    }
}
