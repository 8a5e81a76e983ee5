/*
 * Loads one event, chosen by the integer "Id" navigation parameter, into Event for binding. It
 * also routes URLs tapped in the view either to video details or to an in-app browser view. Both
 * run through the base view model's DataService and navigation helpers.
 */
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
    public class EventDetailsViewModel : MemberPortalViewModel
    {
        private Event _event;

        public Event Event
        {
            get { return _event; }
            set
            {
                _event = value;
                RaisePropertyChanged(() => Event);
            }
        }

        /// <summary>
        /// Receives the URL as the command parameter and hands it to NavigateToUrlAsync.
        /// </summary>
        public InvokerCommandAsync<string> NavigateToUrlCommand { get; set; }

        #region Constructors

        public EventDetailsViewModel()
        {
            NavigateToUrlCommand = new InvokerCommandAsync<string>(NavigateToUrlAsync);
        }

        private async Task NavigateToUrlAsync(string url)
        {
            // When the video-details check returns true, no browser view is opened for this URL.
            if (VideoDetailsViewModel.CheckForVideoDetailsNavigation(url))
                return;

            await ShowViewModelAsync<BrowserViewModel>(new { Uri = url });
        }

        #endregion

        #region Initialize

        protected override async Task InitializeAsync(IMvxBundle parameters)
        {
            Hudaf.Logger.LogMethod(this);

            string id;
            // Without an "Id" entry, the error is only logged and Event stays null.
            if (!parameters.Data.TryGetValue("Id", out id))
            {
                Hudaf.Logger.LogError("Missing parameter 'Id'");
                return;
            }

            int eventId;
            // The id must parse as an int: "42" loads event 42, while "abc" or "" logs an error
            // and leaves Event unset.
            if (!int.TryParse(id, out eventId))
            {
                Hudaf.Logger.LogError("Id parameter is not an integer");
                return;
            }

            // Setting the property, not the field, raises the change notification so bound views
            // refresh once the fetch completes.
            Event = await DataService.GetEventAsync(eventId);
        }

        protected override void InitializeTitle(IMvxBundle parameters)
        {
            Title = CoreResources.View_EventDetails_Header;
        }

        #endregion
    }
}
