// Stand-in for Xamarin.Android's Android.Widget.VideoView and MediaController: the video view keeps its URI and
// whether it plays; Start reports "prepared" to the listener on the UI thread, and the device makes playback fail
// with SimulateError. Nothing is played.
namespace Android.Widget
{
    using System;
    using Android.Content;
    using Android.Media;
    using Android.OS;
    using Android.Runtime;
    using Android.Util;
    using Android.Views;

    public class VideoView : View
    {
        private MediaPlayer.IOnErrorListener _errorListener;
        private MediaPlayer.IOnPreparedListener _preparedListener;

        public VideoView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public VideoView(Context context) : base(context)
        {
        }

        public VideoView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public VideoView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        /// <summary>For the device: the URI SetVideoURI set.</summary>
        public Android.Net.Uri VideoUri { get; private set; }

        public bool IsPlaying { get; private set; }

        public MediaController MediaController { get; private set; }

        public void SetVideoURI(Android.Net.Uri uri)
        {
            VideoUri = uri;
        }

        public void SetMediaController(MediaController controller)
        {
            MediaController = controller;
        }

        public void SetOnErrorListener(MediaPlayer.IOnErrorListener listener)
        {
            _errorListener = listener;
        }

        public void SetOnPreparedListener(MediaPlayer.IOnPreparedListener listener)
        {
            _preparedListener = listener;
        }

        public void Start()
        {
            IsPlaying = true;
            var listener = _preparedListener;
            if (listener != null)
            {
                Looper.MainLooper.Post(() => listener.OnPrepared(new MediaPlayer()));
            }
        }

        public void StopPlayback()
        {
            IsPlaying = false;
        }

        /// <summary>For the device: the stream fails; the error listener runs on the UI thread.</summary>
        public void SimulateError()
        {
            Looper.MainLooper.Post(() =>
            {
                IsPlaying = false;
                _errorListener?.OnError(new MediaPlayer(), MediaError.Unknown, 0);
            });
        }
    }

    public class MediaController : FrameLayout
    {
        public MediaController(Context context) : base(context)
        {
        }
    }
}
