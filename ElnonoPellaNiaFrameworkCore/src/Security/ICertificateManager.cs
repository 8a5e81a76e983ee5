/*
 * Asynchronously imports a PFX string under a key, loads the stored certificate by that key, and
 * removes it.
 */
using System.Threading.Tasks;

namespace Elnono.PellaNia.Framework.Core.Security
{
    public interface ICertificateManager
    {
        Task ImportCertFromPfxToStoreAsync(string pfx, string key);

        Task<ICertificate> LoadCertFromStoreAsync(string key);

        Task RemoveCertFromStoreAsync(string key);
    }
}
