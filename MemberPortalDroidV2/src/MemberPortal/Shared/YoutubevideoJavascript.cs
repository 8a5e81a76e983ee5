/*
 * JavaScript snippets kept as compile-time string constants.
 */
namespace MemberPortal.Shared
{
    public static class YoutubevideoJavascript
    {
        /// <summary>
        /// The loop runs backwards because getElementsByTagName returns a live list that shrinks as
        /// each link is removed, so forward indices would skip nodes.
        /// </summary>
        public const string RemoveAllAElementsScript =
            "var node_list = document.getElementsByTagName('a'); "
            + "for (var i = node_list.length - 1; i >= 0; i--) {"
            + "var node = node_list[i];"
            + "node_list[i].parentNode.removeChild(node_list[i]);"
            + "}";

        public const string StartPlaying = "var myvideo = document.getElementsByClassName('ytp-button')[0]; myvideo.click();";
    }
}
