using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cirrious.MvvmCross.ViewModels;
using Elnono.PellaNia.Framework.Core;
using Elnono.PellaNia.Framework.Mvvm;
using Elnono.MemberPortal.Contracts.DataTransferObjects;
using Elnono.MemberPortal.Core.Extensions;
using Elnono.MemberPortal.Core.Messages;

namespace Elnono.MemberPortal.Core.ViewModels
{
    /// <summary>
    /// Keeps FirstMessage, OtherMessages and AllMessages in step; all three are replaced together
    /// whenever the news list changes.
    /// </summary>
    public class NewsViewModel : MemberPortalViewModel
    {
        /// <summary>
        /// The first news item.
        /// </summary>
        public NewsMessage FirstMessage { get; private set; }

        /// <summary>
        /// List with all of the news messages except the first one.
        /// </summary>
        /// <value>The other messages.</value>
        public IList<NewsMessage> OtherMessages { get; private set; }

        /// <summary>
        /// List with all of the news messages including the first one.
        /// </summary>
        public IList<NewsMessage> AllMessages { get; private set; }

        /// <summary>
        /// Occurs when the user open the details view of the given news message.
        /// </summary>
        public InvokerCommandAsync<NewsMessage> OpenDetailsCommand { get; private set; }

        /// <summary>
        /// Occurs when the user wants to refresh the news.
        /// </summary>
        public InvokerCommandAsync RefreshCommand { get; private set; }

        public NewsViewModel()
        {
            // Details can only be opened while idle, so a tap during a refresh is refused;
            // OnStatusChanged re-evaluates this whenever Status changes.
            OpenDetailsCommand = new InvokerCommandAsync<NewsMessage>(OpenDetailsAsync, o => Status == ViewModelStatus.Idle, 1);
            RefreshCommand = new InvokerCommandAsync(RefreshAsync);
        }

        /// <summary>
        /// Status goes back to Idle in the finally block, so a failed fetch does not leave the
        /// details command disabled.
        /// </summary>
        private async Task RefreshAsync()
        {
            Status = ViewModelStatus.Busy;

            try
            {
                // A manual refresh asks for online data explicitly, whereas InitializeAsync uses
                // the default call.
                var newsMessages = await DataService.GetNewsAsync(forceFresh: true);
                RefreshNewsMessages(newsMessages);
            }
            finally
            {
                Status = ViewModelStatus.Idle;
            }
        }

        protected override void InitializeTitle (IMvxBundle parameters)
        {
            Title = Resources.CoreResources.View_News_Header;
        }

        protected override async Task InitializeAsync(IMvxBundle parameters)
        {
            Hudaf.Logger.LogMethod(this, "InitializeAsync");
            var newsMessages = await DataService.GetNewsAsync();
            RefreshNewsMessages(newsMessages);
        }

        protected override void OnStatusChanged (ViewModelStatus oldStatus, ViewModelStatus newStatus)
        {
            base.OnStatusChanged (oldStatus, newStatus);

            OpenDetailsCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// A null list clears all three properties instead of throwing; an empty list gives a null
        /// FirstMessage and an empty OtherMessages.
        /// </summary>
        private void RefreshNewsMessages(List<NewsMessage> newsMessages)
        {
            FirstMessage = newsMessages == null? null : newsMessages.FirstOrDefault();
            // With five items, FirstMessage is item 0 and OtherMessages holds items 1 to 4.
            OtherMessages = newsMessages == null? null : newsMessages.Skip(1).ToList();
            AllMessages = newsMessages;

            RaisePropertyChanged(() => FirstMessage);
            RaisePropertyChanged(() => OtherMessages);
            RaisePropertyChanged(() => AllMessages);
        }

        private async Task OpenDetailsAsync(NewsMessage news)
        {
            Hudaf.Logger.LogMethod(this, "OpenDetailsAsync");

            if (news == null)
            {
                return;
            }
            // The title is passed as Title, so the details view identifies a message by its
            // title.
            await ShowViewModelAsync<NewsDetailsViewModel>(new { news.Title });
        }

        protected override void OnNewMessagesReceived(NewsChangedMessage msg)
        {
            Hudaf.Logger.LogMethod(this, "OnNewMessagesReceived");
            // Only replaces the list when the incoming first title differs from the current one,
            // so a repeated message with the same leading item causes no rebind.
            if (msg.NewsMessages != null &&
                msg.NewsMessages.Any() &&
                (FirstMessage == null || FirstMessage != null && !msg.NewsMessages.First().Title.Equals(FirstMessage.Title)))
            {
                RefreshNewsMessages(msg.NewsMessages);
            }
        }
    }
}
