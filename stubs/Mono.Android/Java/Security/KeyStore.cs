// Stand-in for Xamarin.Android's Java.Security.KeyStore of the "AndroidKeyStore" provider: reads the RSA
// key pairs that KeyPairGenerator keeps per alias under Application.DataDir/keystore (see AndroidKeyStoreFiles).
namespace Java.Security
{
    using Java.Security.Cert;

    public class KeyStore
    {
        private KeyStore()
        {
        }

        public interface IEntry
        {
        }

        public interface ILoadStoreParameter
        {
        }

        public interface IProtectionParameter
        {
        }

        public static KeyStore GetInstance(string type)
        {
            if (type != AndroidKeyStoreFiles.ProviderName)
            {
                throw new System.NotSupportedException("KeyStore " + type);
            }

            return new KeyStore();
        }

        public void Load(ILoadStoreParameter param)
        {
        }

        /// <summary>Returns null when no key pair is kept under the alias.</summary>
        public IEntry GetEntry(string alias, IProtectionParameter protParam)
        {
            var rsa = AndroidKeyStoreFiles.Read(alias);
            if (rsa == null)
            {
                return null;
            }

            var key = new RsaKey(rsa);
            return new PrivateKeyEntry(key, new Certificate(key));
        }

        public sealed class PrivateKeyEntry : IEntry
        {
            internal PrivateKeyEntry(IPrivateKey privateKey, Certificate certificate)
            {
                PrivateKey = privateKey;
                Certificate = certificate;
            }

            public Certificate Certificate { get; }

            public IPrivateKey PrivateKey { get; }
        }
    }
}
