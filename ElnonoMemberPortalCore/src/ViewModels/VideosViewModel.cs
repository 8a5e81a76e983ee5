/*
 * Lists the videos from DataService.SearchVideosAsync and splits them into a featured first video
 * and the rest. InitializeAsync loads once. RefreshAsync clears the service's video cache, loads
 * again, and marks Status busy meanwhile. Every derived property is computed from _result on read,
 * so each load re-announces them all. Choosing a video opens VideoDetailsViewModel with its Id,
 * but only while Status is Default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elnono.PellaNia.Framework.Core;
using Elnono.PellaNia.Framework.Mvvm;
using Elnono.MemberPortal.Contracts.DataTransferObjects;
using Elnono.MemberPortal.Core.Extensions;
using Elnono.MemberPortal.Core.Resources;
using System.Threading.Tasks;
using Cirrious.MvvmCross.ViewModels;

namespace Elnono.MemberPortal.Core.ViewModels
{
    public class VideosViewModel : MemberPortalViewModel
    {
        /// <summary>
        /// Single source for Videos, FirstVideo, OtherVideos and IsResultNotEmpty; replacing it
        /// without raising their changes leaves bindings stale.
        /// </summary>
        private VideoSearchResult _result;

        public string NoVideosFoundMessage
        {
            get
            {
                // Returns the same resource text as ErrorMessage.
                return CoreResources.View_Videos_Label_ResultIsEmpty;
            }
        }

        public IList<Video> Videos
        {
            get
            {
                if (_result != null)
                {
                    return _result.Videos;
                }

                return null;
            }
        }

        public Video FirstVideo
        {
            get
            {
                if (Videos != null)
                {
                    return Videos.FirstOrDefault();
                }

                return null;
            }
        }

        public IList<Video> OtherVideos
        {
            get
            {
                if (Videos != null)
                {
                    // Builds a new list on every read. A one-item result gives an empty list, and
                    // three videos give the second and third.
                    return Videos.Skip(1).ToList();
                }

                return null;
            }
        }

        public bool IsResultNotEmpty
        {
            // False for no result, a null list or an empty list.
            get { return _result != null && _result.Videos != null && _result.Videos.Any(); }
        }

        public string ErrorMessage
        {
            get
            {
                return CoreResources.View_Videos_Label_ResultIsEmpty;
            }
        }

        /// <summary>
        /// The public setter raises no notification; only ToggleFullscreen announces changes.
        /// </summary>
        public bool IsFullscreenVideo { get; set; }

        public InvokerCommandAsync<Video> OpenDetailsCommand { get; private set; }
        public InvokerCommandAsync RefreshCommand { get; private set; }
        public InvokerCommand ToggleFullscreenCommand { get; private set; }
        
        public VideosViewModel()
        {
            // Disabled while a refresh runs; OnStatusChanged re-raises CanExecuteChanged so the
            // command follows Status.
            OpenDetailsCommand = new InvokerCommandAsync<Video>(OpenDetailsAsync, c => Status == ViewModelStatus.Default);
            RefreshCommand = new InvokerCommandAsync(RefreshAsync);
            ToggleFullscreenCommand = new InvokerCommand(ToggleFullscreen);
        }

        private async Task RefreshAsync()
        {
            Status = ViewModelStatus.DataTransfer;

            try
            {
                // Clearing the cache first is what sets a refresh apart from the initial load in
                // InitializeAsync.
                await DataService.ClearVideosCache();

                _result = await DataService.SearchVideosAsync();

                RaisePropertyChanged(() => Videos);
                RaisePropertyChanged(() => OtherVideos);
                RaisePropertyChanged(() => FirstVideo);
                RaisePropertyChanged(() => IsResultNotEmpty);
                RaisePropertyChanged(() => IsFullscreenVideo);
            }
            finally
            {
                // Status returns to Default even if clearing or searching throws, so
                // OpenDetailsCommand is re-enabled while the exception still propagates.
                Status = ViewModelStatus.Default;
            }
        }

        private void ToggleFullscreen()
        {
            IsFullscreenVideo = !IsFullscreenVideo;
            RaisePropertyChanged(() => IsFullscreenVideo);
        }

        protected override void InitializeTitle(IMvxBundle parameters)
        {
            Title = CoreResources.View_Videos_Header;
        }

        protected override async Task InitializeAsync(IMvxBundle parameters)
        {
            Hudaf.Logger.LogMethod(this, "InitializeAsync");
            // Unlike RefreshAsync, this load leaves Status unchanged, so OpenDetailsCommand stays
            // enabled during it.
            _result = await DataService.SearchVideosAsync();

            RaisePropertyChanged(() => Videos);
            RaisePropertyChanged(() => OtherVideos);
            RaisePropertyChanged(() => FirstVideo);
            RaisePropertyChanged(() => IsResultNotEmpty);
            RaisePropertyChanged(() => IsFullscreenVideo);
        }

        protected override void OnStatusChanged(ViewModelStatus oldStatus, ViewModelStatus newStatus)
        {
            base.OnStatusChanged(oldStatus, newStatus);
            OpenDetailsCommand.RaiseCanExecuteChanged();
        }

        private async Task OpenDetailsAsync(Video video)
        {
            Hudaf.Logger.LogMethod(this, "OpenDetailsAsync");
            // A null item from the view is ignored rather than opening details without an Id.
            if (video == null) return;
            await ShowViewModelAsync<VideoDetailsViewModel>(new { Id = video.Id });
        }
    }
}
