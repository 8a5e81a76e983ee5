/*
 * Exposes Accept and ContentType as properties, and any other header through string key calls.
 */
namespace Elnono.PellaNia.Framework.Core.Http
{
    public interface IHttpRequestHeaders
    {
        string Accept { get; set; }
        string ContentType { get; set; }

        void AddCustomHeader(string key, string value);
        string GetCustomHeader(string key);
    }
}
