// Stand-in for Xamarin.Android's Java.Net.URI: keeps the text it was made from.
namespace Java.Net
{
    public sealed class URI
    {
        private readonly string _str;

        public URI(string str)
        {
            _str = str;
        }

        public override string ToString()
        {
            return _str;
        }
    }
}
