/*
 * Shows the WhoIsWho list with an action bar search box that follows the view model. OnCreate
 * gives the list an adapter that renders every item with one layout. The binding is created only
 * in CreateCustomMenu, after the base menu setup, because its trigger works on SearchMenuItem.
 * Showing the search box fills it with the view model's SearchTerm and opens the keyboard, and
 * hiding it collapses the box and closes the keyboard. Submitting a query stores it in the view
 * model and runs the search command if the command can execute.
 */
namespace MemberPortal.Droid.V2.Views
{
    using Activities;
    using Android.App;
    using Android.Content;
    using Android.OS;
    using Android.Support.V7.Widget;
    using Android.Views;
    using Android.Views.InputMethods;
    using Cirrious.MvvmCross.Binding.BindingContext;
    using Cirrious.MvvmCross.Binding.Droid.BindingContext;
    using Cirrious.MvvmCross.Binding.Droid.Views;
    using Elnono.MemberPortal.Core.ViewModels;
    using Elnono.PellaNia.Framework.Droid.Mvvm;
    using Java.Interop;

    using Controls;

    [Activity]
    public class WhoIsWhoView : MemberPortalSearchActivity
    {
        private MvxFluentBindingDescriptionSet<WhoIsWhoView, WhoIsWhoViewModel> _set;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.WhoIsWhoView);

            MvxListView mvxListView = FindViewById<MvxListView>(Resource.Id.list);
            if (mvxListView != null)
            {
                mvxListView.Adapter = new WhoIsWhoViewFragmentAdapter(this, (IMvxAndroidBindingContext)BindingContext);
            }
        }

        protected override void CreateCustomMenu(IMenu menu)
        {
            base.CreateCustomMenu(menu);

            _set = this.CreateBindingSet<WhoIsWhoView, WhoIsWhoViewModel>();
            _set.BindTrigger(vm => vm.IsSearchBoxVisible, isSearchBoxVisible =>
            {
                // If there is no search menu item yet, changes of IsSearchBoxVisible are ignored.
                if (SearchMenuItem == null)
                {
                    return;
                }
                if (isSearchBoxVisible)
                {
                    SearchMenuItem.ExpandActionView();
                    var searchView = SearchMenuItem.ActionView.JavaCast<SearchView>();
                    // The stored term is put back without being submitted, because the false
                    // argument stops SetQuery from firing a submit.
                    searchView.SetQuery(((WhoIsWhoViewModel) ViewModel).SearchTerm, false);
                    var inputMethodManager = (InputMethodManager)Application.GetSystemService(InputMethodService);
                    inputMethodManager.ShowSoftInput(searchView, ShowFlags.Forced);
                    inputMethodManager.ShowSoftInput(SearchMenuItem.ActionView, ShowFlags.Implicit);
                }
                else
                {
                    SearchMenuItem.CollapseActionView();
                    var inputMethodManager = (InputMethodManager)Application.GetSystemService(InputMethodService);
                    inputMethodManager.HideSoftInputFromWindow(SearchMenuItem.ActionView.WindowToken, HideSoftInputFlags.None);
                }
            });
            _set.Apply();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            _set = null;
        }

        protected override void OnSearchSubmit(object sender, SearchView.QueryTextSubmitEventArgs e)
        {
            var viewModel = ViewModel as WhoIsWhoViewModel;
            if (viewModel == null)
            {
                return;
            }
            viewModel.SearchTerm = e.Query;
            // The command runs only when CanExecute allows it, but the event is marked handled
            // either way.
            if (viewModel.SearchCommand.CanExecute(null))
            {
                viewModel.SearchCommand.Execute(null);
            }
            e.Handled = true;
        }
    }

    /// <summary>
    /// Ignores the templateId it is given and always inflates the WhoIsWhoViewItem layout for each
    /// row.
    /// </summary>
    public class WhoIsWhoViewFragmentAdapter : MvxAdapter
    {
        public WhoIsWhoViewFragmentAdapter(Context context, IMvxAndroidBindingContext bindingContext)
            : base(context, bindingContext)
        {
        }

        protected override View GetBindableView(View convertView, object dataContext, int templateId)
        {
            return base.GetBindableView(convertView, dataContext, Resource.Layout.WhoIsWhoViewItem);
        }
    }
}
