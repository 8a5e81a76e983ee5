// Stand-in for Xamarin.Android's Android.Content.PM enums that the activity attributes and views use.
namespace Android.Content.PM
{
    using System;

    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenSize = 0x400
    }

    public enum ScreenOrientation
    {
        Unspecified = -1,
        Portrait = 1
    }
}
