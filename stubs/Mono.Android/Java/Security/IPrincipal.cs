// Stand-in for Xamarin.Android's Java.Security.IPrincipal (java.security.Principal); no members are called.
using Android.Runtime;

namespace Java.Security
{
    [Register("java/security/Principal")]
    public interface IPrincipal : IJavaObject
    {
    }
}
