/*
 * Exposes a single read-only, untyped Original object.
 */
namespace Elnono.PellaNia.Framework.Core.Security
{
    public interface ICertificate
    {
        object Original { get; }
    }
}
