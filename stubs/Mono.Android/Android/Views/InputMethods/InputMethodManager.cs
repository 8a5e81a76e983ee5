// Stand-in for Xamarin.Android's Android.Views.InputMethods: the keyboard service answers yes and shows nothing.
namespace Android.Views.InputMethods
{
    using System;
    using Android.OS;

    public sealed class InputMethodManager : Java.Lang.Object
    {
        internal InputMethodManager()
        {
        }

        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
        {
            return true;
        }

        public bool ShowSoftInput(View view, ShowFlags flags)
        {
            return true;
        }
    }

    /// <summary>
    /// Xamarin.Android's enum also has ImplicitOnly = 1, which this stub lacks.
    /// </summary>
    [Flags]
    public enum HideSoftInputFlags
    {
        None = 0,
        NotAlways = 2
    }

    [Flags]
    public enum ShowFlags
    {
        Implicit = 1,
        Forced = 2
    }

    public enum ImeAction
    {
        Done = 6
    }
}
