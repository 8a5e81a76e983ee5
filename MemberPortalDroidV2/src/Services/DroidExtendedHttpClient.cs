/*
 * Extends the JSON HTTP client so that each web request it builds gets a fixed user agent string,
 * which is set after the base class has created the request.
 */
namespace MemberPortal.Droid.V2.Services
{
    using System;
    using System.Net;
    using Elnono.PellaNia.Framework.Droid.Http;

    public class DroidExtendedHttpClient : DroidJsonHttpClient
    {
        protected override HttpWebRequest CreateHttpWebRequest(Uri uri)
        {
            HttpWebRequest httpWebRequest = base.CreateHttpWebRequest(uri);
            httpWebRequest.UserAgent = "ElnoNo_now_MobileClient_1.0";
            return httpWebRequest;
        }
    }
}
