using System;
using Android.Runtime;
using Android.Views;

namespace MemberPortal.Droid.V2.Views
{
    public class EmptyOnClickListener : Java.Lang.Object, View.IOnClickListener
    {
        //makes the Views clickable but does nothing
        public void OnClick(View v) { }
    }
}
