using Android.Support.V7.Widget;
using Android.Views;
using Java.Interop;

namespace MemberPortal.Droid.V2.Activities
{
    /// <summary>
    /// A screen with a search box in its action bar; subclasses react to the typed and the
    /// submitted text.
    /// </summary>
    public class MemberPortalSearchActivity : MemberPortalActivity
    {
        protected IMenuItem SearchMenuItem { get; private set; }

        protected override void CreateCustomMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.SearchMenu, menu);
            SearchMenuItem = menu.FindItem(Resource.Id.action_search);

            var searchView = SearchMenuItem.ActionView.JavaCast<SearchView>();
            searchView.QueryTextChange += OnSearchTextChanged;
            searchView.QueryTextSubmit += OnSearchSubmit;
        }

        protected virtual void OnSearchTextChanged(object sender, SearchView.QueryTextChangeEventArgs e)
        {
        }

        protected virtual void OnSearchSubmit(object sender, SearchView.QueryTextSubmitEventArgs e)
        {
        }
    }
}
