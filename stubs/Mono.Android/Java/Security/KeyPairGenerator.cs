// Stand-in for Xamarin.Android's Java.Security.KeyPairGenerator of the "AndroidKeyStore" provider: makes a
// 2048-bit key pair with System.Security.Cryptography.RSA and keeps it under the spec's alias (AndroidKeyStoreFiles).
namespace Java.Security
{
    using System.Security.Cryptography;
    using Android.Security;
    using Android.Security.Keystore;
    using Java.Security.Spec;

    public class KeyPairGenerator
    {
        private string _alias;

        private KeyPairGenerator()
        {
        }

        public static KeyPairGenerator GetInstance(string algorithm, string provider)
        {
            if (algorithm != "RSA" || provider != AndroidKeyStoreFiles.ProviderName)
            {
                throw new System.NotSupportedException(algorithm + " from " + provider);
            }

            return new KeyPairGenerator();
        }

        public void Initialize(IAlgorithmParameterSpec @params)
        {
            _alias = @params is KeyGenParameterSpec spec
                ? spec.Alias
                : ((KeyPairGeneratorSpec)@params).Alias;
        }

        public KeyPair GenerateKeyPair()
        {
            // The key is always 2048 bits, whatever size the spec sets, and the returned KeyPair
            // holds no keys, unlike Android, which follows the spec and returns both keys.
            using (var rsa = RSA.Create(2048))
            {
                AndroidKeyStoreFiles.Write(_alias, rsa);
            }

            return new KeyPair();
        }
    }
}
