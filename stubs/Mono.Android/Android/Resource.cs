// Stand-in for Xamarin.Android's Android.Resource: the framework ids the app and the device use.
namespace Android
{
    public sealed class Resource
    {
        public sealed class Id
        {
            /// <summary>The action bar's home (up / drawer) button, as the options menu reports it.</summary>
            public const int Home = 0x0102002c;
        }
    }
}
