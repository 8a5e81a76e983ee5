/*
 * Plays one video on its details screen and handles the switch into and out of fullscreen. The
 * activity declares that it handles screen size and orientation changes itself, so Android does
 * not recreate it on rotation. A binding trigger on the view model's IsFullscreenVideo drives
 * PlayFullScreenVideo, which hides or shows the toolbar, frees or locks the orientation, and
 * starts or stops the stream. The back key and playback errors leave fullscreen through the view
 * model's toggle command rather than changing the view directly. OnPrepared hides the progress bar
 * once the stream is ready.
 */
namespace MemberPortal.Droid.V2.Views
{
    using System;
    using Activities;
    using Android.App;
    using Android.Content.PM;
    using Android.Media;
    using Android.OS;
    using Android.Support.V7.Widget;
    using Android.Views;
    using Android.Widget;
    using Cirrious.MvvmCross.Binding.BindingContext;
    using Controls;
    using Elnono.MemberPortal.Core.ViewModels;
    using Elnono.PellaNia.Framework.Core;
    using Elnono.PellaNia.Framework.Core.Diagnostics;
    using Elnono.PellaNia.Framework.Droid.Mvvm;
    using Toolbar = Android.Support.V7.Widget.Toolbar;

    [Activity(ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class VideoDetailsView : MemberPortalActivity, MediaPlayer.IOnErrorListener, MediaPlayer.IOnPreparedListener
    {
        private VideoDetailsViewModel _currentVideoViewModel;
        private VideoStreamView _videoStreamView;
        private Toolbar _toolbar;
        private CustomProgressBar _videoProgressBar;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.VideoDetailsView);

            SetTitle(Resource.String.Videos);

            _toolbar = (Toolbar) FindViewById(Resource.Id.toolbar);

            _videoProgressBar = FindViewById<CustomProgressBar>(Resource.Id.video_progress_bar);
            _videoStreamView = FindViewById<VideoStreamView>(Resource.Id.video);
            _videoStreamView.SetMediaController(new MediaController(this));
            _videoStreamView.SetOnErrorListener(this);
            _videoStreamView.SetOnPreparedListener(this);

            // The view model is cached here: the fullscreen path reads its Video title, and the
            // back and error handlers go through its toggle command.
            _currentVideoViewModel = ViewModel as VideoDetailsViewModel;

            var set = this.CreateBindingSet<VideoDetailsView, VideoDetailsViewModel>();
            // The trigger runs with the initial value, then, with the trailing false, only when
            // IsFullscreenVideo actually changes.
            set.BindTrigger(vm => vm.IsFullscreenVideo, PlayFullScreenVideo, false);
            set.Apply();
        }

        private void PlayFullScreenVideo(bool playVideo)
        {
            if (playVideo)
            {
                _toolbar.Visibility = ViewStates.Gone;
                // Unspecified lets the device choose the orientation, so the video can turn to
                // landscape; leaving fullscreen locks it back to portrait.
                RequestedOrientation = ScreenOrientation.Unspecified;
                _videoStreamView.StartStream(_currentVideoViewModel.Video.Title);
            }
            else
            {
                _toolbar.Visibility = ViewStates.Visible;
                RequestedOrientation = ScreenOrientation.Portrait;
                _videoStreamView.StopStream();
            }

            // Shown while the stream starts, until OnPrepared hides it; a stopped stream is never
            // prepared, so leaving hides it.
            _videoProgressBar.Visibility = playVideo ? ViewStates.Visible : ViewStates.Gone;
        }

        public override void OnBackPressed()
        {
            // While fullscreen, back only toggles fullscreen off, which through the trigger stops
            // the stream and brings back the toolbar; a second back then leaves the screen.
            if ((_currentVideoViewModel != null) && _currentVideoViewModel.IsFullscreenVideo)
            {
                _currentVideoViewModel.ToggleFullscreenCommand.Execute(null);
                return;
            }

            base.OnBackPressed();
        }

        public bool OnError(MediaPlayer mp, MediaError what, int extra)
        {
            Hudaf.Logger.LogError("VideoDetailsView.OnError: MediaError {0}, extra {1} for Url {2}", what, extra, _videoStreamView == null ? "null" : _videoStreamView.Url);

            if ((_currentVideoViewModel != null) && _currentVideoViewModel.IsFullscreenVideo)
            {
                _currentVideoViewModel.ToggleFullscreenCommand.Execute(null);
            }
            VideoStreamView.ShowErrorMessage();
            // Returning true tells the MediaPlayer that the error was handled, so it does not also
            // call its completion listener.
            return true;
        }

        public void OnPrepared(MediaPlayer mp)
        {
            if (_videoProgressBar != null)
            {
                _videoProgressBar.Visibility = ViewStates.Gone;
            }
        }
    }
}
