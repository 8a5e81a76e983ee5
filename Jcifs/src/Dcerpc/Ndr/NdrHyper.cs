/*
 * Wraps a Java NDR object holding a 64-bit value, reading and writing its field over JNI and
 * forwarding encode and decode calls to Java with an NdrBuffer argument. Java reaches managed
 * overrides through registered callback delegates. Managed calls to Decode or Encode pick virtual
 * or non-virtual dispatch depending on whether the instance is exactly NdrHyper or a managed
 * subclass. Field and method IDs are looked up on first use and cached in static fields shared by
 * all instances.
 */
using Android.Runtime;
using System;
using Object = Java.Lang.Object;

namespace Jcifs.Dcerpc.Ndr
{
	/// <summary>NDR Hyper.</summary>
	/// <remarks>NDR Hyper.</remarks>
	[global::Android.Runtime.Register("jcifs/dcerpc/ndr/NdrHyper", DoNotGenerateAcw=true)]
	public class NdrHyper : global::Jcifs.Dcerpc.Ndr.NdrObject
	{

		/// <summary>
		/// Field ID of the Java field; the JNI type code J is a 64-bit long, matching the long
		/// Value property.
		/// </summary>
		static IntPtr value_jfieldId;

		[Register ("value")]
		public long Value {
			get {
				if (value_jfieldId == IntPtr.Zero)
					value_jfieldId = JNIEnv.GetFieldID (class_ref, "value", "J");
				// Every get and set goes straight to the Java object, so no copy of the value is
				// kept on the managed side.
				return JNIEnv.GetLongField (Handle, value_jfieldId);
			}
			set {
				if (value_jfieldId == IntPtr.Zero)
					value_jfieldId = JNIEnv.GetFieldID (class_ref, "value", "J");
				JNIEnv.SetField (Handle, value_jfieldId, value);
			}
		}

		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("jcifs/dcerpc/ndr/NdrHyper", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass { get { return class_ref; } }

		protected override global::System.Type ThresholdType { get { return typeof (NdrHyper); } }

		protected NdrHyper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_J;
		const string __id_ctor_J = "(J)V";
		/// <summary>
		/// Builds the Java object through its constructor taking one long, JNI signature (J)V.
		/// </summary>
		[Register (".ctor", __id_ctor_J, "")]
		public unsafe NdrHyper (long p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// For a managed subclass the Java instance is created from the subclass's own type so
			// its overrides stay connected; only an exact NdrHyper uses the cached constructor ID
			// on this class.
			if (GetType () != typeof (NdrHyper)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), __id_ctor_J, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, __id_ctor_J, __args);
				return;
			}

			if (id_ctor_J == IntPtr.Zero)
				id_ctor_J = JNIEnv.GetMethodID (class_ref, "<init>", __id_ctor_J);
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_J, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_J, __args);
		}

		static Delegate cb_decode_Ljcifs_dcerpc_ndr_NdrBuffer_;
#pragma warning disable 0169
		/// <summary>
		/// Supplies the delegate the runtime registers for Java's decode; it is created once and
		/// held in a static field so it stays alive while Java may still call it.
		/// </summary>
		static Delegate GetDecode_Ljcifs_dcerpc_ndr_NdrBuffer_Handler ()
		{
			if (cb_decode_Ljcifs_dcerpc_ndr_NdrBuffer_ == null)
				cb_decode_Ljcifs_dcerpc_ndr_NdrBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Decode_Ljcifs_dcerpc_ndr_NdrBuffer_);
			return cb_decode_Ljcifs_dcerpc_ndr_NdrBuffer_;
		}

		static void n_Decode_Ljcifs_dcerpc_ndr_NdrBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Wraps the Java receiver and buffer without taking ownership of their references,
			// then calls the managed Decode, which may be a subclass override.
			NdrHyper __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrHyper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Jcifs.Dcerpc.Ndr.NdrBuffer p0 = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Decode (p0);
		}
#pragma warning restore 0169

		static IntPtr id_decode_Ljcifs_dcerpc_ndr_NdrBuffer_;
		[Register ("decode", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V", "GetDecode_Ljcifs_dcerpc_ndr_NdrBuffer_Handler")]
		public override unsafe void Decode (global::Jcifs.Dcerpc.Ndr.NdrBuffer p0)
		{
			if (id_decode_Ljcifs_dcerpc_ndr_NdrBuffer_ == IntPtr.Zero)
				id_decode_Ljcifs_dcerpc_ndr_NdrBuffer_ = JNIEnv.GetMethodID (class_ref, "decode", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// An exact NdrHyper calls decode virtually; a subclass calls the Java implementation
			// non-virtually so a managed override that calls base does not loop back into itself,
			// and that method ID is looked up on each such call.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_decode_Ljcifs_dcerpc_ndr_NdrBuffer_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "decode", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V"), __args);
		}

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
			NdrHyper __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrHyper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Jcifs.Dcerpc.Ndr.NdrBuffer p0 = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Encode (p0);
		}
#pragma warning restore 0169

		static IntPtr id_encode_Ljcifs_dcerpc_ndr_NdrBuffer_;
		[Register ("encode", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V", "GetEncode_Ljcifs_dcerpc_ndr_NdrBuffer_Handler")]
		public override unsafe void Encode (global::Jcifs.Dcerpc.Ndr.NdrBuffer p0)
		{
			if (id_encode_Ljcifs_dcerpc_ndr_NdrBuffer_ == IntPtr.Zero)
				id_encode_Ljcifs_dcerpc_ndr_NdrBuffer_ = JNIEnv.GetMethodID (class_ref, "encode", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Same dispatch rule as Decode: virtual for an exact NdrHyper, non-virtual through
			// ThresholdClass for a managed subclass.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_encode_Ljcifs_dcerpc_ndr_NdrBuffer_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "encode", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V"), __args);
		}

	}
}
