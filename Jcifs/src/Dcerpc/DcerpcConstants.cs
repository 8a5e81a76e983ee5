// Binding of jcifs' interface jcifs/dcerpc/DcerpcConstants (its class reference, through which DCERPC_UUID_SYNTAX_NDR is read), in this folder's generated style.
using System;
using Android.Runtime;

namespace Jcifs.Dcerpc {
	// Metadata.xml XPath interface reference: path="/api/package[@name='jcifs.dcerpc']/interface[@name='DcerpcConstants']"
	[global::Android.Runtime.Register ("jcifs/dcerpc/DcerpcConstants", DoNotGenerateAcw=true)]
	public abstract class DcerpcConstants : global::Java.Lang.Object {
		internal DcerpcConstants ()
		{
		}

		/// <summary>
		/// The interface's own class: its static fields (DCERPC_UUID_SYNTAX_NDR) are read through it, since
		/// through an implementing class they stay null until the interface is initialised.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("jcifs/dcerpc/DcerpcConstants", ref java_class_handle);
			}
		}
	}
}
