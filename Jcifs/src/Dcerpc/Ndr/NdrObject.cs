/*
 * Defines the abstract managed face of a Java NDR base type whose encode and decode each take an
 * NdrBuffer, plus a concrete invoker used to wrap Java instances known only by this base type.
 * Managed subclasses such as NdrLong and NdrHyper override Decode and Encode; Java reaches those
 * overrides through the connector methods named in the Register attributes, which hand back cached
 * delegates. The invoker forwards both calls straight to the Java object with virtual dispatch.
 */
using Android.Runtime;
using System;
using Object = Java.Lang.Object;

namespace Jcifs.Dcerpc.Ndr
{
	/// <summary>Base representation for Ndr* objects.</summary>
	/// <remarks>Base representation for Ndr* objects.</remarks>
	[global::Android.Runtime.Register("jcifs/dcerpc/ndr/NdrObject", DoNotGenerateAcw=true)]
	public abstract class NdrObject : global::Java.Lang.Object
	{

		/// <summary>
		/// Hides the inherited field so the class reference cached here is for NdrObject and not
		/// for its parent.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("jcifs/dcerpc/ndr/NdrObject", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass { get { return class_ref; } }

		protected override global::System.Type ThresholdType { get { return typeof (NdrObject); } }

		protected NdrObject (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Constructor ID, resolved the first time the exact-type path runs and reused afterward.
		/// </summary>
		static IntPtr id_ctor;
		const string __id_ctor = "()V";
		[Register (".ctor", __id_ctor, "")]
		public NdrObject () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// A managed subclass creates its Java instance from its own type so its overrides are
			// wired; the path below handles only an exact NdrObject.
			if (GetType () != typeof (NdrObject)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), __id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, __id_ctor);
				return;
			}

			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", __id_ctor);
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		static Delegate cb_decode_Ljcifs_dcerpc_ndr_NdrBuffer_;
#pragma warning disable 0169
		static Delegate GetDecode_Ljcifs_dcerpc_ndr_NdrBuffer_Handler ()
		{
			if (cb_decode_Ljcifs_dcerpc_ndr_NdrBuffer_ == null)
				cb_decode_Ljcifs_dcerpc_ndr_NdrBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Decode_Ljcifs_dcerpc_ndr_NdrBuffer_);
			return cb_decode_Ljcifs_dcerpc_ndr_NdrBuffer_;
		}

		/// <summary>
		/// Invoked from Java when decode runs on an object backed by a managed subclass; it
		/// recovers the managed wrapper for the receiver and calls its override.
		/// </summary>
		static void n_Decode_Ljcifs_dcerpc_ndr_NdrBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			NdrObject __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrObject> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Jcifs.Dcerpc.Ndr.NdrBuffer p0 = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Decode (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Subclasses must implement both Decode and Encode; the attribute ties this abstract
		/// member to the Java decode method and its callback connector.
		/// </summary>
		[Register ("decode", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V", "GetDecode_Ljcifs_dcerpc_ndr_NdrBuffer_Handler")]
		public abstract void Decode (global::Jcifs.Dcerpc.Ndr.NdrBuffer p0);

		static Delegate cb_encode_Ljcifs_dcerpc_ndr_NdrBuffer_;
#pragma warning disable 0169
		static Delegate GetEncode_Ljcifs_dcerpc_ndr_NdrBuffer_Handler ()
		{
			if (cb_encode_Ljcifs_dcerpc_ndr_NdrBuffer_ == null)
				cb_encode_Ljcifs_dcerpc_ndr_NdrBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Encode_Ljcifs_dcerpc_ndr_NdrBuffer_);
			return cb_encode_Ljcifs_dcerpc_ndr_NdrBuffer_;
		}

		static void n_Encode_Ljcifs_dcerpc_ndr_NdrBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			NdrObject __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrObject> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Jcifs.Dcerpc.Ndr.NdrBuffer p0 = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Encode (p0);
		}
#pragma warning restore 0169

		[Register ("encode", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V", "GetEncode_Ljcifs_dcerpc_ndr_NdrBuffer_Handler")]
		public abstract void Encode (global::Jcifs.Dcerpc.Ndr.NdrBuffer p0);

	}

	/// <summary>
	/// Concrete wrapper for Java objects typed only as NdrObject; it inherits the NdrObject class
	/// reference but reports its own ThresholdType.
	/// </summary>
	[global::Android.Runtime.Register ("jcifs/dcerpc/ndr/NdrObject", DoNotGenerateAcw=true)]
	internal class NdrObjectInvoker : NdrObject {

		public NdrObjectInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		protected override global::System.Type ThresholdType {
			get { return typeof (NdrObjectInvoker); }
		}

		static IntPtr id_decode_Ljcifs_dcerpc_ndr_NdrBuffer_;
		[Register ("decode", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V", "GetDecode_Ljcifs_dcerpc_ndr_NdrBuffer_Handler")]
		public override unsafe void Decode (global::Jcifs.Dcerpc.Ndr.NdrBuffer p0)
		{
			if (id_decode_Ljcifs_dcerpc_ndr_NdrBuffer_ == IntPtr.Zero)
				id_decode_Ljcifs_dcerpc_ndr_NdrBuffer_ = JNIEnv.GetMethodID (class_ref, "decode", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Always dispatches virtually, so the Java object's own decode implementation runs.
			JNIEnv.CallVoidMethod (Handle, id_decode_Ljcifs_dcerpc_ndr_NdrBuffer_, __args);
		}

		static IntPtr id_encode_Ljcifs_dcerpc_ndr_NdrBuffer_;
		[Register ("encode", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V", "GetEncode_Ljcifs_dcerpc_ndr_NdrBuffer_Handler")]
		public override unsafe void Encode (global::Jcifs.Dcerpc.Ndr.NdrBuffer p0)
		{
			if (id_encode_Ljcifs_dcerpc_ndr_NdrBuffer_ == IntPtr.Zero)
				id_encode_Ljcifs_dcerpc_ndr_NdrBuffer_ = JNIEnv.GetMethodID (class_ref, "encode", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Like Decode, runs the Java object's encode through virtual dispatch with the buffer
			// as its only argument.
			JNIEnv.CallVoidMethod (Handle, id_encode_Ljcifs_dcerpc_ndr_NdrBuffer_, __args);
		}

	}
}
