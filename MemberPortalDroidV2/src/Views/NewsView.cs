/*
 * Shows the news list: after inflating its layout it gives the list view a NewsViewAdapter built
 * with this activity's binding context, and skips this when the layout has no list.
 */
namespace MemberPortal.Droid.V2.Views
{
    using Activities;
    using Android.App;
    using Android.OS;
    using Cirrious.MvvmCross.Binding.Droid.BindingContext;
    using Cirrious.MvvmCross.Binding.Droid.Views;

    [Activity]
    class NewsView : MemberPortalActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.NewsView);

            MvxListView mvxListView = FindViewById<MvxListView>(Resource.Id.list);
            if (mvxListView != null)
            {
                mvxListView.Adapter = new NewsViewAdapter(this, (IMvxAndroidBindingContext)BindingContext);
            }
        }
    }
}
