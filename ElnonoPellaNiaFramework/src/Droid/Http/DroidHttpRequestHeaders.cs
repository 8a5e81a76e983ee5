/*
 * Collects the Accept and ContentType values and any number of custom header pairs, then copies
 * them onto an HttpWebRequest when SetRequestHeaders is called. Accept and ContentType are copied
 * only when non-empty, so the request keeps its own values otherwise.
 */
using System.Collections.Generic;
using System.Net;
using Elnono.PellaNia.Framework.Core.Http;

namespace Elnono.PellaNia.Framework.Droid.Http
{
    public class DroidHttpRequestHeaders : IHttpRequestHeaders
    {
        private readonly Dictionary<string, string> _customHeaders = new Dictionary<string, string>();

        public string Accept { get; set; }

        public string ContentType { get; set; }

        public void AddCustomHeader(string key, string value)
        {
            // Dictionary.Add throws if the key is already present, so each custom header can be
            // added once.
            this._customHeaders.Add(key, value);
        }

        public string GetCustomHeader(string key)
        {
            // Throws KeyNotFoundException if the header was never added.
            return this._customHeaders[key];
        }

        public void SetRequestHeaders(HttpWebRequest request)
        {
            if (!string.IsNullOrEmpty(this.Accept))
            {
                request.Accept = this.Accept;
            }

            if (!string.IsNullOrEmpty(this.ContentType))
            {
                request.ContentType = ContentType;
            }

            foreach (KeyValuePair<string, string> customHeader in this._customHeaders)
            {
                request.Headers.Add(customHeader.Key, customHeader.Value);
            }
        }
    }
}
