/*
 * Wraps Java DcerpcMessage objects for which no managed subclass exists, because the abstract
 * managed class cannot be instantiated for them. It implements the abstract members with plain
 * virtual JNI calls on the Java object. By reporting its own type as ThresholdType, it also makes
 * the inherited members take their virtual-call path.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Jcifs.Dcerpc {
	// Metadata.xml XPath class reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcMessage']"
	[global::Android.Runtime.Register ("jcifs/dcerpc/DcerpcMessage", DoNotGenerateAcw=true)]
	internal class DcerpcMessageInvoker : DcerpcMessage {

		/// <summary>
		/// Only wraps an existing handle; this type never creates a Java object.
		/// </summary>
		public DcerpcMessageInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		protected override global::System.Type ThresholdType {
			get { return typeof (DcerpcMessageInvoker); }
		}

		static IntPtr id_getOpnum;
		/// <summary>
		/// Always a virtual call, so the Java object's own getOpnum runs. No managed override can
		/// exist behind an invoker, so there is no recursion to guard against.
		/// </summary>
		public override unsafe int Opnum {
			// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcMessage']/method[@name='getOpnum' and count(parameter)=0]"
			[Register ("getOpnum", "()I", "GetGetOpnumHandler")]
			get {
				if (id_getOpnum == IntPtr.Zero)
					id_getOpnum = JNIEnv.GetMethodID (class_ref, "getOpnum", "()I");
				return JNIEnv.CallIntMethod (Handle, id_getOpnum);
			}
		}

		static IntPtr id_decode_out_Ljcifs_dcerpc_ndr_NdrBuffer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcMessage']/method[@name='decode_out' and count(parameter)=1 and parameter[1][@type='jcifs.dcerpc.ndr.NdrBuffer']]"
		[Register ("decode_out", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V", "GetDecode_out_Ljcifs_dcerpc_ndr_NdrBuffer_Handler")]
		public override unsafe void Decode_out (global::Jcifs.Dcerpc.Ndr.NdrBuffer p0)
		{
			// The method ID is resolved against the DcerpcMessage class and then called virtually,
			// so the Java object's concrete decode_out runs.
			if (id_decode_out_Ljcifs_dcerpc_ndr_NdrBuffer_ == IntPtr.Zero)
				id_decode_out_Ljcifs_dcerpc_ndr_NdrBuffer_ = JNIEnv.GetMethodID (class_ref, "decode_out", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V");

			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);

			JNIEnv.CallVoidMethod (Handle, id_decode_out_Ljcifs_dcerpc_ndr_NdrBuffer_, __args);
		}

		static IntPtr id_encode_in_Ljcifs_dcerpc_ndr_NdrBuffer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcMessage']/method[@name='encode_in' and count(parameter)=1 and parameter[1][@type='jcifs.dcerpc.ndr.NdrBuffer']]"
		[Register ("encode_in", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V", "GetEncode_in_Ljcifs_dcerpc_ndr_NdrBuffer_Handler")]
		public override unsafe void Encode_in (global::Jcifs.Dcerpc.Ndr.NdrBuffer p0)
		{
			if (id_encode_in_Ljcifs_dcerpc_ndr_NdrBuffer_ == IntPtr.Zero)
				id_encode_in_Ljcifs_dcerpc_ndr_NdrBuffer_ = JNIEnv.GetMethodID (class_ref, "encode_in", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V");

			// As in Decode_out, the buffer goes into a single stack-allocated argument slot that
			// is valid only for this call.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);

			JNIEnv.CallVoidMethod (Handle, id_encode_in_Ljcifs_dcerpc_ndr_NdrBuffer_, __args);
		}

	}
}
