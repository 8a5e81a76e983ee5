/*
 * Two purchase failure cases: ProductNotFound is 0 and Common is 1.
 */
namespace Elnono.PellaNia.Framework.Core.ErrorHandling
{
    public enum PurchaseFailure
    {
        ProductNotFound,
        Common
    }
}
