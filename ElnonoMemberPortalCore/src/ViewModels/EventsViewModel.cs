/*
 * Drives an events list screen: it builds 24 month labels from per-month event counts, tracks the
 * selected month and category filter, loads that month's events from DataService, and exposes
 * empty-state text and two toggled selection panels. InitializeAsync must run first. It loads the
 * month search result that GetMonthCount reads, builds the month and filter lists, picks a start
 * month and does the first load. Every month change, filter change or refresh ends in
 * RefreshEventsAsync, which may move SelectedMonth to whatever month the service answered with.
 * DataService.StoredEventMonth carries the selected month across a visit to the details screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Elnono.PellaNia.Framework.Core;
using Elnono.PellaNia.Framework.Mvvm;
using Elnono.MemberPortal.Contracts.DataTransferObjects;
using Elnono.MemberPortal.Core.Extensions;
using Elnono.MemberPortal.Core.Models;
using Cirrious.MvvmCross.ViewModels;
using Elnono.MemberPortal.Core.Resources;

namespace Elnono.MemberPortal.Core.ViewModels
{
	public class EventsViewModel : MemberPortalViewModel
	{
		private string _selectedMonth;
		private IList<string> _availableMonths;
		private IList<EventCategory> _availableFilters;
		private IList<Event> _events;
		private EventCategory _selectedFilter;
		private bool _isResultEmpty;
		private bool _isMonthSelectionVisible;
		private bool _isFilterSelectionVisible;
		private string _emptyResultMessage;
		/// <summary>
		/// Month counts loaded by InitializeAsync. GetMonthCount dereferences this, so
		/// InitAvailableMonths must not run before it is set.
		/// </summary>
		private EventMonthSearchResult _searchEventMonthsResult;

		public IList<Event> Events
		{
			get { return _events; }
			private set
			{
				_events = value;
				RaisePropertyChanged(() => Events);
			}
		}

		/// <summary>
		/// Every month change goes through this private setter, so raising CanExecuteChanged here
		/// keeps the enabled state of the previous and next commands in line with the selection.
		/// </summary>
		public string SelectedMonth
		{
			get { return _selectedMonth; }
			private set
			{
				_selectedMonth = value;
				RaisePropertyChanged(() => SelectedMonth);

				// update command cache
				PrevMonthCommand.RaiseCanExecuteChanged();
				NextMonthCommand.RaiseCanExecuteChanged();
			}
		}

		public IList<string> AvailableMonths
		{
			get { return _availableMonths; }
			private set
			{
				_availableMonths = value;
				RaisePropertyChanged(() => AvailableMonths);
			}
		}

		public EventCategory SelectedFilter
		{
			get { return _selectedFilter; }
			private set
			{
				_selectedFilter = value;
				RaisePropertyChanged(() => SelectedFilter);
			}
		}

		public IList<EventCategory> AvailableFilters
		{
			get { return _availableFilters; }
			private set
			{
				_availableFilters = value;
				RaisePropertyChanged(() => AvailableFilters);
			}
		}

		public bool IsResultEmpty
		{
			get { return _isResultEmpty; }
			private set
			{
				_isResultEmpty = value;
				RaisePropertyChanged(() => IsResultEmpty);
			}
		}

		public string EmptyResultMessage
		{
			get { return _emptyResultMessage; }
			private set
			{
				_emptyResultMessage = value;
				RaisePropertyChanged(() => EmptyResultMessage);
			}
		}

		public bool IsMonthSelectionVisible
		{
			get { return _isMonthSelectionVisible; }
			set
			{
				_isMonthSelectionVisible = value;
				RaisePropertyChanged(() => IsMonthSelectionVisible);
			}
		}

		public bool IsFilterSelectionVisible
		{
			get { return _isFilterSelectionVisible; }
			set
			{
				_isFilterSelectionVisible = value;
				RaisePropertyChanged(() => IsFilterSelectionVisible);
			}
		}

		public InvokerCommandAsync NextMonthCommand { get; private set; }

		public InvokerCommand ShowMonthSelectionCommand { get; private set; }

		public InvokerCommand ShowFilterSelectionCommand { get; private set; }

		public InvokerCommandAsync PrevMonthCommand { get; private set; }

		public InvokerCommandAsync<string> SelectMonthCommand { get; private set; }

		public InvokerCommandAsync<EventCategory> ApplyFilterCommand { get; private set; }

		public InvokerCommandAsync<Event> OpenEventDetailsCommand { get; private set; }

		public InvokerCommandAsync RefreshCommand { get; private set; }

		public EventsViewModel()
		{
			// Next is disabled on the last month and while the list is not built; Prev, below, is
			// disabled likewise on the first month. A selection that is not in the list keeps both
			// enabled.
			NextMonthCommand = this.CreateCommand(NextMonthAsync, () =>
			{
				if (AvailableMonths != null)
					return !string.Equals(AvailableMonths.LastOrDefault(), SelectedMonth);
				return false;
			});
			PrevMonthCommand = this.CreateCommand(PrevMonthAsync, () =>
			{
				if (AvailableMonths != null)
					return !string.Equals(AvailableMonths.FirstOrDefault(), SelectedMonth);
				return false;
			});
			SelectMonthCommand = this.CreateCommand<string>(SelectMonthAsync);
			ApplyFilterCommand = this.CreateCommand<EventCategory>(ApplyFilterAsync);
			// Can run only while Status is Idle, so details cannot open during RefreshAsync, which
			// holds Status at Busy.
			OpenEventDetailsCommand = new InvokerCommandAsync<Event>(OpenEventDetailsAsync, o => Status == ViewModelStatus.Idle, 1);
			RefreshCommand = new InvokerCommandAsync(RefreshAsync);
			// The two panel toggles exclude each other: opening one panel closes the other.
			ShowMonthSelectionCommand = new InvokerCommand(() =>
				{
					IsMonthSelectionVisible = !IsMonthSelectionVisible;
					IsFilterSelectionVisible = false;
				}, null);
			ShowFilterSelectionCommand = new InvokerCommand(() =>
				{
					IsFilterSelectionVisible = !IsFilterSelectionVisible;
					IsMonthSelectionVisible = false;
				}, null);
		}

		private async Task RefreshAsync()
		{
			// The finally block returns Status to Idle even when the search throws, which makes
			// OpenEventDetailsCommand executable again.
			Status = ViewModelStatus.Busy;
			try
			{
				await RefreshEventsAsync(false);
			}
			finally
			{
				Status = ViewModelStatus.Idle;
			}
		}

		protected override void InitializeTitle(IMvxBundle parameters)
		{
			Title = CoreResources.View_Events_Header;
		}

		private async Task OpenEventDetailsAsync(Event @event)
		{
			Hudaf.Logger.LogMethod(this, "OpenEventDetailsAsync");
			if (@event == null) return;

			// Saved so that InitializeAsync restores this month when the events screen is built
			// again after the details screen.
			DataService.StoredEventMonth = SelectedMonth;

			await ShowViewModelAsync<EventDetailsViewModel>(new { @event.Id });
		}

		protected override async Task InitializeAsync(IMvxBundle parameters)
		{
			Hudaf.Logger.LogMethod(this, "InitializeAsync");
			_searchEventMonthsResult = await DataService.SearchEventMonthsAsync();
			InitAvailableMonths();
			InitAvailableFilters();

			// A stored month wins over today's month and is read only once; otherwise the view
			// opens on the month of the current date.
			if (!string.IsNullOrWhiteSpace(DataService.StoredEventMonth))
			{
				SelectedMonth = AvailableMonths.GetEventMonth(DataService.StoredEventMonth);

				// clean stored data after getting it
				DataService.StoredEventMonth = null;
			}
			else
			{
				// current month is always accessible
				SelectedMonth = AvailableMonths.GetEventMonth(DateTime.Now.AsEventMonth());
			}

			SelectedFilter = EventCategory.None;
			// autoNext is true only on this first load; every later load passes false.
			await RefreshEventsAsync(true);
		}

		private void InitAvailableFilters()
		{
			AvailableFilters = new List<EventCategory>
			{
				EventCategory.None,
				EventCategory.Poker,
				EventCategory.LifeShape,
				EventCategory.LanParty,
				EventCategory.MoviesAndSeries
			};
		}

		private void InitAvailableMonths()
		{
			List<string> months = new List<string>();
			// Months run from January of the current year for 24 entries, that is from this year's
			// January through next year's December.
			DateTime start = new DateTime(DateTime.Now.Year, 1, 1);

			const int count = 24;

			for (int i = 0; i < count; i++)
			{
				months.Add(start.AsEventMonth(GetMonthCount(start)));
				start = start.AddMonths(1);
			}
			AvailableMonths = months;

			// The selection is looked up again with GetEventMonth in the rebuilt list, because the
			// labels are rebuilt with counts that depend on the filter.
			if (!string.IsNullOrEmpty(SelectedMonth))
			{
				SelectedMonth = AvailableMonths.GetEventMonth(SelectedMonth);
			}
		}

		private int GetMonthCount(DateTime dt)
		{
			// Months missing from the search result count 0. With no filter, all category counts
			// are summed; otherwise only the selected category counts. For example, counts {Poker:
			// 2, LanParty: 3} give 5 unfiltered and 3 for LanParty.
			EventMonth month = _searchEventMonthsResult.Months.FirstOrDefault(m => m.Year == dt.Year && m.Month == dt.Month);
			if (month == null) return 0;

			if (SelectedFilter == EventCategory.None)
				return month.Count.Values.Sum();

			return month.Count.Where(row => row.Key == SelectedFilter).Sum(row => row.Value);
		}

		private async Task SelectMonthAsync(string value)
		{
			// Rejects any value not in AvailableMonths with an ArgumentException before
			// SelectedMonth is touched.
			if (!AvailableMonths.Contains(value))
				throw new ArgumentException("Value is unknown! Only values from AvailableMonths are allowed!");

			SelectedMonth = value;

			await RefreshEventsAsync(false);
		}

		private async Task NextMonthAsync()
		{
			// IndexOf gives -1 for an unknown selection, so Next then moves to the first month.
			// Stepping past the end returns without loading.
			int index = AvailableMonths.IndexOf(SelectedMonth);
			index++;
			if (index >= AvailableMonths.Count)
				return;

			SelectedMonth = AvailableMonths[index];
			await RefreshEventsAsync(false);
		}

		private async Task PrevMonthAsync()
		{
			// From an unknown selection (-1) the index becomes -2 and nothing happens; at the
			// first month the method also returns without loading.
			int index = AvailableMonths.IndexOf(SelectedMonth);
			index--;
			if (index < 0)
				return;

			SelectedMonth = AvailableMonths[index];
			await RefreshEventsAsync(false);
		}

		private async Task ApplyFilterAsync(EventCategory filter)
		{
			SelectedFilter = filter;
			// Rebuilding the months recomputes their counts for the new filter before the events
			// load.
			InitAvailableMonths();
			await RefreshEventsAsync(false);
		}

		private async Task RefreshEventsAsync(bool autoNext)
		{
			// Cleared up front so that a stale empty-state message does not show while the search
			// runs.
			IsResultEmpty = false;
			EmptyResultMessage = null;
			EventSearchResult eventResults = await DataService.SearchEventsAsync(SelectedMonth, autoNext);

			// filter search result by SelectedFilter
			if (SelectedFilter == EventCategory.None)
			{
				Events = eventResults.Events;
			}
			else
			{
				Events = eventResults.Events.Where(e => e.Category == SelectedFilter).ToList();
			}

			// There are three outcomes. If events remain after filtering, the message stays null.
			// If the filter removed every event, the filtered message names the category. If the
			// service returned no events, the plain empty message is shown.
			if (!Events.Any() && eventResults.Events.Any())
			{
				// no events with filter but with events without filter
				EmptyResultMessage = string.Format(CoreResources.View_Events_Label_EmptyResultFiltered, SelectedFilter.ToTranslatedString(false));
			}
			else if (!eventResults.Events.Any())
			{
				// no events at all
				EmptyResultMessage = CoreResources.View_Events_Label_EmptyResult;
			}
			//show empty result message
			IsResultEmpty = !(Events.Any());

			// update current month by search result
			SelectedMonth = AvailableMonths.GetEventMonth(new DateTime(eventResults.Year, eventResults.Month, 1).AsEventMonth());
			// Both panels close after every load, including a load started from a panel selection.
			IsMonthSelectionVisible = false;
			IsFilterSelectionVisible = false;
		}
	}
}
