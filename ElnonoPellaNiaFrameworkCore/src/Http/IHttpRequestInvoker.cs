/*
 * Two asynchronous hooks taking untyped objects, one before sending and one after receiving.
 */
using System.Threading.Tasks;

namespace Elnono.PellaNia.Framework.Core.Http
{
    public interface IHttpRequestInvoker
    {
        Task InvokeBeforeSendAsync(object webRequest);
        Task InvokeAfterReceivedAsync(object webResponse);
    }
}
