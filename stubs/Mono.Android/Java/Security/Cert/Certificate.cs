// Stand-in for Xamarin.Android's Java.Security.Cert.Certificate: carries the public key of a keystore entry.
namespace Java.Security.Cert
{
    public class Certificate
    {
        internal Certificate(IPublicKey publicKey)
        {
            PublicKey = publicKey;
        }

        public IPublicKey PublicKey { get; }
    }
}
