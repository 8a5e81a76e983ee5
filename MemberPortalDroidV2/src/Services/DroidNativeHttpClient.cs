/*
 * Performs authenticated GET requests through the platform WebClient and deserializes the JSON
 * body into the requested type. The domain and user name come from splitting the stored user name
 * at its first backslash. The blocking request runs on a worker thread, and the HTTP status is
 * mapped to the app's authentication, configuration or communication exceptions. Exceptions of the
 * AppException type pass through unchanged, an unknown host becomes NoConnection, and every other
 * failure becomes RestClientRequestFailed. Post and Delete throw NotImplementedException.
 */
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Elnono.PellaNia.Framework.Core.ErrorHandling;
using Elnono.PellaNia.Framework.Core.Http;
using Elnono.PellaNia.Framework.Core.Security;
using Elnono.PellaNia.Framework.Droid;
using Elnono.PellaNia.Framework.Droid.Http;
using Elnono.PellaNia.Framework.Droid.Web;
using Elnono.MemberPortal.Core.ErrorHandling;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Org.Apache.Http;
using Org.Apache.Http.Client.Methods;
using Org.Apache.Http.Conn;
using Org.Apache.Http.Conn.Scheme;
using Org.Apache.Http.Conn.Ssl;
using Org.Apache.Http.Entity;
using Org.Apache.Http.Impl.Client;
using Org.Apache.Http.Impl.Conn.Tsccm;
using Org.Apache.Http.Params;
using Org.Apache.Http.Util;

namespace MemberPortal.Droid.V2.Services
{
    public class DroidNativeHttpClient : IHttpClient
    {
        public ICertificate ClientCertificate { get; set; }
        public WebCredentials Credentials { get; set; }
        public IHttpRequestHeaders DefaultRequestHeaders { get; private set; }
        public TimeSpan Timeout { get; set; }

        public DroidNativeHttpClient()
        {
            DefaultRequestHeaders = new DroidHttpRequestHeaders();
        }

        /// <summary>
        /// Sends a GET request to the URL and deserializes the response.
        /// </summary>
        /// <typeparam name="TResponse">Type of the response.</typeparam>
        /// <param name="url">The URL.</param>
        /// <param name="requestInvoker">The request invoker.</param>
        /// <returns>Response</returns>
        /// <exception cref="Elnono.PellaNia.Framework.Core.ErrorHandling.ConfigurationException"></exception>
        public async Task<TResponse> GetAsync<TResponse>(Uri url, IHttpRequestInvoker requestInvoker = null)
            where TResponse : class
        {
            var client = new Elnono.PellaNia.Framework.Droid.Web.WebClient()
            {
                Username = GetUsername(Credentials.Username),
                Password = Credentials.Password,
                Domain = GetDomain(Credentials.Username)
            };

            try
            {
                // ExecuteRequest blocks, so it runs on a worker thread and the caller only awaits
                // the result.
                return await Task.Run(() =>
                {
                    try
                    {
                        client.ExecuteRequest(url.ToString());
                        var response = client.LastResponse;

                        // The status mapper returns some exceptions and throws others, and both
                        // end up leaving the lambda. Statuses it does not map go on to parsing.
                        var error = CreateExceptionFromResponse(response);
                        if (error != null)
                            throw error;

                        return ParseResponse<TResponse>(response);
                    }
                    catch (Exception)
                    {
                       throw;
                    }
                });
            }
            catch (AppException)
            {
                throw;
            }
            catch (Java.Net.UnknownHostException)
            {
                // A failed DNS lookup is reported as having no connection.
                throw new CommunicationException(CommunicationFailure.NoConnection);
            }
            catch (Exception ex)
            {
                throw new CommunicationException(CommunicationFailure.RestClientRequestFailed);
            }
        }

        public Task<TResponse> PostAsync<TResponse, TRequest>(Uri url, TRequest request,
            IHttpRequestInvoker requestInvoker = null)
            where TResponse : class
            where TRequest : class
        {
            throw new NotImplementedException();
        }

        public Task DeleteAsync(Uri url, IHttpRequestInvoker requestInvoker = null)
        {
            throw new NotImplementedException();
        }

        protected TResponse ParseResponse<TResponse>(IHttpResponse response)
        {
            // The response stream and readers are disposed once deserialization finishes or fails.
            using (Stream stream = response.Entity.Content)
            {
                using (StreamReader reader = new StreamReader(stream))
                using (JsonReader parser = new JsonTextReader(reader))
                {
                    var traceWriter = new MemoryTraceWriter();
                    var serializer = new JsonSerializer { TraceWriter = traceWriter };
                    try
                    {
                        return serializer.Deserialize<TResponse>(parser);
                    }
                    catch (Exception)
                    {
                        // Any deserialization error is replaced by InvalidResponse, so callers
                        // never see the serializer's own exception.
                        throw new CommunicationException(CommunicationFailure.InvalidResponse);
                    }

                }
            }
        }

        public static string GetDomain(string s)
        {
            var position = s.IndexOf(@"\", StringComparison.InvariantCulture);
            if (position <= -1)
                return null;

            return s.Substring(0, position);
        }

        public static string GetUsername(string s)
        {
            var position = s.IndexOf(@"\", StringComparison.InvariantCulture);
            if (position <= -1)
                return s;

            return s.Substring((position + 1), s.Length - position - 1);
        }

        private static Exception CreateExceptionFromResponse(IHttpResponse response)
        {
            // A 401 or 407 is returned as an exception, and a 403, 404, 409, 500 or 504 is thrown
            // directly. Any other error code fails the request; other codes yield null, so the
            // body is parsed.
            switch (response.StatusLine.StatusCode)
            {
                case 407:
                    return new AuthenticationException(AuthenticationFailure.ProxyAuthenticationFailed);
                case 401:
                    return new AuthenticationException(AuthenticationFailure.LoginFailed);
                case 404:
                    throw new ConfigurationException(ConfigurationFailure.InvalidConfiguration);
                case 500:
                case 504:
                    throw new CommunicationException(CommunicationFailure.ServerNotFound);
                case 403:
                    throw new AuthenticationException(AuthenticationFailure.LoggedInButNoAuthorization);
                case 409:
                    throw new CommunicationException(CommunicationFailure.HeaderMissing);
                default:
                    return response.StatusLine.StatusCode >= 400 ? new CommunicationException(CommunicationFailure.RestClientRequestFailed) : null;
            }
        }
    }
}
