/*
 * Lists videos and plays the first one fullscreen, using two types that work together. VideosView
 * is an activity that handles screen size and orientation changes itself. It builds a
 * VideosViewAdapter for the list and passes it the view model's toggle fullscreen command, which
 * runs when the first item's image is tapped. A binding trigger on IsFullscreenVideo then calls
 * PlayFullScreenVideo. That method hides the toolbar, frees the orientation and streams the view
 * model's FirstVideo, and reverses all three when fullscreen ends. The back key and media errors
 * also leave fullscreen through the same command, and OnPrepared hides the progress bar when the
 * stream is ready.
 */
using Android.Content;
using Android.Content.PM;
using Android.Media;
using Android.Views;
using Android.Widget;
using Elnono.PellaNia.Framework.Core;

namespace MemberPortal.Droid.V2.Views
{
    using System;
    using System.Windows.Input;
    using Activities;
    using Android.App;
    using Android.OS;
    using Android.Support.V7.Widget;
    using Cirrious.MvvmCross.Binding.BindingContext;
    using Cirrious.MvvmCross.Binding.Droid.BindingContext;
    using Cirrious.MvvmCross.Binding.Droid.Views;
    using Cirrious.MvvmCross.Binding.ExtensionMethods;
    using Controls;
    using Elnono.MemberPortal.Core.ViewModels;
    using Elnono.PellaNia.Framework.Core.Diagnostics;
    using Elnono.PellaNia.Framework.Droid.Mvvm;
    using Toolbar = Android.Support.V7.Widget.Toolbar;

    [Activity(ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class VideosView : MemberPortalActivity, MediaPlayer.IOnErrorListener, MediaPlayer.IOnPreparedListener
    {
        private VideosViewAdapter _adapter;
        VideoStreamView _videoStreamView;
        VideosViewModel _currentViewModel;
        Toolbar _toolbar;
        private CustomProgressBar _videoProgressBar;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.VideosView);

            _toolbar = (Toolbar)FindViewById(Resource.Id.toolbar);

            MvxListView listview = FindViewById<MvxListView>(Resource.Id.list);
            _videoProgressBar = FindViewById<CustomProgressBar>(Resource.Id.video_progress_bar);
            _videoStreamView = FindViewById<VideoStreamView>(Resource.Id.video);
            _videoStreamView.SetMediaController(new MediaController(this));
            _videoStreamView.SetOnErrorListener(this);
            _videoStreamView.SetOnPreparedListener(this);

            _currentViewModel = ViewModel as VideosViewModel;
            // The adapter is created only when both the list and a VideosViewModel exist;
            // otherwise the list gets no adapter.
            if (listview != null && _currentViewModel != null)
            {
                _adapter = new VideosViewAdapter(this, (IMvxAndroidBindingContext)BindingContext, _currentViewModel.ToggleFullscreenCommand);
                listview.Adapter = _adapter;
            }

            var set = this.CreateBindingSet<VideosView, VideosViewModel>();
            // The trigger runs with the initial value; with false, playback then reacts only to
            // changes of IsFullscreenVideo.
            set.BindTrigger(vm => vm.IsFullscreenVideo, PlayFullScreenVideo, false);
            set.Apply();
        }

        private void PlayFullScreenVideo(bool isFullScreen)
        {
            if (isFullScreen)
            {
                _toolbar.Visibility = ViewStates.Gone;
                RequestedOrientation = ScreenOrientation.Unspecified;
                // Only FirstVideo is streamed, which matches the adapter, where only the first
                // item's image starts fullscreen.
                _videoStreamView.StartStream(_currentViewModel.FirstVideo.Title);
            }
            else
            {
                _toolbar.Visibility = ViewStates.Visible;
                RequestedOrientation = ScreenOrientation.Portrait;
                _videoStreamView.StopStream();
            }

            // Visible while the stream starts, until OnPrepared hides it; a stopped stream is never
            // prepared, so leaving hides it.
            _videoProgressBar.Visibility = isFullScreen ? ViewStates.Visible : ViewStates.Gone;
        }

        public override void OnBackPressed()
        {
            if ((_currentViewModel != null) && _currentViewModel.IsFullscreenVideo)
            {
                _currentViewModel.ToggleFullscreenCommand.Execute(null);
                // Back while fullscreen only returns to the list; the next back leaves the screen.
                return;
            }

            base.OnBackPressed();
        }

        public bool OnError(MediaPlayer mp, MediaError what, int extra)
        {
            Hudaf.Logger.LogError("VideosView.OnError: MediaError {0}, extra {1} for Url {2}", what, extra, _videoStreamView == null ? "null" : _videoStreamView.Url);

            if (_currentViewModel.IsFullscreenVideo)
            {
                _currentViewModel.ToggleFullscreenCommand.Execute(null);
            }
            // The error message is shown in every case, after fullscreen has been left if it was
            // on.
            VideoStreamView.ShowErrorMessage();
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

    /// <summary>
    /// Binds the video list: the first item of ItemsSource gets its own layout with a clickable
    /// image container, and every other item gets the plain item layout. The templateId passed in
    /// is replaced in both cases.
    /// </summary>
    public class VideosViewAdapter : MvxAdapter
    {
        private readonly ICommand _fullscreenCommand;
        FrameLayout _imageContainer;

        public VideosViewAdapter(Context context, IMvxAndroidBindingContext bindingContext, ICommand fullscreenCommand)
            : base(context, bindingContext)
        {
            _fullscreenCommand = fullscreenCommand;
        }

        protected override View GetBindableView(View convertView, object dataContext, int templateId)
        {
            // The first item is found by reference, comparing dataContext with
            // ItemsSource.ElementAt(0), so with items A, B and C only A gets the first-item
            // layout.
            if (ItemsSource != null && ItemsSource.ElementAt(0) == dataContext)
            {
                View v = base.GetBindableView(convertView, dataContext, Resource.Layout.VideosViewFirstItem);
                _imageContainer = v.FindViewById<FrameLayout>(Resource.Id.image_container);
                // A recycled container already has the handler, so it is removed before it is
                // added; only the latest container is kept for unsubscribing in Dispose.
                _imageContainer.Click -= ImageContainerOnClick;
                _imageContainer.Click += ImageContainerOnClick;
                return v;
            }

            return base.GetBindableView(convertView, dataContext, Resource.Layout.VideosViewItem);
        }

        private void ImageContainerOnClick(object sender, EventArgs eventArgs)
        {
            // When the adapter was given a null command, the click does nothing.
            if (_fullscreenCommand != null)
            {
                _fullscreenCommand.Execute(null);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (_imageContainer != null)
            {
                _imageContainer.Click -= ImageContainerOnClick;
            }

            base.Dispose(disposing);
        }
    }
}
