// Stand-in for Xamarin.Android's Org.Apache.Http.Impl.Client.DefaultHttpClient: executes a request blocking,
// handing on to System.Net.Http. A host it cannot reach surfaces as Java.Net.UnknownHostException, as on the device.
namespace Org.Apache.Http.Impl.Client
{
    using System.IO;
    using System.Net.Http;
    using Org.Apache.Http.Client.Methods;
    using Org.Apache.Http.Entity;

    public class DefaultHttpClient
    {
        private static readonly HttpClient Client = new HttpClient();

        /// <summary>
        /// The device counts the request as the app's pending work until its answer is read.
        /// </summary>
        public IHttpResponse Execute(HttpGet request)
        {
            using (Android.OS.Looper.MainLooper.BeginWork())
            using (var message = new HttpRequestMessage(HttpMethod.Get, request.Uri))
            {
                foreach (var header in request.Headers)
                {
                    message.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }

                HttpResponseMessage response;
                try
                {
                    response = Client.Send(message);
                }
                catch (HttpRequestException ex)
                {
                    throw new Java.Net.UnknownHostException(ex.Message, ex);
                }

                using (response)
                {
                    var body = new MemoryStream();
                    response.Content.ReadAsStream().CopyTo(body);
                    body.Position = 0;
                    return new BasicHttpResponse((int)response.StatusCode, new BasicHttpEntity(body));
                }
            }
        }

        private sealed class BasicHttpResponse : IHttpResponse, IStatusLine
        {
            internal BasicHttpResponse(int statusCode, IHttpEntity entity)
            {
                StatusCode = statusCode;
                Entity = entity;
            }

            public IHttpEntity Entity { get; }

            public IStatusLine StatusLine
            {
                get { return this; }
            }

            public int StatusCode { get; }
        }
    }
}
