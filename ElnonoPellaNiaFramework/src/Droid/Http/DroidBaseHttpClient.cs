/*
 * Sends GET, DELETE and POST requests with HttpWebRequest and maps every failure to an app-level
 * exception. Each request gets the client certificate, optional credentials, the default headers
 * and a timeout. GetAsync and DeleteAsync retry once after a failure that is not an AppException;
 * POST is sent only once. Subclasses supply body writing through FillRequestAsync and response
 * parsing through ParseResponseAsync. ClientCertificate and Timeout must be set before any call,
 * because every request reads them.
 */
namespace Elnono.PellaNia.Framework.Droid.Http
{
    using System;
    using System.Net;
    using System.Runtime.ExceptionServices;
    using System.Security.Cryptography.X509Certificates;
    using System.Threading;
    using System.Threading.Tasks;
    using Elnono.PellaNia.Framework.Core.ErrorHandling;
    using Elnono.PellaNia.Framework.Core;
    using Elnono.PellaNia.Framework.Core.Http;
    using Elnono.PellaNia.Framework.Core.Security;
    using Elnono.PellaNia.Framework.Core.Provider;
    using global::Android.Content;
    using global::Android.Preferences;
    using Cirrious.CrossCore;
    using Cirrious.CrossCore.Droid;

    /// <summary>
    /// Properties are read again for each request, so changing Credentials, Timeout or headers
    /// affects only later calls.
    /// </summary>
    public abstract class DroidBaseHttpClient : IHttpClient
    {
        /// <summary>
        /// One header collection is shared by all requests from this client. Each entry is copied
        /// onto every request and overwrites a header with the same name.
        /// </summary>
        private readonly DroidHttpRequestHeaders _defaultRequestHeaders = new DroidHttpRequestHeaders();

        /// <inheritdoc/>
        public ICertificate ClientCertificate { get; set; }

        /// <inheritdoc/>
        public virtual WebCredentials Credentials { get; set; }

        /// <inheritdoc/>
        public IHttpRequestHeaders DefaultRequestHeaders
        {
            get { return this._defaultRequestHeaders; }
        }

        /// <inheritdoc/>
        public TimeSpan Timeout { get; set; }

        /// <summary>
        /// Creates the request for a call; subclasses override it to set more of the request.
        /// </summary>
        protected virtual HttpWebRequest CreateHttpWebRequest(Uri uri)
        {
            return HttpWebRequest.CreateHttp(uri);
        }

        /// <inheritdoc/>
        public async Task<TResponse> GetAsync<TResponse>(Uri uri, IHttpRequestInvoker requestInvoker = null) where TResponse : class
        {
            // An AppException propagates at once with no retry. Any other exception is logged and
            // the request is built and sent exactly once more; if that second attempt fails, the
            // failure reaches the caller.
            try
            {
                return await this.TryGetAsync<TResponse>(uri, requestInvoker);
            }
            catch (AppException)
            {
                // Catch expected AppExceptions and forward this with throw
                throw;
            }
            catch (Exception) 
            {
                Hudaf.Logger.LogWarning("GetAsync: first attempt failed. Try again.");
            }

            // Sometimes the first get request will be aborted
            // The reason for this behavior is unknown
            return await this.TryGetAsync<TResponse>(uri, requestInvoker);
        }

        /// <inheritdoc/>
        protected virtual async Task<TResponse> TryGetAsync<TResponse>(Uri uri, IHttpRequestInvoker requestInvoker = null) where TResponse : class
        {
            HttpWebRequest webRequest = null;
            // The token starts counting here, so the time limit covers setup and the request
            // invoker as well as the network wait. When it fires, the registration below aborts
            // the request.
            using var cancellationTokenSource = new CancellationTokenSource(this.Timeout);
            var token = cancellationTokenSource.Token;

            try
            {
                webRequest = this.CreateHttpWebRequest(uri);
                // If ClientCertificate is null, a NullReferenceException is thrown here, and the
                // outer catch maps it to CommunicationFailure.Unknown.
                webRequest.ClientCertificates.Add((X509Certificate)this.ClientCertificate.Original);
                webRequest.Method = "GET";
                // The same limit is also set as the request's own timeout in whole milliseconds;
                // for example, 30 seconds gives 30000.
                webRequest.Timeout = (int)this.Timeout.TotalMilliseconds;

                if (this.Credentials != null)
                {
                    webRequest.Credentials =
                        new NetworkCredential(this.Credentials.Username, this.Credentials.Password, this.Credentials.Domain);
                }

                this._defaultRequestHeaders.SetRequestHeaders(webRequest);

                // Call the action
                if (requestInvoker != null)
                {
                    try
                    {
                        // The invoker runs after credentials and default headers are applied, so
                        // it can replace them.
                        await requestInvoker.InvokeBeforeSendAsync(webRequest);
                    }
                    catch (Exception exception)
                    {
                        // The conversion always throws, so nothing after this line runs. The
                        // thrown exception then reaches this method's outer catch, whose
                        // conversion passes it on unchanged.
                        this.TryConvertExceptionAndThrow(exception);
                    }
                }

                // Abort makes the pending GetResponseAsync fail with WebException status
                // RequestCanceled, which the conversion reports as a timeout. Disposing the
                // registration keeps a later firing from aborting a request that has already
                // finished.
                using (token.Register(webRequest.Abort, useSynchronizationContext: false))
                {
                    using (var httpResponse = await webRequest.GetResponseAsync())
                    {
                        // The response is disposed after the subclass parses it, so
                        // ParseResponseAsync must finish reading the stream before it returns.
                        return await this.ParseResponseAsync<TResponse>(httpResponse);
                    }
                }
            }
            catch (Exception exception)
            {
                // TryConvertExceptionAndThrow never returns. The throw keyword only lets the
                // compiler see that this path ends.
                throw this.TryConvertExceptionAndThrow(exception);
            }
            finally
            {
                if (webRequest != null)
                {
                    // Removes the certificate from the request whether it succeeded or failed.
                    webRequest.ClientCertificates.Clear();
                }
            }
        }

        /// <inheritdoc/>
        public async Task DeleteAsync(Uri uri, IHttpRequestInvoker requestInvoker = null)
        {
            // Same retry rule as GetAsync: an AppException propagates directly, and any other
            // failure causes one more attempt.
            try
            {
                await this.TryDeleteAsync(uri, requestInvoker);
            }
            catch (AppException)
            {
                // Catch expected AppExceptions and forward this with throw
                throw;
            }
            catch (Exception) 
            {
                Hudaf.Logger.LogWarning("DeleteAsync: first attempt failed. Try again.");
            }

            // Sometimes the first get request will be aborted
            // The reason for this behavior is unknown
            await this.TryDeleteAsync(uri, requestInvoker);
        }

        /// <inheritdoc/>
        protected virtual async Task TryDeleteAsync(Uri uri, IHttpRequestInvoker requestInvoker = null)
        {
            HttpWebRequest webRequest = null;
            using var cancellationTokenSource = new CancellationTokenSource(this.Timeout);
            var token = cancellationTokenSource.Token;

            try
            {
                webRequest = this.CreateHttpWebRequest(uri);
                webRequest.ClientCertificates.Add((X509Certificate)this.ClientCertificate.Original);
                webRequest.Method = "DELETE";
                webRequest.Timeout = (int)this.Timeout.TotalMilliseconds;

                if (this.Credentials != null)
                {
                    webRequest.Credentials =
                        new NetworkCredential(this.Credentials.Username, this.Credentials.Password, this.Credentials.Domain);
                }

                this._defaultRequestHeaders.SetRequestHeaders(webRequest);
                
                // Call the action
                if (requestInvoker != null)
                {
                    try
                    {
                        await requestInvoker.InvokeBeforeSendAsync(webRequest);
                    }
                    catch (Exception exception)
                    {
                        this.TryConvertExceptionAndThrow(exception);
                    }
                }

                using (token.Register(webRequest.Abort, useSynchronizationContext: false))
                {
                    // The response body is ignored and only success or failure matters. The using
                    // block closes the response straight away.
                    using (await webRequest.GetResponseAsync()) { }
                }
            }
            catch (Exception exception)
            {
                throw this.TryConvertExceptionAndThrow(exception);
            }
            finally
            {
                if (webRequest != null)
                {
                    webRequest.ClientCertificates.Clear();
                }
            }
        }

        /// <inheritdoc/>
        protected virtual Exception TryConvertExceptionAndThrow(Exception exception)
        {
            // Every path throws. Cancellation maps to Timeout, network statuses map to
            // NoConnectionFound, and known HTTP status codes map to specific authentication,
            // configuration or communication failures. Everything else becomes Unknown, except an
            // AppException, which is already converted and is thrown again unchanged.
            if (exception is AppException)
            {
                ExceptionDispatchInfo.Capture(exception).Throw();
            }

            Hudaf.Logger.LogError(exception, "DroidBaseHttpClient: TryConvertExceptionAndThrow");

            if (exception is TaskCanceledException)
            {
                throw new CommunicationException(CommunicationFailure.Timeout);
            }

            var webException = exception as WebException;
            if (webException == null)
            {
                // Any exception that is not a WebException, such as a NullReferenceException
                // during setup, becomes Unknown.
                throw new CommunicationException(CommunicationFailure.Unknown);
            }

            switch (webException.Status)
            {
                // RequestCanceled is the status that the timeout token's Abort produces. The
                // transport's own Timeout status, listed below, is reported as no connection
                // instead.
                case WebExceptionStatus.RequestCanceled:
                    throw new CommunicationException(CommunicationFailure.Timeout);
                case WebExceptionStatus.NameResolutionFailure:
                case WebExceptionStatus.ConnectFailure:
                case WebExceptionStatus.SendFailure:
                case WebExceptionStatus.ConnectionClosed:
                case WebExceptionStatus.Timeout:
                case WebExceptionStatus.ProxyNameResolutionFailure:
                    throw new CommunicationException(CommunicationFailure.NoConnectionFound);
            }

            // The exception is still a webexception
            var response = webException.Response as HttpWebResponse;
            // Only protocol-level failures carry an HttpWebResponse. For example, a 404 reply
            // becomes a ConfigurationException with InvalidServiceUri, while a 503 matches no case
            // and ends as Unknown.
            if (response != null)
            {
                switch (response.StatusCode)
                {
                    // These four codes fall through to the warning and the Unknown failure below.
                    case HttpStatusCode.RequestTimeout: // 408
                    case HttpStatusCode.PaymentRequired: // 402
                    case HttpStatusCode.MethodNotAllowed: // 405
                    case HttpStatusCode.NotAcceptable: // 406
                        break;
                    case HttpStatusCode.ProxyAuthenticationRequired: // 407
                        throw new AuthenticationException(AuthenticationFailure.ProxyMissingCredentials);
                    case HttpStatusCode.Unauthorized: // 401
                        throw new AuthenticationException(AuthenticationFailure.MissingCredentials);
                    case HttpStatusCode.NotFound: // 404
                        throw new ConfigurationException(ConfigurationFailure.InvalidServiceUri);
                    case HttpStatusCode.InternalServerError: // 500
                    case HttpStatusCode.GatewayTimeout: // 504
                        throw new CommunicationException(CommunicationFailure.ServiceNotAvailable);
                    case HttpStatusCode.Forbidden:
                        throw new AuthenticationException(AuthenticationFailure.ForbiddenRequest);
                    case HttpStatusCode.Conflict:
                        throw new CommunicationException(CommunicationFailure.Conflict);
                }
            }

            // Reached for any WebException status or HTTP code not matched above. It logs the
            // status and then throws Unknown.
            Hudaf.Logger.LogWarning("DroidBaseHttpClient: TryConvertExceptionAndThrow - Webexception with status {0} was not handled!", 
                webException.Status.ToString());

            throw new CommunicationException(CommunicationFailure.Unknown);
        }

        /// <inheritdoc/>
        public async Task<TResponse> PostAsync<TResponse, TRequest>(Uri uri, TRequest request, IHttpRequestInvoker requestInvoker = null)
            where TResponse : class
            where TRequest : class
        {
            // POST is sent once, with no retry wrapper, unlike GET and DELETE.
            HttpWebRequest webRequest = null;
            using var cancellationTokenSource = new CancellationTokenSource(this.Timeout);
            var token = cancellationTokenSource.Token;

            try
            {
                webRequest = this.CreateHttpWebRequest(uri);
                webRequest.ClientCertificates.Add((X509Certificate)this.ClientCertificate.Original);
                webRequest.Method = "POST";
                webRequest.Timeout = (int)this.Timeout.TotalMilliseconds;

                Hudaf.Logger.LogVerbose("Will make POST request to {0}", uri);

                if (this.Credentials != null)
                {
                    webRequest.Credentials =
                        new NetworkCredential(this.Credentials.Username, this.Credentials.Password, this.Credentials.Domain);
                }

                this._defaultRequestHeaders.SetRequestHeaders(webRequest);

                // Fill the request with data
                await this.FillRequestAsync<TRequest>(webRequest, request);

                // Call the action
                if (requestInvoker != null)
                {
                    // The invoker sees the request after FillRequestAsync has written its content
                    // and after credentials and headers are set.
                    try
                    {
                        await requestInvoker.InvokeBeforeSendAsync(webRequest);
                    }
                    catch (Exception exception)
                    {
                        this.TryConvertExceptionAndThrow(exception);
                    }
                }

                Hudaf.Logger.LogVerbose("POST request to {0}: about to submit task to wait for timeout {1}", uri, this.Timeout);
                // Same timeout handling as GET: when the token fires, the request is aborted and
                // the failure is reported as a timeout.
                using (token.Register(webRequest.Abort, useSynchronizationContext: false))
                {
                    Hudaf.Logger.LogVerbose("POST request to {0}: about to get response", uri);
                    using (var httpResponse = await webRequest.GetResponseAsync())
                    {
                        Hudaf.Logger.LogVerbose("POST request to {0}: about to parse response", uri);
                        return await this.ParseResponseAsync<TResponse>(httpResponse);
                    }
                }
            }
            catch (Exception exception)
            {
                throw this.TryConvertExceptionAndThrow(exception);
            }
            finally
            {
                if (webRequest != null)
                {
                    webRequest.ClientCertificates.Clear();
                }
            }
        }

        /// <summary>
        /// Called for POST after the certificate, credentials and headers are set and before the
        /// request invoker runs. It must put request onto webRequest as the body.
        /// </summary>
        protected abstract Task FillRequestAsync<TRequest>(HttpWebRequest webRequest, TRequest request) where TRequest : class;

        /// <summary>
        /// Receives the response while it is still open and turns its content into TResponse. Any
        /// exception it throws is mapped by the calling method's catch.
        /// </summary>
        protected abstract Task<TResponse> ParseResponseAsync<TResponse>(WebResponse httpResponse) where TResponse : class;
    }
}
