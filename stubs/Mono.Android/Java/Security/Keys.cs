// Stand-in for Xamarin.Android's Java.Security key interfaces. RsaKey is the one key kind the
// AndroidKeyStore stand-in makes: it holds a System.Security.Cryptography.RSA that Javax.Crypto.Cipher uses.
namespace Java.Security
{
    using System.Security.Cryptography;

    public interface IKey
    {
    }

    public interface IPublicKey : IKey
    {
    }

    public interface IPrivateKey : IKey
    {
    }

    /// <summary>Returned by KeyPairGenerator.GenerateKeyPair; the code reads the pair back through KeyStore.</summary>
    public sealed class KeyPair
    {
        internal KeyPair()
        {
        }
    }

    internal sealed class RsaKey : IPublicKey, IPrivateKey
    {
        internal RsaKey(RSA rsa)
        {
            Rsa = rsa;
        }

        internal RSA Rsa { get; }
    }
}
