/*
 * Shows the WhoIsWho details screen: it inflates its layout and sets the title from the WhoIsWho
 * string resource.
 */
namespace MemberPortal.Droid.V2.Views
{
    using Activities;
    using Android.App;
    using Android.OS;

    [Activity ]
    public class WhoIsWhoDetailsView : MemberPortalActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.WhoIsWhoDetailsView);

            SetTitle(Resource.String.WhoIsWho);
        }
    }
}
