// Stand-in for Xamarin.Android's Org.Apache.Http.Client.Methods.HttpGet: a GET request with its headers,
// sent by the DefaultHttpClient stand-in.
namespace Org.Apache.Http.Client.Methods
{
    using System.Collections.Generic;

    public class HttpGet
    {
        public HttpGet(string uri)
        {
            Uri = uri;
        }

        internal string Uri { get; }

        internal List<KeyValuePair<string, string>> Headers { get; } = new List<KeyValuePair<string, string>>();

        public void AddHeader(string name, string value)
        {
            Headers.Add(new KeyValuePair<string, string>(name, value));
        }
    }
}
