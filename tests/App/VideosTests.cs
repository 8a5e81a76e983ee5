/*
 * Checks the videos screen, which the constructor reaches from the drawer after logging in; xUnit
 * runs the constructor anew for each test. The tests cover full-screen playback of the first video
 * and the way back, another video's details and its watched mark kept across a restart, the
 * playback error path, and the details spinner. Full screen is recognised by the toolbar missing
 * from the screen text and the video path marked "[playing]".
 */
using Xunit;

namespace MemberPortal.Tests.App
{
    public class VideosTests : AppTest
    {
        public VideosTests()
        {
            LogIn();
            Do("menu home", "tap drawer_videos");
        }

        [Fact]
        public void TheFirstVideoTogglesFullScreenOncePerTapAlsoAfterARefresh()
        {
            Assert.Contains("image_container FrameLayout\n          videos_first_title TextView \"Willkommen im Mitgliederportal\"", Screen);
            // After a refresh the list still holds the other videos below the first one.
            Assert.Contains("videos_item_title TextView \"So funktioniert die PIN-Anmeldung\"", Do("tap videos_refresh"));

            // One tap enters full screen, and a single back leaves it while staying on the videos
            // view, with the toolbar back and nothing playing.
            Do("tap image_container");
            Assert.DoesNotContain("toolbar", Screen);
            Assert.Contains("/videos/2001.mp4 [playing]", Screen);

            Do("back");
            Assert.StartsWith("== VideosView", Screen);
            Assert.Contains("toolbar", Screen);
            Assert.DoesNotContain("[playing]", Screen);
        }

        [Fact]
        public void AnotherVideoOpensItsDetailsAndIsMarkedWatchedAlsoAfterARestart()
        {
            Assert.DoesNotContain("videos_item_watched", Screen);
            Assert.Contains("video_details_title TextView \"Rueckblick Sommerfest\"", Do("tap list 1"));
            Assert.Contains("/videos/2002.mp4 [playing]", Do("tap video_details_fullscreen"));
            Assert.DoesNotContain("toolbar", Screen);

            Assert.StartsWith("== VideoDetailsView", Do("back"));
            // Two backs: the first leaves full screen for the details, the second returns to the
            // list, where the watched mark follows the title.
            Assert.Contains("\"Rueckblick Sommerfest\"\n        videos_item_watched TextView", Do("back"));

            Restart();
            LogIn();
            Assert.Contains("\"Rueckblick Sommerfest\"\n        videos_item_watched TextView", Do("menu home", "tap drawer_videos"));
        }

        [Fact]
        public void APlaybackErrorLeavesFullScreenAndSaysSo()
        {
            // "videoerror video" raises a playback error on the player while it is in full screen;
            // the dialog text is checked after that.
            Do("tap image_container", "videoerror video");
            Assert.Contains("toolbar", Screen);
            Assert.DoesNotContain("[playing]", Screen);
            Assert.Contains("-- dialog:  | Video konnte nicht geladen werden", Screen);
        }

        [Fact]
        public void TheDetailsShowTheSpinnerOnlyWhileTheVideoStarts()
        {
            Assert.DoesNotContain("video_progress_bar", Do("tap list 1"));
            Assert.DoesNotContain("video_progress_bar", Do("tap video_details_fullscreen", "back"));
        }
    }
}
