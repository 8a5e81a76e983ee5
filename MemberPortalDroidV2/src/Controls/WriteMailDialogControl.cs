using Android.Content;

namespace MemberPortal.Droid.V2.Controls
{
    /// <summary>
    /// Asks whether to write a mail in the mail app, with a choice not to ask again.
    /// </summary>
    public class WriteMailDialogControl : DialogControl
    {
        public WriteMailDialogControl(Context context)
            : base(context)
        {
            SetBoundContentView(Resource.Layout.WriteMailDialogControl);
        }
    }
}
