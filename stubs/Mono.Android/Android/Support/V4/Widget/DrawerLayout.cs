// Stand-in for the Android Support Library's DrawerLayout: holds the screen content and the drawer, and whether
// the drawer is open (ActionBarDrawerToggle flips it when home is tapped). Nothing slides.
namespace Android.Support.V4.Widget
{
    using Android.Content;
    using Android.Util;
    using Android.Views;

    public class DrawerLayout : ViewGroup
    {
        public DrawerLayout(Context context) : base(context)
        {
        }

        public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>For the device: whether the drawer (the children after the first) shows.</summary>
        public bool DrawerOpen { get; set; }

        /// <summary>Nothing slides, so the listener is never called.</summary>
        public void SetDrawerListener(IDrawerListener listener)
        {
        }

        public interface IDrawerListener : Android.Runtime.IJavaObject
        {
        }
    }
}
