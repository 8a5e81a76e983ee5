/*
 * Contract for asynchronously encrypting text and decrypting it back to text.
 */
using System.Threading.Tasks;

namespace Elnono.MemberPortal.Core.Services
{
    public interface IDataProtector
    {
        Task<string> EncryptAsync(string plainText);
        Task<string> DecryptAsync(string encryptedText);
    }
}
