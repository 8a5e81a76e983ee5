// Stand-in for Xamarin.Android's Org.Apache.Http.Entity.BasicHttpEntity: the body of a response that the
// DefaultHttpClient stand-in has read to the end.
namespace Org.Apache.Http.Entity
{
    using System.IO;

    internal sealed class BasicHttpEntity : IHttpEntity
    {
        internal BasicHttpEntity(Stream content)
        {
            Content = content;
        }

        public Stream Content { get; }
    }
}
