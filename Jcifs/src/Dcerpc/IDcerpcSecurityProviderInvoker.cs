/*
 * Wraps a Java object that implements the DcerpcSecurityProvider interface so .NET code can call
 * its wrap and unwrap methods on an NdrBuffer. The constructor first checks the handle against the
 * interface class. It then holds a global reference to the object's own class, and each method ID
 * is looked up from that class once per instance. Calls are always virtual and pass the buffer as
 * a reference to its Java object. Static n_ callbacks cover the reverse direction, calling the
 * managed Wrap or Unwrap.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Jcifs.Dcerpc {
	[global::Android.Runtime.Register ("jcifs/dcerpc/DcerpcSecurityProvider", DoNotGenerateAcw=true)]
	internal class IDcerpcSecurityProviderInvoker : global::Java.Lang.Object, global::Jcifs.Dcerpc.IDcerpcSecurityProvider {


		/// <summary>
		/// Global reference to this object's runtime class, not the interface; Dispose releases it
		/// and zeroes it so a second Dispose does not delete it twice.
		/// </summary>
		IntPtr class_ref;

		public static global::Jcifs.Dcerpc.IDcerpcSecurityProvider? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.IDcerpcSecurityProvider> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs before the base constructor takes the handle, so a wrong object fails with an
			// InvalidCastException naming its Java class instead of becoming a wrapper.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref)) {
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle),
						"jcifs.dcerpc.DcerpcSecurityProvider"));
			}
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IDcerpcSecurityProviderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference valid only in the current native frame, so
			// it is promoted to a global one and the local is freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_unwrap_Ljcifs_dcerpc_ndr_NdrBuffer_;
#pragma warning disable 0169
		static Delegate GetUnwrap_Ljcifs_dcerpc_ndr_NdrBuffer_Handler ()
		{
			if (cb_unwrap_Ljcifs_dcerpc_ndr_NdrBuffer_ == null)
				cb_unwrap_Ljcifs_dcerpc_ndr_NdrBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Unwrap_Ljcifs_dcerpc_ndr_NdrBuffer_);
			return cb_unwrap_Ljcifs_dcerpc_ndr_NdrBuffer_;
		}

		static void n_Unwrap_Ljcifs_dcerpc_ndr_NdrBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Jcifs.Dcerpc.IDcerpcSecurityProvider __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.IDcerpcSecurityProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Jcifs.Dcerpc.Ndr.NdrBuffer? p0 = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Unwrap (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Kept per instance because class_ref differs between objects; looked up on the first
		/// call.
		/// </summary>
		IntPtr id_unwrap_Ljcifs_dcerpc_ndr_NdrBuffer_;
		public unsafe void Unwrap (global::Jcifs.Dcerpc.Ndr.NdrBuffer? p0)
		{
			if (id_unwrap_Ljcifs_dcerpc_ndr_NdrBuffer_ == IntPtr.Zero)
				id_unwrap_Ljcifs_dcerpc_ndr_NdrBuffer_ = JNIEnv.GetMethodID (class_ref, "unwrap", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_unwrap_Ljcifs_dcerpc_ndr_NdrBuffer_, __args);
		}

		static Delegate cb_wrap_Ljcifs_dcerpc_ndr_NdrBuffer_;
#pragma warning disable 0169
		static Delegate GetWrap_Ljcifs_dcerpc_ndr_NdrBuffer_Handler ()
		{
			if (cb_wrap_Ljcifs_dcerpc_ndr_NdrBuffer_ == null)
				cb_wrap_Ljcifs_dcerpc_ndr_NdrBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Wrap_Ljcifs_dcerpc_ndr_NdrBuffer_);
			return cb_wrap_Ljcifs_dcerpc_ndr_NdrBuffer_;
		}

		static void n_Wrap_Ljcifs_dcerpc_ndr_NdrBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Jcifs.Dcerpc.IDcerpcSecurityProvider __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.IDcerpcSecurityProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Jcifs.Dcerpc.Ndr.NdrBuffer? p0 = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Wrap (p0);
		}
#pragma warning restore 0169

		IntPtr id_wrap_Ljcifs_dcerpc_ndr_NdrBuffer_;
		public unsafe void Wrap (global::Jcifs.Dcerpc.Ndr.NdrBuffer? p0)
		{
			if (id_wrap_Ljcifs_dcerpc_ndr_NdrBuffer_ == IntPtr.Zero)
				id_wrap_Ljcifs_dcerpc_ndr_NdrBuffer_ = JNIEnv.GetMethodID (class_ref, "wrap", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_wrap_Ljcifs_dcerpc_ndr_NdrBuffer_, __args);
		}

		/// <summary>
		/// The interface's class, used only by Validate; it differs from the per-instance
		/// class_ref.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("jcifs/dcerpc/DcerpcSecurityProvider");

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IDcerpcSecurityProviderInvoker); }
		}

	}
}
