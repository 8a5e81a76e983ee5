/*
 * Gives managed code a concrete type for Java DcerpcHandle objects that have no managed subclass
 * of their own. It implements the three abstract members by calling the Java methods virtually
 * through cached method IDs. Byte arrays are copied into new Java arrays for each call and copied
 * back afterwards.
 */
using System;
using Android.Runtime;

namespace Jcifs.Dcerpc {
	// Metadata.xml XPath class reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcHandle']"
	[global::Android.Runtime.Register ("jcifs/dcerpc/DcerpcHandle", DoNotGenerateAcw=true)]
	internal class DcerpcHandleInvoker : DcerpcHandle {
		/// <summary>
		/// Wraps an existing Java reference, with ownership decided by transfer.
		/// </summary>
		public DcerpcHandleInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Returning this class makes GetType() equal ThresholdType, so inherited methods such as
		/// Bind and Sendrecv use virtual JNI dispatch and reach the Java object's own
		/// implementation.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (DcerpcHandleInvoker); }
		}

		static IntPtr id_close;
		// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcHandle']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()V", "GetCloseHandler")]
		public override unsafe void Close ()
		{
			if (id_close == IntPtr.Zero)
				id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
			// A virtual call, so the concrete Java class's close runs.
			JNIEnv.CallVoidMethod  (Handle, id_close);
		}

		static IntPtr id_doReceiveFragment_arrayBZ;
		// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcHandle']/method[@name='doReceiveFragment' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='boolean']]"
		[Register ("doReceiveFragment", "([BZ)V", "GetDoReceiveFragment_arrayBZHandler")]
		protected override unsafe void DoReceiveFragment (byte[] p0, bool p1)
		{
			if (id_doReceiveFragment_arrayBZ == IntPtr.Zero)
				id_doReceiveFragment_arrayBZ = JNIEnv.GetMethodID (class_ref, "doReceiveFragment", "([BZ)V");
			// NewArray copies p0 into a new Java array, so Java works on a copy of the caller's
			// buffer.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod  (Handle, id_doReceiveFragment_arrayBZ, __args);
			} finally {
				if (p0 != null) {
					// Copying back after the call puts the bytes Java wrote into the caller's
					// array. The local array reference is then deleted. When p0 is null, both
					// steps are skipped.
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		static IntPtr id_doSendFragment_arrayBIIZ;
		// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcHandle']/method[@name='doSendFragment' and count(parameter)=4 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='boolean']]"
		[Register ("doSendFragment", "([BIIZ)V", "GetDoSendFragment_arrayBIIZHandler")]
		protected override unsafe void DoSendFragment (byte[] p0, int p1, int p2, bool p3)
		{
			if (id_doSendFragment_arrayBIIZ == IntPtr.Zero)
				id_doSendFragment_arrayBIIZ = JNIEnv.GetMethodID (class_ref, "doSendFragment", "([BIIZ)V");
			// The send buffer is copied into a new Java array; the offsets and flag pass by value.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				JNIEnv.CallVoidMethod  (Handle, id_doSendFragment_arrayBIIZ, __args);
			} finally {
				if (p0 != null) {
					// The Java array is copied back into p0 even for a send, and its local
					// reference is then released.
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}
	}
}
