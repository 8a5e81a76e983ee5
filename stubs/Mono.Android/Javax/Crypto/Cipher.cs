// Stand-in for Xamarin.Android's Javax.Crypto.Cipher, RSA with PKCS#1 v1.5 padding only, handing on to
// System.Security.Cryptography.RSA. BlockSize is the largest input one DoFinal takes, as the platform's RSA cipher reports it.
namespace Javax.Crypto
{
    using System;
    using System.Security.Cryptography;
    using Java.Security;

    public enum CipherMode
    {
        Encrypt = 1,
        Decrypt = 2
    }

    public class Cipher
    {
        private CipherMode _mode;
        private RSA _rsa;

        private Cipher()
        {
        }

        /// <summary>Size of the key in bytes when decrypting, less the 11 bytes of padding when encrypting.</summary>
        public int BlockSize
        {
            get
            {
                var keyBytes = _rsa.KeySize / 8;
                return _mode == CipherMode.Encrypt ? keyBytes - 11 : keyBytes;
            }
        }

        public static Cipher GetInstance(string transformation)
        {
            if (transformation != "RSA/ECB/PKCS1Padding")
            {
                throw new NotSupportedException("Cipher " + transformation);
            }

            return new Cipher();
        }

        public void Init(CipherMode opmode, IKey key)
        {
            _mode = opmode;
            _rsa = ((RsaKey)key).Rsa;
        }

        public byte[] DoFinal(byte[] input, int inputOffset, int inputLen)
        {
            var block = new ReadOnlySpan<byte>(input, inputOffset, inputLen).ToArray();
            return _mode == CipherMode.Encrypt
                ? _rsa.Encrypt(block, RSAEncryptionPadding.Pkcs1)
                : _rsa.Decrypt(block, RSAEncryptionPadding.Pkcs1);
        }
    }
}
