// Stand-in for Xamarin.Android's Java.Lang.Object and Java.Lang.String: a plain base class; Object.Jni.cs adds the
// Handle to a Java peer, which only bound Java types (Jcifs) have - plain Android objects never reach a JVM.
namespace Java.Lang
{
    using Android.Runtime;

    public partial class Object : IJavaObject
    {
        public Object()
        {
        }
    }

    /// <summary>Only named by a using alias in DroidKeyProtector.</summary>
    public sealed class String : Object
    {
    }
}
