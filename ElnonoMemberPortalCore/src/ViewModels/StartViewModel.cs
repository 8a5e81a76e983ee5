/*
 * Backs the start screen. On initialization it loads the newest news item and up to two upcoming
 * events in parallel. It exposes commands to search members and to open those items. Each property
 * change and status change re-evaluates which commands can run. On start it shows the analytics
 * info dialog once, remembered through the settings provider.
 */
#region Namespaces

using Cirrious.MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using Elnono.PellaNia.Framework.Core;
using Elnono.PellaNia.Framework.Core.Services;
using Elnono.PellaNia.Framework.Mvvm;
using Elnono.MemberPortal.Contracts.DataTransferObjects;
using Elnono.MemberPortal.Core.Configuration;
using Elnono.MemberPortal.Core.Extensions;
using Elnono.MemberPortal.Core.Messages;
using Elnono.MemberPortal.Core.Models;
using Elnono.MemberPortal.Core.Provider;
using Elnono.MemberPortal.Core.Resources;
using Elnono.MemberPortal.Core.Services;
using System.Linq;
using System.Threading.Tasks;
using Elnono.PellaNia.Framework.Core.Provider;
using System.Linq.Expressions;

#endregion


namespace Elnono.MemberPortal.Core.ViewModels
{
	public class StartViewModel : MemberPortalViewModel
	{
		#region Fields

		private readonly INotificationProvider _notificationProvider;
		private readonly IMessageDialogService _dialogService;
		private string _searchMemberTerm;
		private NewsMessage _latestNews;
		private IList<Event> _latestEvents;
		/// <summary>
		/// Only used to read and store whether the analytics dialog has been shown.
		/// </summary>
		private ISettingsProvider _settings;

		#endregion


		#region Properties

		public String SearchMemberTerm
		{
			get { return _searchMemberTerm; }
			set
			{
				_searchMemberTerm = value;
				RaisePropertyChanged(() => SearchMemberTerm);
				// Search availability depends on this term, so the commands are re-evaluated on
				// each change.
				RaiseCanExecuteChanged();
			}
		}


		public NewsMessage LatestNews
		{
			get { return _latestNews; }
			protected set
			{
				_latestNews = value;
				RaisePropertyChanged(() => LatestNews);
				RaiseCanExecuteChanged();
			}
		}


		public IList<Event> LatestEvents
		{
			get { return _latestEvents; }
			protected set
			{
				_latestEvents = value;
				RaisePropertyChanged(() => LatestEvents);
				RaisePropertyChanged(() => LatestEventCategory);
				RaiseCanExecuteChanged();
			}
		}


		public EventCategory LatestEventCategory
		{
			// None while LatestEvents is null or empty, e.g. before InitializeAsync has set it or
			// when no events were found; it is raised together with LatestEvents, so bindings read
			// it right after every assignment.
			get { return LatestEvents?.FirstOrDefault()?.Category ?? EventCategory.None; }
		}


		public InvokerCommandAsync SearchMemberCommand { get; private set; }

		public InvokerCommandAsync OpenLatestNewsCommand { get; private set; }

		public InvokerCommandAsync<Event> OpenLatestEventCommand { get; private set; }

		public InvokerCommandAsync OpenLatestEvent1Command { get; private set; }

		public InvokerCommandAsync OpenLatestEvent2Command { get; private set; }

		#endregion


		#region Construction

		public StartViewModel(INotificationProvider notificationProvider, ISettingsProvider settingsProvider, IMessageDialogService dialogService)
		{
			_notificationProvider = notificationProvider;
			_settings = settingsProvider;
			_dialogService = dialogService;
			// Search needs a trimmed term longer than two characters and a successful status; for
			// example " ab " trims to length 2 and stays disabled, while "abc" is enabled.
			SearchMemberCommand = new InvokerCommandAsync(SearchMemberAsync, () => !string.IsNullOrWhiteSpace(SearchMemberTerm) && SearchMemberTerm.Trim().Length > 2 && Status == ViewModelStatus.Success);
			OpenLatestNewsCommand = new InvokerCommandAsync(OpenLatestNewsAsync, () => LatestNews != null && Status == ViewModelStatus.Success);
			// No can-execute condition here; a null event parameter is ignored by
			// OpenLatestEventAsync.
			OpenLatestEventCommand = new InvokerCommandAsync<Event>(OpenLatestEventAsync);
			// These two commands have no can-execute condition; the list may be null or hold only
			// zero or one events, and a missing event opens nothing.
			OpenLatestEvent1Command = new InvokerCommandAsync(async () => await OpenLatestEventAsync(LatestEvents?.ElementAtOrDefault(0)));
			OpenLatestEvent2Command = new InvokerCommandAsync(async () => await OpenLatestEventAsync(LatestEvents?.ElementAtOrDefault(1)));
		}

		#endregion


		#region Overrides of MvxViewModel

		protected override void InitializeTitle(IMvxBundle parameters)
		{
			// The header resource is a format string filled with the session user's first name.
			Title = string.Format(CoreResources.View_Start_Header, DataService.Session.FirstName);
		}


		protected override async Task InitializeAsync(IMvxBundle parameters)
		{
			Hudaf.Logger.LogMethod(this, "InitializeAsync");
			// Neither this call nor the dialog call below is awaited, so loading news and events
			// does not wait for them.
			_notificationProvider.InitializeAsync();
			Hudaf.MessageDialog.ShowCustomDialogAsync(MemberPortalCustomDialogKeys.PinFirstTime);
			// Both loads run on the thread pool, so the property setters fire from background
			// threads; RaiseCanExecuteChanged moves command updates to the main thread.
			await Task.WhenAll(
				Task.Run(async () =>
				{
					var result = await DataService.GetNewsAsync(false);
					if (result != null)
					{
						// A null result leaves LatestNews as it was.
						LatestNews = result.FirstOrDefault();
					}
				}),
				Task.Run(async () =>
				{
					var result = new List<Event>();
					// If this month returns null or no events, next month is not queried and
					// LatestEvents ends up as an empty list.
					var thisMonth = await DataService.SearchEventsAsync(DateFormatter.AsEventMonth(DateTime.Now), true);
					if (thisMonth != null && thisMonth.Events.Any())
					{
						// Midnight of the current day, so events that started earlier today still
						// count as upcoming.
						var today = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
						result.AddRange(thisMonth.Events.Where(e => e.Start >= today).Take(2));
						// Tops up from next month; for example, with one upcoming event this
						// month, one more is taken from next month.
						if (result.Count < 2)
						{
							// Built from the returned month's Year and Month rather than from now;
							// AddMonths rolls month 12 over to month 1 of the next year.
							var newDate = new DateTime(thisMonth.Year, thisMonth.Month, 1);
							newDate = newDate.AddMonths(1);
							var nextMonth = await DataService.SearchEventsAsync(DateFormatter.AsEventMonth(newDate), true);

							if (nextMonth != null)
							{
								result.AddRange(nextMonth.Events.Take(2 - result.Count));
							}
						}
					}
					// Always a list after this task, never null, holding zero to two events.
					LatestEvents = result;
				})
			);
		}


		protected override async Task StartAsync()
		{
			await base.StartAsync();
			if (!_settings.GetAnalyticsDialogWasViewed())
			{
				await _dialogService.ShowAsync(CoreResources.Dialog_AnalyticsUserInfo_Header, CoreResources.Dialog_AnayliticsUserInfo_Message);
				// The flag is stored only after the dialog task completes.
				_settings.SetAnalyticsDialogWasViewed(true);
			}
		}


		protected override void OnStatusChanged(ViewModelStatus oldStatus, ViewModelStatus newStatus)
		{
			base.OnStatusChanged(oldStatus, newStatus);
			// Search and open-news availability both require a Success status.
			RaiseCanExecuteChanged();
		}


		private async Task SearchMemberAsync()
		{
			Hudaf.Logger.LogMethod(this, "SearchMemberAsync");
			await this.ShowViewModelAsync<WhoIsWhoViewModel>(new { SearchTerm = SearchMemberTerm });
		}


		private async Task OpenLatestNewsAsync()
		{
			Hudaf.Logger.LogMethod(this, "OpenLatestNewsAsync");
			if (LatestNews == null) return;

			await this.ShowViewModelAsync<NewsDetailsViewModel>(new { Title = LatestNews.Title });
		}


		private async Task OpenLatestEventAsync(Event e)
		{
			Hudaf.Logger.LogMethod(this, "OpenLatestEventAsync");
			if (e == null) return;

			await this.ShowViewModelAsync<EventDetailsViewModel>(new { e.Id });
		}


		protected override void OnNewMessagesReceived(NewsChangedMessage msg)
		{
			base.OnNewMessagesReceived(msg);
			if (msg.NewsMessages != null && msg.NewsMessages.Any())
			{
				// Replaces the shown news only when none is set or the first incoming title
				// differs, which avoids redundant change notifications.
				if (LatestNews == null || (LatestNews != null && !msg.NewsMessages.First().Title.Equals(LatestNews.Title)))
				{
					LatestNews = msg.NewsMessages.FirstOrDefault();
				}
			}
		}


		private void RaiseCanExecuteChanged()
		{
			Hudaf.Logger.LogMethod(this, "RaiseCanExecuteChanged");
			// Raised on the main thread because setters can run on background tasks during
			// InitializeAsync.
			Dispatcher.RequestMainThreadAction(() =>
			{
				SearchMemberCommand.RaiseCanExecuteChanged();
				OpenLatestNewsCommand.RaiseCanExecuteChanged();
				OpenLatestEventCommand.RaiseCanExecuteChanged();
			});
		}

		#endregion
	}
}
