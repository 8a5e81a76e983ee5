/*
 * Base view model for the app's screens: it takes its services (or resolves them from the
 * container), subscribes to news-change messages and exposes commands that navigate to other
 * pages. Each command wraps a method that awaits ShowViewModelAsync, after which Status is put
 * back to Open. Subclasses hook in through OnNewMessagesReceived and TrackAfterStart. Analytics
 * stays null until TrackBeforeStart assigns it, so that call must come before anything uses
 * Analytics.
 */
using System;
using System.Threading.Tasks;
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.CrossCore;
using Elnono.PellaNia.Framework.Core;
using Elnono.PellaNia.Framework.Core.Services;
using Elnono.PellaNia.Framework.Mvvm;
using Elnono.MemberPortal.Contracts;
using Elnono.MemberPortal.Core.Extensions;
using Elnono.MemberPortal.Core.Messages;
using Elnono.MemberPortal.Core.Services;

namespace Elnono.MemberPortal.Core.ViewModels
{
	public class MemberPortalViewModel : BaseViewModel
	{
		/// <summary>
		/// Raised from OnStatusChanged with empty arguments, so handlers must read Status
		/// themselves to learn the new value.
		/// </summary>
		public event EventHandler StatusChanged;

		#region Properties

		public IDataService DataService { get; }
		public IPinService PinService { get; }
		public IBiometricService BiometricService { get; }
		public IMvxMessenger Messenger { get; }
		protected IMessageDialogService DialogService { get; }
		/// <summary>
		/// Only TrackBeforeStart sets this; it is null before then.
		/// </summary>
		protected IAnalyticsService Analytics { get; private set; }

		#endregion

		#region Commands

		public InvokerCommandAsync OpenStartCommand { get; }
		public InvokerCommandAsync OpenWhoIsWhoCommand { get; }
		public InvokerCommandAsync OpenNewsCommand { get; }
		public InvokerCommandAsync OpenEventsCommand { get; }
		public InvokerCommandAsync OpenSettingsCommand { get; }
		public InvokerCommandAsync OpenRatingCommand { get; }
		public InvokerCommandAsync OpenAboutCommand { get; }
        public InvokerCommandAsync OpenVideosCommand { get; }

		#endregion

		/// <summary>
		/// Keeping the token in a field keeps the subscription alive, because the MvvmCross
		/// messenger holds handlers weakly by default.
		/// </summary>
		private MvxSubscriptionToken _newsChangedMessageToken;

        /// <summary>
        /// Resolves every dependency from the MvvmCross container and forwards them to the
        /// injecting constructor.
        /// </summary>
        public MemberPortalViewModel()
		    : this(
				Mvx.Resolve<IDataService>(),
				Mvx.Resolve<IPinService>(),
				Mvx.Resolve<IBiometricService>(),
				Mvx.Resolve<IMvxMessenger>(),
				Mvx.Resolve<IMessageDialogService>())
		{
		}

		public MemberPortalViewModel(IDataService dataService, IPinService pinService, IBiometricService biometricService, IMvxMessenger messenger, IMessageDialogService dialogService)
		{
			DataService = dataService;
			PinService = pinService;
			BiometricService = biometricService;
			Messenger = messenger;
			DialogService = dialogService;

			// The subscription is made before the commands exist, so a message can reach
			// OnNewMessagesReceived while construction is still under way.
			_newsChangedMessageToken =
				Messenger.Subscribe<NewsChangedMessage>(OnNewMessagesReceived);

			OpenStartCommand = new InvokerCommandAsync(OpenStartAsync);
			OpenWhoIsWhoCommand = new InvokerCommandAsync(OpenWhoIsWhoAsync);
			OpenNewsCommand = new InvokerCommandAsync(OpenNewsAsync);
			OpenEventsCommand = new InvokerCommandAsync(OpenEventsAsync);
			OpenRatingCommand = new InvokerCommandAsync(OpenRatingAsync);
			OpenSettingsCommand = new InvokerCommandAsync(OpenSettingsAsync);
			OpenAboutCommand = new InvokerCommandAsync(OpenAboutAsync);
            OpenVideosCommand = new InvokerCommandAsync(OpenVideosAsync);
		}

		public void TrackBeforeStart(IAnalyticsService analytics)
		{
			Analytics = analytics;
			// Passes this instance, so the view is reported under the concrete subclass.
			Analytics.TrackViewStart(this);
		}

		public virtual void TrackAfterStart()
		{
		}

		/// <summary>
		/// Does nothing here; subclasses override it to react to news updates.
		/// </summary>
		protected virtual void OnNewMessagesReceived(NewsChangedMessage msg)
		{
		}

		/// <summary>
		/// Ignores both status arguments and raises StatusChanged on every change.
		/// </summary>
		protected override void OnStatusChanged(ViewModelStatus oldStatus, ViewModelStatus newStatus)
		{
			StatusChanged?.Invoke(this, EventArgs.Empty);
		}

		#region navigation

		protected virtual async Task OpenStartAsync()
		{
			Hudaf.Logger.LogMethod(this);
			// Skips navigation when the current screen is already the start page, which avoids
			// pushing a duplicate; the next three methods use the same guard.
			if (this is StartViewModel)
				return;

            await ShowViewModelAsync<StartViewModel>();
		}

	    protected virtual async Task OpenWhoIsWhoAsync()
	    {
			Hudaf.Logger.LogMethod(this);

			if (this is WhoIsWhoViewModel)
				return;

            await ShowViewModelAsync<WhoIsWhoViewModel>();
	    }

	    protected virtual async Task OpenNewsAsync()
	    {
			Hudaf.Logger.LogMethod(this);

			if (this is NewsViewModel)
				return;

            await ShowViewModelAsync<NewsViewModel>();
	    }

	    protected virtual async Task OpenEventsAsync()
	    {
			Hudaf.Logger.LogMethod(this);

			if (this is EventsViewModel)
				return;

            await ShowViewModelAsync<EventsViewModel>();
	    }

		/// <summary>
		/// Unlike the four methods above, this one and the three after it are private, cannot be
		/// overridden and have no already-shown guard.
		/// </summary>
		private async Task OpenRatingAsync()
	    {
            await ShowViewModelAsync<RatingViewModel>();
	    }

		private async Task OpenSettingsAsync()
	    {
            await ShowViewModelAsync<SettingsViewModel>();
	    }

		private async Task OpenAboutAsync()
	    {
            await ShowViewModelAsync<AboutViewModel>();
	    }

		private async Task OpenVideosAsync()
	    {
            await ShowViewModelAsync<VideosViewModel>();
	    }

	    protected override async Task CloseAsync()
	    {
			await base.CloseAsync();
			// Whatever status the base close left, this view model ends in Open.
			Status = ViewModelStatus.Open;
	    }

        protected override async Task ShowViewModelAsync<TViewModel>(object parameter = null)
		{
			await base.ShowViewModelAsync<TViewModel>(parameter);
			// Runs only after the base navigation finishes, so Status reads Open once the new page
			// has been requested.
			Status = ViewModelStatus.Open;
	    }

		#endregion
	}
}
