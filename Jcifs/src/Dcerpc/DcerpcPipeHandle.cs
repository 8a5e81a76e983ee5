/*
 * Lets .NET code call a Java named-pipe RPC handle's close, fragment-receive and fragment-send
 * methods, and lets Java call managed overrides of them. Each member has two halves. The managed
 * method looks up and caches a JNI method ID, then invokes the Java method. A static n_ callback,
 * reached through the handler named in the Register attribute, turns Java arguments into managed
 * ones and calls the override. Byte arrays cross the boundary as copies, so each side copies the
 * buffer back after the call.
 */
using System;
using Android.Runtime;

namespace Jcifs.Dcerpc {
	[global::Android.Runtime.Register ("jcifs/dcerpc/DcerpcPipeHandle", DoNotGenerateAcw=true)]
	public class DcerpcPipeHandle : global::Jcifs.Dcerpc.DcerpcHandle {
		/// <summary>
		/// Filled by FindClass on the first use of class_ref; `new` hides the base class's field of
		/// the same name, so this type resolves its own Java class.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("jcifs/dcerpc/DcerpcPipeHandle", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DcerpcPipeHandle); }
		}

		protected DcerpcPipeHandle (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_close;
		/// <summary>
		/// Both the delegate and the method ID start empty and are filled on first use, so later
		/// calls skip creation and lookup.
		/// </summary>
		static IntPtr id_close;
		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
			return cb_close;
		}

		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::Jcifs.Dcerpc.DcerpcPipeHandle __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.DcerpcPipeHandle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Close ();
		}

		[global::Android.Runtime.Register ("close", "()V", "GetCloseHandler")]
		public override void Close ()
		{
			if (id_close == IntPtr.Zero)
				id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
			// A managed subclass has a different runtime type, and a virtual Java call would reach
			// back into its own override through n_Close; the nonvirtual call runs the Java
			// class's close instead and looks up its method ID on every call.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_close);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "close", "()V"));
		}

		static Delegate cb_doReceiveFragment_arrayBZ;
		static IntPtr id_doReceiveFragment_arrayBZ;
		static Delegate GetDoReceiveFragment_arrayBZHandler ()
		{
			if (cb_doReceiveFragment_arrayBZ == null)
				cb_doReceiveFragment_arrayBZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool>) n_DoReceiveFragment_arrayBZ);
			return cb_doReceiveFragment_arrayBZ;
		}

		static void n_DoReceiveFragment_arrayBZ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			global::Jcifs.Dcerpc.DcerpcPipeHandle __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.DcerpcPipeHandle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetArray yields a managed copy of the Java array; copying it back afterwards makes
			// bytes the override wrote into the buffer visible to the Java caller.
			byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.DoReceiveFragment (p0, p1);
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}

		[global::Android.Runtime.Register ("doReceiveFragment", "([BZ)V", "GetDoReceiveFragment_arrayBZHandler")]
		protected override unsafe void DoReceiveFragment (byte[]? p0, bool p1)
		{
			if (id_doReceiveFragment_arrayBZ == IntPtr.Zero)
				id_doReceiveFragment_arrayBZ = JNIEnv.GetMethodID (class_ref, "doReceiveFragment", "([BZ)V");
			// NewArray makes a Java copy of p0; afterwards it is copied back into p0 so data the
			// Java method stored reaches the managed caller, and the local reference is released,
			// both skipped when p0 is null.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				// Slot order must match the signature ([BZ)V: the byte array, then the boolean.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_doReceiveFragment_arrayBZ, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "doReceiveFragment", "([BZ)V"), __args);
			} finally {
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		static Delegate cb_doSendFragment_arrayBIIZ;
		static IntPtr id_doSendFragment_arrayBIIZ;
		static Delegate GetDoSendFragment_arrayBIIZHandler ()
		{
			if (cb_doSendFragment_arrayBIIZ == null)
				cb_doSendFragment_arrayBIIZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int, bool>) n_DoSendFragment_arrayBIIZ);
			return cb_doSendFragment_arrayBIIZ;
		}

		static void n_DoSendFragment_arrayBIIZ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2, bool p3)
		{
			global::Jcifs.Dcerpc.DcerpcPipeHandle __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.DcerpcPipeHandle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.DoSendFragment (p0, p1, p2, p3);
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}

		[global::Android.Runtime.Register ("doSendFragment", "([BIIZ)V", "GetDoSendFragment_arrayBIIZHandler")]
		protected override unsafe void DoSendFragment (byte[]? p0, int p1, int p2, bool p3)
		{
			if (id_doSendFragment_arrayBIIZ == IntPtr.Zero)
				id_doSendFragment_arrayBIIZ = JNIEnv.GetMethodID (class_ref, "doSendFragment", "([BIIZ)V");
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				// Four slots in the order of ([BIIZ)V: the array, two ints, then the boolean.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_doSendFragment_arrayBIIZ, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "doSendFragment", "([BIIZ)V"), __args);
			} finally {
				// Being in finally, the copy-back and release also happen when the Java call
				// throws.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

	}
}
