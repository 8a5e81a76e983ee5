// Stand-in for Xamarin.Android's Android.Runtime.JNINativeWrapper: hands back the delegate as is (Java-to-.NET callbacks need Java callable wrappers, which are not generated here).
using System;

namespace Android.Runtime
{
    public static class JNINativeWrapper
    {
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }
}
