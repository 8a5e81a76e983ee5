using System;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using PCLCrypto;

namespace Elnono.MemberPortal.Core.Services
{
    public class DataProtector : IDataProtector
    {
        private readonly IKeyProtector _keyProtector;
        private readonly SemaphoreSlim _keySemaphore = new SemaphoreSlim(1);

        public DataProtector(IKeyProtector keyProtector)
        {
            _keyProtector = keyProtector;
        }

        public async Task<string> EncryptAsync(string plainText)
        {
            // One encryption at a time loads or creates the key, so two first encryptions share the
            // one key that is saved. Not resumed on the caller's context, since callers may block
            // on the result.
            await _keySemaphore.WaitAsync().ConfigureAwait(false);
            try
            {
                var algorithm = GetCryptoAlgorithm();
                var key = await _keyProtector.LoadKeyAsync();
                // With no stored key, a random 32-byte key is created and saved, so every later
                // call encrypts and decrypts with that same key.
                if (key == null || key.Length == 0)
                {
                    key = WinRTCrypto.CryptographicBuffer.GenerateRandom(32);
                    await _keyProtector.SaveKeyAsync(key);
                }
                var symetricKey = algorithm.CreateSymmetricKey(key);
                var inputBytes = WinRTCrypto.CryptographicBuffer.ConvertStringToBinary(plainText, Encoding.UTF8);
                // Each call uses a random IV, written in Base64 before a colon and the cipher text,
                // so equal plain texts under the same key produce different cipher texts.
                var iv = WinRTCrypto.CryptographicBuffer.GenerateRandom((uint) algorithm.BlockLength);
                return Convert.ToBase64String(iv) + ":" + Convert.ToBase64String(WinRTCrypto.CryptographicEngine.Encrypt(symetricKey, inputBytes, iv));
            }
            catch (Exception)
            {
                // Any failure, including a key that cannot be loaded or saved, reaches the caller,
                // so no empty cipher text is stored in place of the value.
                throw;
            }
            finally
            {
                _keySemaphore.Release();
            }
        }

        private ISymmetricKeyAlgorithmProvider GetCryptoAlgorithm()
        {
            // Symmetric encryption algorithm
            const SymmetricAlgorithm symetricAlgorithm = SymmetricAlgorithm.AesCbcPkcs7;


            // Opening symetric encryption algorithm
            return WinRTCrypto.SymmetricKeyAlgorithmProvider.OpenAlgorithm(symetricAlgorithm);
        }

        public async Task<string> DecryptAsync(string encryptedBase64Text)
        {
            try
            {
                var algorithm = GetCryptoAlgorithm();
                var key = await _keyProtector.LoadKeyAsync();
                // Unlike encryption, no key is generated here; a missing key throws and ends in
                // the empty result below.
                var symetricKey = algorithm.CreateSymmetricKey(key);
                // Text written without an IV before a colon was encrypted with a null IV.
                var parts = encryptedBase64Text.Split(':');
                var iv = parts.Length > 1 ? Convert.FromBase64String(parts[0]) : null;
                var cipherBytes = Convert.FromBase64String(parts[parts.Length - 1]);
                // Check the cipher text length
                // NOTE: AES requires the length of the cipher text to be a multiple of 16
                if (cipherBytes.Length%algorithm.BlockLength != 0)
                    throw new Exception("Message buffer length must be multiple of block length.");

                var decyrptedBytes = WinRTCrypto.CryptographicEngine.Decrypt(symetricKey, cipherBytes, iv);
                return WinRTCrypto.CryptographicBuffer.ConvertBinaryToString(Encoding.UTF8, decyrptedBytes);
            }
            catch (Exception)
            {
                // Bad Base64, a wrong key or bad padding all give an empty string, so callers
                // cannot tell a failed decryption from empty stored text.
                return "";
            }
        }
    }
}
