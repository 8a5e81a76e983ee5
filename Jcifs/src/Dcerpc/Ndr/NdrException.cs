/*
 * Exposes a Java I/O exception for NDR errors to managed code, so failures raised on the Java side
 * can be caught as an IOException subclass. Constructing it from managed code builds the matching
 * Java object and binds its handle to this wrapper.
 */
using Android.Runtime;
using System;
using Object = Java.Lang.Object;

namespace Jcifs.Dcerpc.Ndr
{
	/// <summary>Exception thrown by NDR related method code.</summary>
	/// <remarks>Exception thrown by NDR related method code.</remarks>
	[global::Android.Runtime.Register("jcifs/dcerpc/ndr/NdrException", DoNotGenerateAcw=true)]
	public class NdrException : global::Java.IO.IOException
	{

		internal static new IntPtr java_class_handle;
		/// <summary>
		/// Resolves the Java class once and keeps it in java_class_handle, which hides the base
		/// field so this type caches its own class reference rather than its parent's.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("jcifs/dcerpc/ndr/NdrException", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass { get { return class_ref; } }

		protected override global::System.Type ThresholdType { get { return typeof (NdrException); } }

		protected NdrException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Ljava_lang_String_;
		const string __id_ctor_Ljava_lang_String_ = "(Ljava/lang/String;)V";
		[Register (".ctor", __id_ctor_Ljava_lang_String_, "")]
		public unsafe NdrException (string p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means the Java side created this object and is only
			// attaching the wrapper, so no second Java instance is built.
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (GetType () != typeof (NdrException)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), __id_ctor_Ljava_lang_String_, __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, __id_ctor_Ljava_lang_String_, __args);
					return;
				}
				if (id_ctor_Ljava_lang_String_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", __id_ctor_Ljava_lang_String_);
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_, __args);
			} finally {
				// Frees the temporary Java string in every case, including when the constructor
				// call throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[Register ("INVALID_CONFORMANCE")]
		public const string InvalidConformance = "invalid array conformance";

		[Register ("NO_NULL_REF")]
		public const string NoNullRef = "ref pointer cannot be null";

	}
}
