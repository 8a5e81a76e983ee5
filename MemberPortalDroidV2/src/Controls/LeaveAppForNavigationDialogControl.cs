using Android.Content;

namespace MemberPortal.Droid.V2.Controls
{
    /// <summary>
    /// Asks whether to leave the app for the map, with a choice not to ask again.
    /// </summary>
    public class LeaveAppForNavigationDialogControl : DialogControl
    {
        public LeaveAppForNavigationDialogControl(Context context)
            : base(context)
        {
            SetBoundContentView(Resource.Layout.LeaveAppForNavigationDialogControl);
        }
    }
}
