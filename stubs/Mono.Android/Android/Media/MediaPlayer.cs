// Stand-in for Xamarin.Android's Android.Media.MediaPlayer: only the listener interfaces that VideoView calls.
namespace Android.Media
{
    using Android.Runtime;

    public class MediaPlayer : Java.Lang.Object
    {
        public interface IOnErrorListener : IJavaObject
        {
            bool OnError(MediaPlayer mp, MediaError what, int extra);
        }

        public interface IOnPreparedListener : IJavaObject
        {
            void OnPrepared(MediaPlayer mp);
        }
    }

    public enum MediaError
    {
        Unknown = 1
    }
}
