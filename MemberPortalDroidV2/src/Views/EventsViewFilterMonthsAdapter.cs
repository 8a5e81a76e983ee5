/*
 * Supplies the rows of the month filter dialog from the activity's EventsViewModel. Each month is
 * shown through DateFormatter, and the selected one is highlighted. The list refreshes whenever
 * AvailableMonths or SelectedMonth changes; the constructor makes that subscription and Dispose
 * removes it.
 */
using System;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Elnono.MemberPortal.Core.Models;
using Elnono.MemberPortal.Core.ViewModels;
using Android.App;
using MemberPortal.Droid.V2.Activities;

namespace MemberPortal.Droid.V2.Views
{
    public class EventsViewFilterMonthsAdapter : BaseAdapter<string>
    {
        private EventsViewModel _viewModel;
        //nur aufgrund _context.LayoutInflater.Inflate()
        private MemberPortalActivity _context;

        public EventsViewFilterMonthsAdapter(MemberPortalActivity context)
        {
            _context = context;
            // The cast requires the activity's view model to be an EventsViewModel.
            _viewModel = (EventsViewModel)context.ViewModel;
            _viewModel.PropertyChanged += ViewModelOnPropertyChanged;
        }

        private void ViewModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
            if (string.Equals(args.PropertyName, nameof(EventsViewModel.AvailableMonths)) || string.Equals(args.PropertyName, nameof(EventsViewModel.SelectedMonth)))
            {
                NotifyDataSetChanged();
            }
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override string this[int position]
        {
            get
            {
                // Returns null for every position while there is no month list, though Count is
                // then 0.
                if (_viewModel.AvailableMonths == null) return null;
                return _viewModel.AvailableMonths[position];
            }
        }

        public override int Count
        {
            get
            {
                if (_viewModel.AvailableMonths == null) return 0;
                return _viewModel.AvailableMonths.Count;
            }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView;
            if (view == null)
            {
                view = _context.LayoutInflater.Inflate(Resource.Layout.EventsViewDialogFilterItem, null);
            }
            view.FindViewById<TextView>(Resource.Id.EventsViewDialogFilterItemLabel).Text = FormatEventMonthString(this[position]);
            var color = Color.Transparent;

            // String equality compares month values, so the row whose value equals SelectedMonth
            // is light gray. Every other row is reset to transparent, because its view may be
            // recycled.
            if (_viewModel.SelectedMonth == this[position])
            {
                color = Color.LightGray;
            }
            view.FindViewById<LinearLayout>(Resource.Id.EventsViewDialogFilterItemRow).SetBackgroundColor(color);

            return view;
        }

        private static string FormatEventMonthString(string eventMonthStr)
        {
            // Passes true as the extra formatting argument, unlike the month label in EventsView,
            // which passes the month alone.
            return DateFormatter.EventMonthToUserString(eventMonthStr, true);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Removing the handler keeps the view model from notifying the disposed adapter.
            _viewModel.PropertyChanged -= ViewModelOnPropertyChanged;
            _context = null;
            _viewModel = null;
        }

    }
}
