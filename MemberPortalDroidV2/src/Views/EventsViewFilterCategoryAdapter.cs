/*
 * Supplies the rows of the category filter dialog from the EventsViewModel of the activity it is
 * created with, and highlights the selected category. The constructor subscribes to the view
 * model's PropertyChanged, the list refreshes whenever AvailableFilters or SelectedFilter changes,
 * and Dispose removes the subscription.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Elnono.MemberPortal.Contracts.DataTransferObjects;
using Elnono.MemberPortal.Core.Extensions;
using Elnono.MemberPortal.Core.ViewModels;
using Android.App;
using MemberPortal.Droid.V2.Activities;

namespace MemberPortal.Droid.V2.Views
{
    public class EventsViewFilterCategoryAdapter : BaseAdapter<EventCategory>
    {
        private EventsViewModel _viewModel;

        //nur aufgrund _context.LayoutInflater.Inflate()
        private MemberPortalActivity _context;

        public EventsViewFilterCategoryAdapter(MemberPortalActivity context)
        {
            _context = context;
            // The cast requires the activity's view model to be an EventsViewModel.
            _viewModel = (EventsViewModel)context.ViewModel;
            _viewModel.PropertyChanged += ViewModelOnPropertyChanged;
        }

        private void ViewModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
            if (string.Equals(args.PropertyName, nameof(EventsViewModel.AvailableFilters)) ||
                string.Equals(args.PropertyName, nameof(EventsViewModel.SelectedFilter)))
            {
                NotifyDataSetChanged();
            }
        }

        public override long GetItemId(int position)
        {
            // The row position doubles as the item id.
            return position;
        }

        public override EventCategory this[int position]
        {
            get
            {
                // With no filter list, Count is 0, so this placeholder is only returned if the
                // indexer is called directly.
                if (_viewModel.AvailableFilters == null) return new EventCategory();
                return _viewModel.AvailableFilters[position];
            }
        }

        public override int Count
        {
            get
            {
                if (_viewModel.AvailableFilters == null) return 0;
                return _viewModel.AvailableFilters.Count;
            }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView;
            if (view == null)
            {
                // Recycled rows from convertView are reused; new rows are inflated without a
                // parent.
                view = _context.LayoutInflater.Inflate(Resource.Layout.EventsViewDialogFilterItem, null);
            }
            view.FindViewById<TextView>(Resource.Id.EventsViewDialogFilterItemLabel).Text = this[position].ToTranslatedString(true);
            var color = Color.Transparent;

            // Every row's background is set explicitly, to transparent or light gray, because
            // recycled views keep the color from their previous position.
            if (_viewModel.SelectedFilter == this[position])
            {
                color = Color.LightGray;
            }
            view.FindViewById<LinearLayout>(Resource.Id.EventsViewDialogFilterItemRow).SetBackgroundColor(color);

            return view;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Detaching the handler stops the view model from calling back into the disposed
            // adapter.
            _viewModel.PropertyChanged -= ViewModelOnPropertyChanged;
            _context = null;
            _viewModel = null;
        }

    }
}
