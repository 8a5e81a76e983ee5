using Android.Content;
using Android.Util;
using Android.Widget;

namespace MemberPortal.Droid.V2.Controls
{
    /// <summary>
    /// The spinner shown while a video loads.
    /// </summary>
    public class CustomProgressBar : ProgressBar
    {
        public CustomProgressBar(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }
    }
}
