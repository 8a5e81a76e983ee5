/*
 * Contract for asynchronously saving and loading a raw byte key.
 */
using System.Threading.Tasks;

namespace Elnono.MemberPortal.Core.Services
{
    public interface IKeyProtector
    {
        Task SaveKeyAsync(byte[] key);
        Task<byte[]> LoadKeyAsync();
    }
}
