using System;
using System.Text;
using System.Threading.Tasks;
using PCLCrypto;

namespace Elnono.MemberPortal.Core.Services
{
    public class DataProtector : IDataProtector
    {
        private readonly IKeyProtector _keyProtector;

        public DataProtector(IKeyProtector keyProtector)
        {
            _keyProtector = keyProtector;
        }

        public async Task<string> EncryptAsync(string plainText)
        {
            try
            {
                var algorithm = GetCryptoAlgorithm();
                var key = await _keyProtector.LoadKeyAsync();
                // With no stored key, a random 32-byte key is created and saved, so every later
                // call encrypts and decrypts with that same key.
                if (key == null || key.Length == 0)
                {
                    key = WinRTCrypto.CryptographicBuffer.GenerateRandom((uint) 32);
                    await _keyProtector.SaveKeyAsync(key);
                }
                var symetricKey = algorithm.CreateSymmetricKey(key);
                var inputBytes = WinRTCrypto.CryptographicBuffer.ConvertStringToBinary(plainText, Encoding.UTF8);
                // A null IV is passed to AES-CBC, so equal plain texts under the same key produce
                // equal cipher texts.
                return Convert.ToBase64String(WinRTCrypto.CryptographicEngine.Encrypt(symetricKey, inputBytes, null));
            }
            catch (Exception)
            {
                // Any failure, including a key that cannot be loaded or saved, returns an empty
                // string instead of throwing.
                return "";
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
                var cipherBytes = Convert.FromBase64String(encryptedBase64Text);
                // Check the cipher text length
                // NOTE: AES requires the length of the cipher text to be a multiple of 16
                if (cipherBytes.Length%algorithm.BlockLength != 0)
                    throw new Exception("Message buffer length must be multiple of block length.");

                var decyrptedBytes = WinRTCrypto.CryptographicEngine.Decrypt(symetricKey, cipherBytes, null);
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
