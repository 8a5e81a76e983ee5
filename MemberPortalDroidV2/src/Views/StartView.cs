/*
 * Runs the start screen with a navigation drawer and member search. OnCreate inflates the layout
 * and applies an empty binding set. OnPostCreate runs after it, turns on the home button and
 * attaches an ActionBarDrawerToggle to the drawer. That toggle then gets the first chance at each
 * option item selection. Search text changes are copied into the view model's member search term,
 * and a submit runs the member search command.
 */
namespace MemberPortal.Droid.V2.Views
{
    using Activities;
    using Android.App;
    using Android.Content;
    using Android.OS;
    using Android.Support.V4.Widget;
    using Android.Support.V7.App;
    using Android.Support.V7.Widget;
    using Android.Views;
    using Android.Widget;
    using Elnono.MemberPortal.Core.ViewModels;
    using Elnono.PellaNia.Framework.Droid.Mvvm;
    using System;
    using Cirrious.MvvmCross.Binding.BindingContext;
    using Controls;
    using SearchView = Android.Support.V7.Widget.SearchView;

    [Activity]
    public class StartView : MemberPortalSearchActivity
    {
        MvxFluentBindingDescriptionSet<StartView, StartViewModel> _set;
        ActionBarDrawerToggle _drawerToggle;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.StartView);

            var linLay = FindViewById<LinearLayout>(Resource.Id.drawer_menu_member_info);
            if (linLay != null)
            {
                linLay.Click += (s, e) =>
                {
                };
            }

            _set = this.CreateBindingSet<StartView, StartViewModel>();
            _set.Apply();
        }

        protected override void OnPostCreate(Bundle savedInstanceState)
        {
            base.OnPostCreate(savedInstanceState);
            
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetHomeButtonEnabled(true);

            DrawerLayout drawerLayout = FindViewById<DrawerLayout>(Resource.Id.drawer_layout);

            _drawerToggle = new ActionBarDrawerToggle(this, drawerLayout, Resource.String.OpenDrawer, Resource.String.CloseDrawer);
            drawerLayout.SetDrawerListener(_drawerToggle);
            // SyncState matches the toggle's indicator to the drawer's current open or closed
            // state, which is why it runs after the listener is attached.
            _drawerToggle.SyncState();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            _set = null;
            _drawerToggle = null;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // When the toggle handles the item, such as the home button opening or closing the
            // drawer, the base handler is skipped.
            if (_drawerToggle.OnOptionsItemSelected(item))
            {
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        protected override void OnSearchTextChanged(object sender, SearchView.QueryTextChangeEventArgs e)
        {
            var viewModel = ViewModel as StartViewModel;
            if (viewModel == null)
            {
                return;
            }
            // Every change of the query text updates the term at once; the event is marked handled
            // only when the view model is a StartViewModel.
            viewModel.SearchMemberTerm = e.NewText;
            e.Handled = true;
        }

        protected override void OnSearchSubmit(object sender, SearchView.QueryTextSubmitEventArgs e)
        {
            var viewModel = ViewModel as StartViewModel;
            if (viewModel == null)
            {
                return;
            }
            viewModel.SearchMemberCommand.Execute(null);

            e.Handled = true;
        }
    }
}
