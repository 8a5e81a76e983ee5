// Stand-in for Xamarin.Android's Android.Preferences.PreferenceManager: the default preferences file is
// "<package>_preferences", as on Android.
namespace Android.Preferences
{
    using Android.Content;

    public static class PreferenceManager
    {
        public static ISharedPreferences GetDefaultSharedPreferences(Context context)
        {
            return context.GetSharedPreferences(context.PackageName + "_preferences", FileCreationMode.Private);
        }
    }
}
