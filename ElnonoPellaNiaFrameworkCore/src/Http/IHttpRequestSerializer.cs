/*
 * Declares a single asynchronous serialize call that is handed a Stream.
 */
using System.IO;
using System.Threading.Tasks;

namespace Elnono.PellaNia.Framework.Core.Http
{
    public interface IHttpRequestSerializer
    {
        Task SerializeAsync(Stream stream);
    }
}
