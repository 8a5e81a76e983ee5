// Stand-in for Xamarin.Android's Org.Apache.Http response interfaces: what DefaultHttpClient.Execute hands back.
namespace Org.Apache.Http
{
    using System.IO;

    public interface IHttpResponse
    {
        IHttpEntity Entity { get; }

        IStatusLine StatusLine { get; }
    }

    public interface IHttpEntity
    {
        Stream Content { get; }
    }

    public interface IStatusLine
    {
        int StatusCode { get; }
    }
}
