using Android.Content;
using Android.Util;
using Cirrious.MvvmCross.Binding.Droid.Views;

namespace MemberPortal.Droid.V2.Extensions
{
    /// <summary>
    /// Pages through the items bound to its ItemsSource, such as a news message's images.
    /// </summary>
    public class BindableViewPager : MvxListView
    {
        public BindableViewPager(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }
    }
}
