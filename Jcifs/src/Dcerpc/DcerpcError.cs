// Binding of jcifs' interface jcifs/dcerpc/DcerpcError (the holder DcerpcErrorConsts points to), in this folder's generated style.
using System;
using Android.Runtime;

namespace Jcifs.Dcerpc {
	// Metadata.xml XPath interface reference: path="/api/package[@name='jcifs.dcerpc']/interface[@name='DcerpcError']"
	[global::Android.Runtime.Register ("jcifs/dcerpc/DcerpcError", DoNotGenerateAcw=true)]
	public abstract class DcerpcError : global::Java.Lang.Object {
		internal DcerpcError ()
		{
		}
	}
}
