/*
 * Declares an HTTP client contract that carries a client certificate, credentials, default headers
 * and a timeout, with GET, POST and DELETE calls that each accept an optional request invoker.
 */
using System;
using System.Threading.Tasks;
using Elnono.PellaNia.Framework.Core.Security;

namespace Elnono.PellaNia.Framework.Core.Http
{
    public interface IHttpClient
    {
        ICertificate ClientCertificate { get; set; }

        WebCredentials Credentials { get; set; }

        IHttpRequestHeaders DefaultRequestHeaders { get; }

        TimeSpan Timeout { get; set; }


        Task<TResponse> GetAsync<TResponse>(Uri url, IHttpRequestInvoker requestInvoker = null) where TResponse : class;

        /// <summary>
        /// Both generic parameters are restricted to reference types; DeleteAsync takes neither and
        /// returns no result.
        /// </summary>
        Task<TResponse> PostAsync<TResponse, TRequest>(Uri url, TRequest request, IHttpRequestInvoker requestInvoker = null)
            where TResponse : class
            where TRequest : class;

        Task DeleteAsync(Uri url, IHttpRequestInvoker requestInvoker = null);
    }
}
