// Stand-in for Xamarin.Android's Javax.Security.Auth.X500.X500Principal: a certificate subject name. The
// keystore stand-in makes no certificates, so the name is not kept.
namespace Javax.Security.Auth.X500
{
    public sealed class X500Principal
    {
        public X500Principal(string name)
        {
        }
    }
}
