// Binding of jcifs' jcifs/util/transport/Response (the response half of Transport.Sendrecv), in this folder's generated style.
using System;
using Android.Runtime;

namespace Jcifs.Util.Transport
{
    // Metadata.xml XPath class reference: path="/api/package[@name='jcifs.util.transport']/class[@name='Response']"
    [Register ("jcifs/util/transport/Response", DoNotGenerateAcw=true)]
    public abstract class Response : global::Java.Lang.Object {
        protected Response (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
    }
}
