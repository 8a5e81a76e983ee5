// Binding of jcifs' jcifs/dcerpc/DcerpcBinding (the type of DcerpcHandle's Binding field), in this folder's generated style.
using System;
using Android.Runtime;

namespace Jcifs.Dcerpc {
	// Metadata.xml XPath class reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcBinding']"
	[global::Android.Runtime.Register ("jcifs/dcerpc/DcerpcBinding", DoNotGenerateAcw=true)]
	public class DcerpcBinding : global::Java.Lang.Object {
		protected DcerpcBinding (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
