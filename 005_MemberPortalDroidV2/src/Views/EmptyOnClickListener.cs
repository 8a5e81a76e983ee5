using System;
using Android.Runtime;
using Android.Views;

namespace MemberPortal.Droid.V2.Views
{
    public class EmptyOnClickListener : View.IOnClickListener
    {
        public IntPtr Handle { get; private set; }

        //makes the Views clickable but does nothing
        public void OnClick(View v) { }

        public void Dispose()
        {
            Handle = IntPtr.Zero;
        }
    }
}
