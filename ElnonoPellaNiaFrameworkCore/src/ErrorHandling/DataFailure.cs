/*
 * Two data failure cases: DataIsExpired is 0 and DataNotFound is 1.
 */
namespace Elnono.PellaNia.Framework.Core.ErrorHandling
{
    public enum DataFailure
    {
        DataIsExpired,
        DataNotFound
    }
}
