/*
 * Backs an in-app web view. The target address comes from the navigation bundle under "Uri". The
 * view reports loading progress through the ContentLoading methods, which switch Status between
 * DataTransfer and Default. Back and refresh are not done here: those commands only raise GoBack
 * and Refresh for the view to handle. Opening in the system browser, and the fallback for content
 * that cannot be shown, both go through the platform service.
 */
using System;
using Cirrious.MvvmCross.ViewModels;
using Elnono.PellaNia.Framework.Core;
using Elnono.PellaNia.Framework.Mvvm;
using Elnono.MemberPortal.Contracts.Services;
using Elnono.MemberPortal.Core.Extensions;
using Elnono.MemberPortal.Core.Resources;
using Elnono.MemberPortal.Core.Services;
using System.Threading.Tasks;

namespace Elnono.MemberPortal.Core.ViewModels
{
    public class BrowserViewModel : MemberPortalViewModel
    {
        private readonly IPlattformService _plattformService;
        /// <summary>
        /// ContentLoadingStartingAsync writes this field directly, so a new address is recorded
        /// without a Uri change notification.
        /// </summary>
        private Uri _uri;

        public event EventHandler<EventArgs> GoBack;

        public event EventHandler<EventArgs> Refresh;

        public Uri Uri
        {
            get
            {
                return _uri;
            }
            private set
            {
                _uri = value;
                RaisePropertyChanged(() => Uri);
            }
        }

        protected override void InitializeTitle(IMvxBundle parameters)
        {
            Title = CoreResources.View_Browser_Header;
        }

        public InvokerCommand GoBackCommand { get; private set; }
        public InvokerCommand RefreshCommand { get; private set; }
        public InvokerCommandAsync OpenInBrowserCommand { get; private set; }

        public BrowserViewModel(IPlattformService plattformService)
        {
            _plattformService = plattformService;
            GoBackCommand = new InvokerCommand(RaiseGoBack);
            RefreshCommand = new InvokerCommand(RaiseRefresh);
            OpenInBrowserCommand = new InvokerCommandAsync(OpenInBrowserAsync);
        }

        protected override Task InitializeAsync(IMvxBundle parameters)
        {
            Hudaf.Logger.LogMethod(this, "InitializeAsync");

            string uri;
            // Without a "Uri" entry, Uri stays null; a string that is not an absolute address
            // makes the Uri constructor throw.
            if (parameters.Data.TryGetValue("Uri", out uri))
            {
                Uri = new Uri(uri);
            }

            return Task.FromResult<object>(null);
        }

        public async Task ContentLoadingFailedAsync(bool unviewable)
        {
            // Busy state is cleared first, so the view leaves DataTransfer whichever branch
            // follows.
            Status = ViewModelStatus.Default;

            // Unviewable content is handed to the external browser and this view stays open. Any
            // other failure shows a message and then closes the view.
            if (unviewable)
            {
                await _plattformService.NavigateToWebAsync(Uri.ToString());
            }
            else
            {
                var header = CoreResources.UserMessage_Browser_Header_NavigationFailed;
                var message = CoreResources.UserMessage_Browser_Message_BrowserViewNavigationFailed;
                await Hudaf.MessageDialog.ShowAsync(header, message);
                await CloseAsync();
            }
        }

        public Task ContentLoadingStartingAsync(Uri uri)
        {
            Status = ViewModelStatus.DataTransfer;
            _uri = uri;
            return Task.FromResult<object>(null);
        }

        public Task ContentLoadingCompletedAsync()
        {
            Status = ViewModelStatus.Default;
            return Task.FromResult<object>(null);
        }

        public Task ContentLoadingPreviewAsync()
        {
            Status = ViewModelStatus.DataTransfer;
            return Task.FromResult<object>(null);
        }

        private async Task OpenInBrowserAsync()
        {
            // Uses the current address, including one recorded by ContentLoadingStartingAsync
            // during navigation.
            await _plattformService.NavigateToWebAsync(Uri.ToString());
        }

        private void RaiseGoBack()
        {
            // The handler is copied before the null check so an unsubscribe in between cannot
            // cause a null call; RaiseRefresh follows the same pattern.
            var eventHandler = GoBack;
            if (eventHandler != null)
            {
                eventHandler(this, EventArgs.Empty);
            }
        }

        private void RaiseRefresh()
        {
            var eventHandler = Refresh;
            if (eventHandler != null)
            {
                eventHandler(this, EventArgs.Empty);
            }
        }
    }
}
