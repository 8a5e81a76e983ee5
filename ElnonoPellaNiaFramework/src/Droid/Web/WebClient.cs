/*
 * Sends a blocking GET request through the Apache HTTP client with HTTP Basic authentication and
 * keeps the response for the caller. The user name goes out as "domain\user", or as the user
 * alone when no domain is set. A host that cannot be reached surfaces as
 * Java.Net.UnknownHostException from ExecuteRequest.
 */
namespace Elnono.PellaNia.Framework.Droid.Web
{
    using System;
    using System.Text;
    using Org.Apache.Http;
    using Org.Apache.Http.Client.Methods;
    using Org.Apache.Http.Impl.Client;

    /// <summary>
    /// Authenticated GET requests on the platform's Apache HTTP client.
    /// </summary>
    public class WebClient
    {
        /// <summary>
        /// Gets or sets the user name, without the domain.
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets the domain; null or empty sends the user name alone.
        /// </summary>
        public string Domain { get; set; }

        /// <summary>
        /// Gets the response of the last ExecuteRequest call, or null before the first call.
        /// </summary>
        public IHttpResponse LastResponse { get; private set; }

        /// <summary>
        /// Sends a GET request to the URL and waits for the response, which LastResponse then holds.
        /// </summary>
        /// <param name="url">The URL.</param>
        public void ExecuteRequest(string url)
        {
            var request = new HttpGet(url);
            request.AddHeader("Authorization", "Basic " + this.GetBasicCredentials());

            this.LastResponse = new DefaultHttpClient().Execute(request);
        }

        private string GetBasicCredentials()
        {
            var user = string.IsNullOrEmpty(this.Domain) ? this.Username : this.Domain + @"\" + this.Username;
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + this.Password));
        }
    }
}
