using Android.App;
using Android.OS;
using MemberPortal.Droid.V2.Activities;

namespace MemberPortal.Droid.V2.Views
{
    /// <summary>
    /// The about page; its layout binds the view model's title.
    /// </summary>
    [Activity]
    public class AboutView : MemberPortalActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.AboutView);
        }
    }
}
