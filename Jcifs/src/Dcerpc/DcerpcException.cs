// Binding of jcifs' jcifs/dcerpc/DcerpcException (a java.io.IOException thrown by DCE/RPC calls), in this folder's generated style.
using System;
using Android.Runtime;

namespace Jcifs.Dcerpc {
	// Metadata.xml XPath class reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcException']"
	[global::Android.Runtime.Register ("jcifs/dcerpc/DcerpcException", DoNotGenerateAcw=true)]
	public class DcerpcException : global::Java.IO.IOException {
		protected DcerpcException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
