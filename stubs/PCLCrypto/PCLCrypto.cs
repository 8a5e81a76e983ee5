// Working replacement for the PCLCrypto package: only the members that DataProtector (004) calls,
// handing on to System.Security.Cryptography (AES-CBC with PKCS7 padding, an all-zero IV for null).
using System;
using System.Security.Cryptography;
using System.Text;

namespace PCLCrypto
{
    public enum SymmetricAlgorithm
    {
        AesCbcPkcs7
    }

    public interface ICryptographicKey
    {
    }

    public interface ISymmetricKeyAlgorithmProvider
    {
        int BlockLength { get; }

        ICryptographicKey CreateSymmetricKey(byte[] keyMaterial);
    }

    public interface ICryptographicBuffer
    {
        byte[] GenerateRandom(uint length);

        byte[] ConvertStringToBinary(string value, Encoding encoding);

        string ConvertBinaryToString(Encoding encoding, byte[] buffer);
    }

    public interface ISymmetricKeyAlgorithmProviderFactory
    {
        ISymmetricKeyAlgorithmProvider OpenAlgorithm(SymmetricAlgorithm algorithm);
    }

    public interface ICryptographicEngine
    {
        byte[] Encrypt(ICryptographicKey key, byte[] data, byte[] iv);

        byte[] Decrypt(ICryptographicKey key, byte[] data, byte[] iv);
    }

    public static class WinRTCrypto
    {
        public static ICryptographicBuffer CryptographicBuffer { get; } = new Buffer();

        public static ISymmetricKeyAlgorithmProviderFactory SymmetricKeyAlgorithmProvider { get; } = new AesFactory();

        public static ICryptographicEngine CryptographicEngine { get; } = new Engine();

        private class Buffer : ICryptographicBuffer
        {
            public byte[] GenerateRandom(uint length) => RandomNumberGenerator.GetBytes((int)length);

            public byte[] ConvertStringToBinary(string value, Encoding encoding) => encoding.GetBytes(value);

            public string ConvertBinaryToString(Encoding encoding, byte[] buffer) => encoding.GetString(buffer);
        }

        private class AesFactory : ISymmetricKeyAlgorithmProviderFactory
        {
            /// <summary>
            /// The algorithm argument is ignored and a new AES provider comes back on every call,
            /// whereas PCLCrypto opens the algorithm that was asked for.
            /// </summary>
            public ISymmetricKeyAlgorithmProvider OpenAlgorithm(SymmetricAlgorithm algorithm) => new AesProvider();
        }

        private class AesProvider : ISymmetricKeyAlgorithmProvider
        {
            public int BlockLength => 16;

            public ICryptographicKey CreateSymmetricKey(byte[] keyMaterial)
            {
                var aes = Aes.Create();
                aes.Key = keyMaterial;
                return new AesKey(aes);
            }
        }

        private class AesKey : ICryptographicKey
        {
            public AesKey(Aes aes)
            {
                Aes = aes;
            }

            public Aes Aes { get; }
        }

        private class Engine : ICryptographicEngine
        {
            public byte[] Encrypt(ICryptographicKey key, byte[] data, byte[] iv) =>
                ((AesKey)key).Aes.EncryptCbc(data, iv ?? new byte[16], PaddingMode.PKCS7);

            public byte[] Decrypt(ICryptographicKey key, byte[] data, byte[] iv) =>
                ((AesKey)key).Aes.DecryptCbc(data, iv ?? new byte[16], PaddingMode.PKCS7);
        }
    }
}
