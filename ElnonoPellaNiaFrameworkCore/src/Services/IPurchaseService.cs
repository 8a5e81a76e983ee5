/*
 * Asynchronously requests a purchase, checks licensing and fetches ProductInformation, each by a
 * product id string.
 */
using System.Threading.Tasks;

namespace Elnono.PellaNia.Framework.Core.Services
{
    public interface IPurchaseService
    {
        Task RequestProductPurchaseAsync(string productId);

        Task<bool> IsLicensedAsync(string productId);

        Task<ProductInformation> GetProductInformation(string productId);
    }
}
