// Stand-in for Xamarin.Android's Android.Net.Uri (keeps the string it was parsed from) and Android.Net.Http.SslError.
namespace Android.Net
{
    public sealed class Uri : Java.Lang.Object
    {
        private readonly string _value;

        private Uri(string value)
        {
            _value = value;
        }

        public static Uri Parse(string uriString)
        {
            // Null throws ArgumentNullException here; Android's Uri.parse throws
            // NullPointerException instead.
            if (uriString == null)
            {
                throw new System.ArgumentNullException(nameof(uriString));
            }
            return new Uri(uriString);
        }

        public override string ToString()
        {
            return _value;
        }
    }
}

namespace Android.Net.Http
{
    public sealed class SslError : Java.Lang.Object
    {
        private SslError()
        {
        }
    }
}
