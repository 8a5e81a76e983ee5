// Stand-in for the Android Support Library's AppCompat in Android.Support.V7.App: an activity base with a
// SupportActionBar that keeps whether it shows, and the drawer toggle that opens and closes a DrawerLayout when
// the home button is tapped.
namespace Android.Support.V7.App
{
    using Android.App;
    using Android.Support.V4.Widget;
    using Android.Views;

    public class AppCompatActivity : Activity
    {
        public ActionBar SupportActionBar { get; } = new ActionBar();
    }

    public class ActionBar : Java.Lang.Object
    {
        internal ActionBar()
        {
        }

        public bool IsShowing { get; private set; } = true;

        /// <summary>For the device: whether the home button shows as "up" / drawer icon.</summary>
        public bool HomeAsUp { get; private set; }

        public void Hide()
        {
            IsShowing = false;
        }

        public void Show()
        {
            IsShowing = true;
        }

        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp)
        {
            HomeAsUp = showHomeAsUp;
        }

        public void SetHomeButtonEnabled(bool enabled)
        {
        }
    }

    public class ActionBarDrawerToggle : Java.Lang.Object, DrawerLayout.IDrawerListener
    {
        private readonly DrawerLayout _drawerLayout;

        public ActionBarDrawerToggle(Activity activity, DrawerLayout drawerLayout, int openDrawerContentDescRes, int closeDrawerContentDescRes)
        {
            _drawerLayout = drawerLayout;
        }

        public void SyncState()
        {
        }

        /// <summary>True for the home item, which opens or closes the drawer.</summary>
        public bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item == null || item.ItemId != Android.Resource.Id.Home || _drawerLayout == null)
            {
                return false;
            }
            _drawerLayout.DrawerOpen = !_drawerLayout.DrawerOpen;
            return true;
        }
    }
}
