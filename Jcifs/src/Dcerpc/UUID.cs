// Binding of jcifs' jcifs/dcerpc/UUID (an rpc.uuid_t; the type of DCERPC_UUID_SYNTAX_NDR), in this folder's generated style.
using System;
using Android.Runtime;

namespace Jcifs.Dcerpc {
	// Metadata.xml XPath class reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='UUID']"
	[global::Android.Runtime.Register ("jcifs/dcerpc/UUID", DoNotGenerateAcw=true)]
	public class UUID : global::Jcifs.Dcerpc.Rpc.Uuid_t {
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("jcifs/dcerpc/UUID", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (UUID); }
		}

		protected UUID (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
