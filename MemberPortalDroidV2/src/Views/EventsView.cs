/*
 * Lists events and lets the user narrow them by category and by month through two modal dialogs
 * built from the same layout. The view model drives the dialogs: binding triggers on
 * IsFilterSelectionVisible and IsMonthSelectionVisible show or dismiss them. Cancelling a dialog,
 * tapping the month label, picking a row or choosing the filter menu item either runs a view model
 * command or sets those flags. The dialog adapters read the same AvailableFilters and
 * AvailableMonths lists that the item click handlers index, so list positions line up.
 */
using System;
using Android.App;
using Android.OS;
using Android.Support.V4.Widget;
using Android.Widget;
using Cirrious.CrossCore.Droid.Platform;
using Cirrious.CrossCore.Droid.Views;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.Views;
using Elnono.PellaNia.Framework.Droid.Mvvm;
using Elnono.MemberPortal.Core.Models;
using Elnono.MemberPortal.Core.ViewModels;
using MemberPortal.Droid.V2.Activities;

namespace MemberPortal.Droid.V2.Views
{
    [Activity()]
    public class EventsView : MemberPortalActivity
    {
        /// <summary>
        /// Kept as a field after OnCreate only so OnDestroy can release it.
        /// </summary>
        private MvxFluentBindingDescriptionSet<EventsView, EventsViewModel> _set;

        private TextView _selectMonthTextView;

        private Dialog _dialogFilterCategory;
        private Dialog _dialogFilterMonths;

        private ListView _dialogFilterCategoryLw;
        private ListView _dialogFilterMonthsLw;

        private EventsViewModel _viewModel;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.EventsView);

            // Rows are rendered through EventsViewAdapter using the activity's binding context.
            var listView = (MvxListView)FindViewById(Resource.Id.EventsViewListView);
            if (listView != null)
            {
                listView.Adapter = new EventsViewAdapter(this, (IMvxAndroidBindingContext)BindingContext);
            }

            _set = this.CreateBindingSet<EventsView, EventsViewModel>();
            _viewModel = DataContext as EventsViewModel;

            // Without an EventsViewModel, no dialogs or bindings are created. This is why the
            // handlers and OnDestroy check for null.
            if (_viewModel == null) return;

            // Must run before the bindings below, which look up views inside both dialogs.
            InitializeDialogFilter();

            // Both dialogs inflate the same layout, so the same cancel id exists in each. Each
            // cancel label is bound to its own dialog's command.
            _set.Bind(_dialogFilterCategory.FindViewById<TextView>(Resource.Id.EventsViewDialogFilterCancel)).For("Click").To(vm => vm.ShowFilterSelectionCommand);
            _set.Bind(_dialogFilterMonths.FindViewById<TextView>(Resource.Id.EventsViewDialogFilterCancel)).For("Click").To(vm => vm.ShowMonthSelectionCommand);

            // Dialog visibility follows the flag in both directions, so setting the flag to false
            // anywhere also closes the dialog.
            _set.BindTrigger(vm => vm.IsFilterSelectionVisible, (bool isFilterSelectionVisible) =>
            {
                if (isFilterSelectionVisible)
                {
                    _dialogFilterCategory.Show();
                }
                else
                {
                    _dialogFilterCategory.Dismiss();
                }

            }, true);

            _set.BindTrigger(vm => vm.IsMonthSelectionVisible, (bool isMonthSelectionVisible) =>
            {
                if (isMonthSelectionVisible)
                {
                    _dialogFilterMonths.Show();
                }
                else
                {
                    _dialogFilterMonths.Dismiss();
                }
            }, true);

            // The month label shows the selected month in user-readable form via DateFormatter,
            // called with the month alone.
            _set.BindTrigger(vm => vm.SelectedMonth, (string selectedMonth) =>
            {
                _selectMonthTextView.Text = DateFormatter.EventMonthToUserString(selectedMonth);
            }, true);

            _set.Apply();
        }

        private void InitializeDialogFilter()
        {
            _dialogFilterCategory = new Dialog(this, Resource.Style.EventsViewDialogFilter);
            _dialogFilterCategory.SetContentView(Resource.Layout.EventsViewDialogFilter);
            // Both dialogs share one cancel handler.
            _dialogFilterCategory.CancelEvent += DialogFilter_OnCancel;

            _dialogFilterCategoryLw = _dialogFilterCategory.FindViewById<ListView>(Resource.Id.EventsViewDialogFilterListView);
            if (_dialogFilterCategoryLw != null)
            {
                _dialogFilterCategoryLw.Adapter = new EventsViewFilterCategoryAdapter(this);
                _dialogFilterCategoryLw.ItemClick += FilterCategory_OnItemClick;
            }

            _dialogFilterMonths = new Dialog(this, Resource.Style.EventsViewDialogFilter);
            _dialogFilterMonths.SetContentView(Resource.Layout.EventsViewDialogFilter);
            _dialogFilterMonths.CancelEvent += DialogFilter_OnCancel;

            _dialogFilterMonthsLw = _dialogFilterMonths.FindViewById<ListView>(Resource.Id.EventsViewDialogFilterListView);
            if (_dialogFilterMonthsLw != null)
            {
                _dialogFilterMonthsLw.Adapter = new EventsViewFilterMonthsAdapter(this);
                _dialogFilterMonthsLw.ItemClick += FilterMonths_OnItemClick;
            }

            _selectMonthTextView = FindViewById<TextView>(Resource.Id.EventsViewSelectedMonthView);
            if (_selectMonthTextView != null)
            {
                // Tapping the month label opens the month dialog through
                // ShowMonthSelectionCommand.
                _selectMonthTextView.Click += SelectMonthTextView_OnClick;
            }
        }

        /// <summary>
        /// Clears both flags no matter which dialog was cancelled. Through the triggers in
        /// OnCreate, this dismisses both dialogs.
        /// </summary>
        private void DialogFilter_OnCancel(object sender, EventArgs e)
        {
            if (_viewModel == null) return;

            _viewModel.IsFilterSelectionVisible = false;
            _viewModel.IsMonthSelectionVisible = false;
        }

        private void SelectMonthTextView_OnClick(object sender, EventArgs e)
        {
            if (_viewModel == null) return;
            _viewModel.ShowMonthSelectionCommand.Execute();
        }

        private void FilterCategory_OnItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            if (_viewModel == null) return;
            // The tapped row position indexes the same list the category adapter shows. For
            // example, the third row applies AvailableFilters[2].
            _viewModel.ApplyFilterCommand.Execute(_viewModel.AvailableFilters[e.Position]);
        }

        private void FilterMonths_OnItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            if (_viewModel == null) return;
            // Same position rule as the category list. For example, the first row selects
            // AvailableMonths[0].
            _viewModel.SelectMonthCommand.Execute(_viewModel.AvailableMonths[e.Position]);
        }

        /// <summary>
        /// Unsubscribes from dialog and list events and dismisses the dialogs so they are not left
        /// attached to the destroyed activity, then drops every held reference.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (_dialogFilterCategory != null)
            {
                _dialogFilterCategory.CancelEvent -= DialogFilter_OnCancel;
                _dialogFilterCategory.Dismiss();
            }
            if (_dialogFilterMonths != null)
            {
                _dialogFilterMonths.CancelEvent -= DialogFilter_OnCancel;
                _dialogFilterMonths.Dismiss();
            }
            if (_dialogFilterCategoryLw != null)
            {
                _dialogFilterCategoryLw.ItemClick -= FilterCategory_OnItemClick;
            }
            if (_dialogFilterMonthsLw != null)
            {
                _dialogFilterMonthsLw.ItemClick -= FilterMonths_OnItemClick;
            }
            _set = null;
            _selectMonthTextView = null;
            _dialogFilterCategory = null;
            _dialogFilterMonths = null;
            _dialogFilterCategoryLw = null;
            _dialogFilterMonthsLw = null;
            _viewModel = null;
        }

        protected override void CreateCustomMenu(Android.Views.IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.EventsViewMenu, menu);
        }

        public override bool OnOptionsItemSelected(Android.Views.IMenuItem item)
        {
            switch (item.ItemId)
            {
                // The filter menu item opens the category dialog. Every item, including this one,
                // is still passed on to the base implementation.
                case Resource.Id.action_eventsview_filter:
                    if (_viewModel != null)
                    {
                        _viewModel.ShowFilterSelectionCommand.Execute();
                    }
                    break;
            }

            return base.OnOptionsItemSelected(item);
        }
    }
}
