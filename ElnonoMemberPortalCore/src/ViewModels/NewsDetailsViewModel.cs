/*
 * Shows one news message, chosen by matching its title against the "Title" navigation parameter
 * within the list from DataService.GetNewsAsync. It marks that message as read and reports it to
 * analytics once the view has started. Tapped URLs go to video details or an in-app browser view,
 * as in the other detail views.
 */
using System.Linq;
using System.Threading.Tasks;
using Cirrious.MvvmCross.ViewModels;
using Elnono.PellaNia.Framework.Core;
using Elnono.PellaNia.Framework.Core.Diagnostics;
using Elnono.PellaNia.Framework.Mvvm;
using Elnono.MemberPortal.Contracts.DataTransferObjects;
using Elnono.MemberPortal.Core.Extensions;
using Elnono.MemberPortal.Core.Resources;

namespace Elnono.MemberPortal.Core.ViewModels
{
    public class NewsDetailsViewModel : MemberPortalViewModel
    {
        private NewsMessage _message;

        public NewsMessage Message
        {
            get { return _message; }
            set
            {
                _message = value;
                RaisePropertyChanged(() => Message);
            }
        }

        public InvokerCommandAsync<string> NavigateToUrlCommand { get; set; }

        #region Constructors

        public NewsDetailsViewModel()
        {
            NavigateToUrlCommand = new InvokerCommandAsync<string>(NavigateToUrlAsync);
        }

        private async Task NavigateToUrlAsync(string uri)
        {
            // When this check returns true, no browser view is opened.
            if (VideoDetailsViewModel.CheckForVideoDetailsNavigation(uri))
                return;

            await ShowViewModelAsync<BrowserViewModel>(new { Uri = uri });
        }

        #endregion

        #region Initialize

        protected override async Task InitializeAsync(IMvxBundle parameters)
        {
            Hudaf.Logger.LogMethod(this);

            string title;
            // Without a "Title" parameter nothing is fetched and Message stays null.
            if (parameters.Data.TryGetValue("Title", out title))
            {
                var news = await DataService.GetNewsAsync(false);

                // A null or empty news list leaves Message unset and skips marking anything as
                // read.
                if (news == null || !news.Any()) return;

                // The match is an exact, case-sensitive string comparison. If several messages
                // share the title, the first one in the list wins.
                Message = news.FirstOrDefault(n => n.Title == title);

                await DataService.MarkAsReadAsync(Message);
            }
        }

        public override void TrackAfterStart()
        {
            base.TrackAfterStart();

            // Reports whatever message InitializeAsync selected.
            Analytics.TrackNewsWasViewed(Message);
        }

        protected override void InitializeTitle(IMvxBundle parameters)
        {
            Title = CoreResources.View_NewsDetails_Header;
        }

        #endregion
    }
}
