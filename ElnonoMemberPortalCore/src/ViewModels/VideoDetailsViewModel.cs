/*
 * Shows one video, chosen from the full search result by the "Id" navigation entry, and marks it
 * read. It also tracks a fullscreen toggle, which closing undoes first.
 * CheckForVideoDetailsNavigation turns a link that carries an hdn_ovd query value into a
 * navigation to this view model, using that value as the Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;
using Elnono.PellaNia.Framework.Core;
using Elnono.PellaNia.Framework.Mvvm;
using Elnono.MemberPortal.Contracts.DataTransferObjects;
using Elnono.MemberPortal.Core.Extensions;
using Elnono.MemberPortal.Core.Resources;
using System.Threading.Tasks;
using System.Text.RegularExpressions;

namespace Elnono.MemberPortal.Core.ViewModels
{
    public class VideoDetailsViewModel : MemberPortalViewModel
    {
        private Video _video;

        public Video Video
        {
            get { return _video; }
            set { _video = value; RaisePropertyChanged(() => Video); }
        }

        /// <summary>
        /// Has no backing field; ToggleFullscreen flips it and raises the change notification
        /// itself.
        /// </summary>
        public bool IsFullscreenVideo { get; private set; }

        public InvokerCommand ToggleFullscreenCommand { get; private set; }

        public VideoDetailsViewModel()
        {
            ToggleFullscreenCommand = new InvokerCommand(ToggleFullscreen);
        }

        private void ToggleFullscreen()
        {
            IsFullscreenVideo = !IsFullscreenVideo;
            RaisePropertyChanged(() => IsFullscreenVideo);
        }


        protected override void InitializeTitle(IMvxBundle parameters)
        {
            Title = CoreResources.View_VideoDetails_Header;
        }

        /// <summary>
        /// Without an "Id" entry, no match or an empty result or video list, Video stays null and
        /// nothing is marked read.
        /// </summary>
        protected override async Task InitializeAsync(IMvxBundle parameters)
        {
            Hudaf.Logger.LogMethod(this, "InitializeAsync");

            string id;
            if (parameters.Data.TryGetValue("Id", out id))
            {
                var result = await DataService.SearchVideosAsync();
                if (result != null && result.Videos != null && result.Videos.Any())
                {
                    // The comparison is ordinal and case-sensitive; if ids repeat, the first video
                    // in list order wins.
                    Video = result.Videos.FirstOrDefault(n => string.Equals(n.Id, id));

                    if (Video != null)
                    {
                        await DataService.MarkAsReadAsync(Video);
                    }
                }
            }
        }

        protected override async Task CloseAsync()
        {
            // Fullscreen is left before closing, so the toggle resets and its change notification
            // fires while the view still exists.
            if (IsFullscreenVideo)
            {
                ToggleFullscreen();
            }

            await base.CloseAsync();
        }

        public static bool CheckForVideoDetailsNavigation(string url)
        {
            try
            {
                // Matches hdn_ovd= after a ?, & or comma, capturing the first 1 to 20 digits. For
                // example, "page?x=1&hdn_ovd=42" yields "42". The pattern is unanchored, so the
                // first match anywhere in the url is used.
                Regex regTest = new Regex("[\\?,&]hdn_ovd=([0-9]{1,20})", RegexOptions.IgnoreCase | RegexOptions.Singleline);

                var match = regTest.Match(url);
                if (match.Success == false)
                {
                    return false;
                }

                var videoId = match.Groups[1].Value;

                // Returns the dispatcher's result; any exception, such as one from a null url, is
                // swallowed and reported as false.
                return Mvx.Resolve<IMvxViewDispatcher>().ShowViewModel(
                    new MvxViewModelRequest(typeof(VideoDetailsViewModel), new MvxBundle(new Dictionary<string,string>
                    {
                        {"Id", videoId}
                    }),null,null));
            }
            catch (Exception)
            {
            }

            return false;
        }
    }
}
