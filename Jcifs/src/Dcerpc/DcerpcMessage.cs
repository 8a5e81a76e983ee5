/*
 * Gives managed code access to a Java DCE/RPC message object through JNI. Each property and method
 * looks up a Java field or method ID on first use, caches it in a static field, and then reads,
 * writes or calls it on the Java instance held in Handle. The static n_ methods are reached
 * through the handler delegates named in the Register attributes. They carry calls made on the
 * Java side back into the managed virtual or abstract members, so managed subclasses can override
 * them. Each non-abstract method compares GetType() with ThresholdType to choose a virtual or
 * nonvirtual Java call, which stops a managed override from calling itself back through Java.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Jcifs.Dcerpc {
	// Metadata.xml XPath class reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcMessage']"
	[global::Android.Runtime.Register ("jcifs/dcerpc/DcerpcMessage", DoNotGenerateAcw=true)]
	public abstract class DcerpcMessage : global::Jcifs.Dcerpc.Ndr.NdrObject {

		/// <summary>
		/// Holds the message's Java constants. The flag values 1, 2, 4, 8, 16, 32, 64 and 128 are
		/// distinct single bits, so several can share one int, for example DcerpcFirstFrag |
		/// DcerpcLastFrag == 3.
		/// </summary>
		public static class InterfaceConsts {

			// Metadata.xml XPath field reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcMessage']/field[@name='DCERPC_FIRST_FRAG']"
			[Register ("DCERPC_FIRST_FRAG")]
			public const int DcerpcFirstFrag = 1;
			// Metadata.xml XPath field reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcMessage']/field[@name='DCERPC_LAST_FRAG']"
			[Register ("DCERPC_LAST_FRAG")]
			public const int DcerpcLastFrag = 2;
			// Metadata.xml XPath field reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcMessage']/field[@name='DCERPC_PENDING_CANCEL']"
			[Register ("DCERPC_PENDING_CANCEL")]
			public const int DcerpcPendingCancel = 4;
			// Metadata.xml XPath field reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcMessage']/field[@name='DCERPC_RESERVED_1']"
			[Register ("DCERPC_RESERVED_1")]
			public const int DcerpcReserved1 = 8;
			// Metadata.xml XPath field reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcMessage']/field[@name='DCERPC_CONC_MPX']"
			[Register ("DCERPC_CONC_MPX")]
			public const int DcerpcConcMpx = 16;
			// Metadata.xml XPath field reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcMessage']/field[@name='DCERPC_DID_NOT_EXECUTE']"
			[Register ("DCERPC_DID_NOT_EXECUTE")]
			public const int DcerpcDidNotExecute = 32;
			// Metadata.xml XPath field reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcMessage']/field[@name='DCERPC_MAYBE']"
			[Register ("DCERPC_MAYBE")]
			public const int DcerpcMaybe = 64;
			// Metadata.xml XPath field reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcMessage']/field[@name='DCERPC_OBJECT_UUID']"
			[Register ("DCERPC_OBJECT_UUID")]
			public const int DcerpcObjectUuid = 128;

			// Metadata.xml XPath field reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcMessage']/field[@name='DCERPC_UUID_SYNTAX_NDR']"
			static IntPtr DCERPC_UUID_SYNTAX_NDR_jfieldId;

			/// <summary>
			/// The static field is read from the class that DcerpcConstants.class_ref resolves to,
			/// not from this message class. Every get reads the field again and returns a wrapper
			/// for the object it finds.
			/// </summary>
			[Register ("DCERPC_UUID_SYNTAX_NDR")]
			public static global::Jcifs.Dcerpc.UUID DcerpcUuidSyntaxNdr {
				get {
					// A zero ID means the field has not been looked up yet; after the first
					// successful lookup the cached ID is reused.
					if (DCERPC_UUID_SYNTAX_NDR_jfieldId == IntPtr.Zero)
						DCERPC_UUID_SYNTAX_NDR_jfieldId = JNIEnv.GetStaticFieldID (DcerpcConstants.class_ref, "DCERPC_UUID_SYNTAX_NDR", "Ljcifs/dcerpc/UUID;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (DcerpcConstants.class_ref, DCERPC_UUID_SYNTAX_NDR_jfieldId);
					// TransferLocalRef hands the local reference returned by JNI over to the
					// wrapper, so it is not released separately here.
					return global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.UUID> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcMessage']/field[@name='alloc_hint']"
		[Register ("alloc_hint")]
		protected int AllocHint {
			// No managed copy is kept, so every get and set crosses JNI and sees changes made by
			// Java code on the same object.
			get {
				if (alloc_hint_jfieldId == IntPtr.Zero)
					alloc_hint_jfieldId = JNIEnv.GetFieldID (class_ref, "alloc_hint", "I");
				return JNIEnv.GetIntField (Handle, alloc_hint_jfieldId);
			}
			set {
				if (alloc_hint_jfieldId == IntPtr.Zero)
					alloc_hint_jfieldId = JNIEnv.GetFieldID (class_ref, "alloc_hint", "I");
				JNIEnv.SetField (Handle, alloc_hint_jfieldId, value);
			}
		}

		/// <summary>
		/// Field ID shared by all instances; it stays IntPtr.Zero until AllocHint is first read or
		/// written.
		/// </summary>
		static IntPtr alloc_hint_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcMessage']/field[@name='call_id']"
		[Register ("call_id")]
		protected int CallId {
			// Reads the Java int directly on each access, the same way as AllocHint.
			get {
				if (call_id_jfieldId == IntPtr.Zero)
					call_id_jfieldId = JNIEnv.GetFieldID (class_ref, "call_id", "I");
				return JNIEnv.GetIntField (Handle, call_id_jfieldId);
			}
			set {
				if (call_id_jfieldId == IntPtr.Zero)
					call_id_jfieldId = JNIEnv.GetFieldID (class_ref, "call_id", "I");
				JNIEnv.SetField (Handle, call_id_jfieldId, value);
			}
		}

		static IntPtr call_id_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcMessage']/field[@name='flags']"
		[Register ("flags")]
		protected int Flags {
			// Setting this replaces every flag bit at once. SetFlag and UnsetFlag instead go
			// through Java methods that take a single value.
			get {
				if (flags_jfieldId == IntPtr.Zero)
					flags_jfieldId = JNIEnv.GetFieldID (class_ref, "flags", "I");
				return JNIEnv.GetIntField (Handle, flags_jfieldId);
			}
			set {
				if (flags_jfieldId == IntPtr.Zero)
					flags_jfieldId = JNIEnv.GetFieldID (class_ref, "flags", "I");
				JNIEnv.SetField (Handle, flags_jfieldId, value);
			}
		}

		static IntPtr flags_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcMessage']/field[@name='length']"
		[Register ("length")]
		protected int Length {
			// Like the other header fields, this is a live view of the Java int, not a cached
			// value.
			get {
				if (length_jfieldId == IntPtr.Zero)
					length_jfieldId = JNIEnv.GetFieldID (class_ref, "length", "I");
				return JNIEnv.GetIntField (Handle, length_jfieldId);
			}
			set {
				if (length_jfieldId == IntPtr.Zero)
					length_jfieldId = JNIEnv.GetFieldID (class_ref, "length", "I");
				JNIEnv.SetField (Handle, length_jfieldId, value);
			}
		}

		static IntPtr length_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcMessage']/field[@name='ptype']"
		[Register ("ptype")]
		protected int Ptype {
			// The getter and setter share ptype_jfieldId, so whichever runs first does the lookup
			// for both.
			get {
				if (ptype_jfieldId == IntPtr.Zero)
					ptype_jfieldId = JNIEnv.GetFieldID (class_ref, "ptype", "I");
				return JNIEnv.GetIntField (Handle, ptype_jfieldId);
			}
			set {
				if (ptype_jfieldId == IntPtr.Zero)
					ptype_jfieldId = JNIEnv.GetFieldID (class_ref, "ptype", "I");
				JNIEnv.SetField (Handle, ptype_jfieldId, value);
			}
		}

		static IntPtr ptype_jfieldId;

		/// <summary>
		/// FindClass resolves the Java class and keeps its handle in java_class_handle, so later
		/// reads reuse it. Every field and method ID in this class is looked up against this class.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("jcifs/dcerpc/DcerpcMessage", ref java_class_handle);
			}
		}

		/// <summary>
		/// The Java class whose own implementation is called nonvirtually when the object is a
		/// managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Every non-abstract bound member compares GetType() with this value. The invoker
		/// overrides it with its own type, so its instances take the virtual-call path.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (DcerpcMessage); }
		}

		/// <summary>
		/// Wraps an existing Java object. transfer says whether this wrapper takes over the given
		/// reference or only borrows it.
		/// </summary>
		protected DcerpcMessage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		internal static IntPtr java_class_handle;
		static IntPtr id_ctor;

		// Metadata.xml XPath constructor reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcMessage']/constructor[@name='DcerpcMessage' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public DcerpcMessage () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already present when this object is being built as the peer of an
			// existing Java instance, so no new Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass, the Java type registered for that subclass is instantiated,
			// so calls made from Java can dispatch back into its overrides. The constructor is
			// resolved from the subclass type rather than from id_ctor.
			if (GetType () != typeof (DcerpcMessage)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		/// <summary>
		/// Kept in a static field so the delegate is created only once and stays reachable while
		/// Java's getOpnum is bound to it.
		/// </summary>
		static Delegate cb_getOpnum;
#pragma warning disable 0169
		/// <summary>
		/// The runtime finds this method by the name given in Opnum's Register attribute and uses
		/// the delegate it returns to bind Java's getOpnum to managed code.
		/// </summary>
		static Delegate GetGetOpnumHandler ()
		{
			if (cb_getOpnum == null)
				cb_getOpnum = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetOpnum);
			return cb_getOpnum;
		}

		/// <summary>
		/// Called from Java. It finds the managed peer for the Java this without taking ownership
		/// of the reference, then reads the managed Opnum so that a subclass's value is returned.
		/// </summary>
		static int n_GetOpnum (IntPtr jnienv, IntPtr native__this)
		{
			global::Jcifs.Dcerpc.DcerpcMessage __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.DcerpcMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Opnum;
		}
#pragma warning restore 0169

		/// <summary>
		/// A managed subclass supplies this value. For a Java object with no managed subclass,
		/// DcerpcMessageInvoker calls getOpnum in Java instead.
		/// </summary>
		public abstract int Opnum {
			// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcMessage']/method[@name='getOpnum' and count(parameter)=0]"
			[Register ("getOpnum", "()I", "GetGetOpnumHandler")] get;
		}

		static Delegate cb_getResult;
#pragma warning disable 0169
		static Delegate GetGetResultHandler ()
		{
			if (cb_getResult == null)
				cb_getResult = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetResult);
			return cb_getResult;
		}

		/// <summary>
		/// Converts the managed Result back into a new local JNI reference, which is what Java
		/// expects as the return value of a native method.
		/// </summary>
		static IntPtr n_GetResult (IntPtr jnienv, IntPtr native__this)
		{
			global::Jcifs.Dcerpc.DcerpcMessage __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.DcerpcMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Result);
		}
#pragma warning restore 0169

		static IntPtr id_getResult;
		/// <summary>
		/// Calls getResult in Java and wraps the returned object as a DcerpcException, taking
		/// ownership of the local reference.
		/// </summary>
		public virtual unsafe global::Jcifs.Dcerpc.DcerpcException Result {
			// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcMessage']/method[@name='getResult' and count(parameter)=0]"
			[Register ("getResult", "()Ljcifs/dcerpc/DcerpcException;", "GetGetResultHandler")]
			get {
				if (id_getResult == IntPtr.Zero)
					id_getResult = JNIEnv.GetMethodID (class_ref, "getResult", "()Ljcifs/dcerpc/DcerpcException;");

			// If GetType() differs from ThresholdType, the object is a managed subclass. A virtual
			// Java call would then reach the Java override that routes back into this property and
			// recurse, so the Java base implementation is called nonvirtually instead, with its
			// method ID looked up again on every such call.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.DcerpcException> (JNIEnv.CallObjectMethod  (Handle, id_getResult), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.DcerpcException> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getResult", "()Ljcifs/dcerpc/DcerpcException;")), JniHandleOwnership.TransferLocalRef);
			}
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
		/// Both the Java this and the buffer argument are borrowed from Java, so neither wrapper
		/// takes ownership of its reference.
		/// </summary>
		static void n_Decode_Ljcifs_dcerpc_ndr_NdrBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Jcifs.Dcerpc.DcerpcMessage __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.DcerpcMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Jcifs.Dcerpc.Ndr.NdrBuffer p0 = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Decode (p0);
		}
#pragma warning restore 0169

		static IntPtr id_decode_Ljcifs_dcerpc_ndr_NdrBuffer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcMessage']/method[@name='decode' and count(parameter)=1 and parameter[1][@type='jcifs.dcerpc.ndr.NdrBuffer']]"
		[Register ("decode", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V", "GetDecode_Ljcifs_dcerpc_ndr_NdrBuffer_Handler")]
		public override unsafe void Decode (global::Jcifs.Dcerpc.Ndr.NdrBuffer p0)
		{
			// Only the virtual path uses this cached ID. The nonvirtual path below looks up its ID
			// again on ThresholdClass.
			if (id_decode_Ljcifs_dcerpc_ndr_NdrBuffer_ == IntPtr.Zero)
				id_decode_Ljcifs_dcerpc_ndr_NdrBuffer_ = JNIEnv.GetMethodID (class_ref, "decode", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V");

			// The argument array has one slot on the stack, valid only for this call, and the
			// buffer's Java handle is placed in it.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);

			// This is the same dispatch rule as in Result: a virtual call for plain wrappers, and
			// a nonvirtual call to Java's decode for managed subclasses.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_decode_Ljcifs_dcerpc_ndr_NdrBuffer_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "decode", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V"), __args);
		}

		static Delegate cb_decode_out_Ljcifs_dcerpc_ndr_NdrBuffer_;
#pragma warning disable 0169
		static Delegate GetDecode_out_Ljcifs_dcerpc_ndr_NdrBuffer_Handler ()
		{
			if (cb_decode_out_Ljcifs_dcerpc_ndr_NdrBuffer_ == null)
				cb_decode_out_Ljcifs_dcerpc_ndr_NdrBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Decode_out_Ljcifs_dcerpc_ndr_NdrBuffer_);
			return cb_decode_out_Ljcifs_dcerpc_ndr_NdrBuffer_;
		}

		/// <summary>
		/// Lets Java's decode_out reach the managed Decode_out, which a subclass or the invoker
		/// must provide.
		/// </summary>
		static void n_Decode_out_Ljcifs_dcerpc_ndr_NdrBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Jcifs.Dcerpc.DcerpcMessage __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.DcerpcMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Jcifs.Dcerpc.Ndr.NdrBuffer p0 = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Decode_out (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcMessage']/method[@name='decode_out' and count(parameter)=1 and parameter[1][@type='jcifs.dcerpc.ndr.NdrBuffer']]"
		[Register ("decode_out", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V", "GetDecode_out_Ljcifs_dcerpc_ndr_NdrBuffer_Handler")]
		public abstract void Decode_out (global::Jcifs.Dcerpc.Ndr.NdrBuffer p0);

		static Delegate cb_encode_Ljcifs_dcerpc_ndr_NdrBuffer_;
#pragma warning disable 0169
		static Delegate GetEncode_Ljcifs_dcerpc_ndr_NdrBuffer_Handler ()
		{
			if (cb_encode_Ljcifs_dcerpc_ndr_NdrBuffer_ == null)
				cb_encode_Ljcifs_dcerpc_ndr_NdrBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Encode_Ljcifs_dcerpc_ndr_NdrBuffer_);
			return cb_encode_Ljcifs_dcerpc_ndr_NdrBuffer_;
		}

		/// <summary>
		/// Routes Java calls to encode into the managed Encode, so a managed override runs instead
		/// of the Java body.
		/// </summary>
		static void n_Encode_Ljcifs_dcerpc_ndr_NdrBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Jcifs.Dcerpc.DcerpcMessage __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.DcerpcMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Jcifs.Dcerpc.Ndr.NdrBuffer p0 = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Encode (p0);
		}
#pragma warning restore 0169

		static IntPtr id_encode_Ljcifs_dcerpc_ndr_NdrBuffer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcMessage']/method[@name='encode' and count(parameter)=1 and parameter[1][@type='jcifs.dcerpc.ndr.NdrBuffer']]"
		[Register ("encode", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V", "GetEncode_Ljcifs_dcerpc_ndr_NdrBuffer_Handler")]
		public override unsafe void Encode (global::Jcifs.Dcerpc.Ndr.NdrBuffer p0)
		{
			if (id_encode_Ljcifs_dcerpc_ndr_NdrBuffer_ == IntPtr.Zero)
				id_encode_Ljcifs_dcerpc_ndr_NdrBuffer_ = JNIEnv.GetMethodID (class_ref, "encode", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V");

			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);

			// A managed subclass that overrides Encode and calls base.Encode lands on the
			// nonvirtual branch, which runs Java's encode rather than calling back into the
			// override.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_encode_Ljcifs_dcerpc_ndr_NdrBuffer_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "encode", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V"), __args);
		}

		static Delegate cb_encode_in_Ljcifs_dcerpc_ndr_NdrBuffer_;
#pragma warning disable 0169
		static Delegate GetEncode_in_Ljcifs_dcerpc_ndr_NdrBuffer_Handler ()
		{
			if (cb_encode_in_Ljcifs_dcerpc_ndr_NdrBuffer_ == null)
				cb_encode_in_Ljcifs_dcerpc_ndr_NdrBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Encode_in_Ljcifs_dcerpc_ndr_NdrBuffer_);
			return cb_encode_in_Ljcifs_dcerpc_ndr_NdrBuffer_;
		}

		/// <summary>
		/// Lets Java's encode_in reach the managed Encode_in, for example when Java's encode calls
		/// encode_in on a managed subclass.
		/// </summary>
		static void n_Encode_in_Ljcifs_dcerpc_ndr_NdrBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Jcifs.Dcerpc.DcerpcMessage __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.DcerpcMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Jcifs.Dcerpc.Ndr.NdrBuffer p0 = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Encode_in (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcMessage']/method[@name='encode_in' and count(parameter)=1 and parameter[1][@type='jcifs.dcerpc.ndr.NdrBuffer']]"
		[Register ("encode_in", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V", "GetEncode_in_Ljcifs_dcerpc_ndr_NdrBuffer_Handler")]
		public abstract void Encode_in (global::Jcifs.Dcerpc.Ndr.NdrBuffer p0);

		static Delegate cb_isFlagSet_I;
#pragma warning disable 0169
		static Delegate GetIsFlagSet_IHandler ()
		{
			if (cb_isFlagSet_I == null)
				cb_isFlagSet_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, bool>) n_IsFlagSet_I);
			return cb_isFlagSet_I;
		}

		/// <summary>
		/// The int argument needs no wrapping. The managed bool is returned to Java as its boolean
		/// result.
		/// </summary>
		static bool n_IsFlagSet_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Jcifs.Dcerpc.DcerpcMessage __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.DcerpcMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsFlagSet (p0);
		}
#pragma warning restore 0169

		static IntPtr id_isFlagSet_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcMessage']/method[@name='isFlagSet' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("isFlagSet", "(I)Z", "GetIsFlagSet_IHandler")]
		public virtual unsafe bool IsFlagSet (int p0)
		{
			// The meaning of the test is decided in Java. p0 is passed through unchanged, for
			// example DcerpcLastFrag (2).
			if (id_isFlagSet_I == IntPtr.Zero)
				id_isFlagSet_I = JNIEnv.GetMethodID (class_ref, "isFlagSet", "(I)Z");

			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);

			// Managed subclasses take the nonvirtual branch so that overriding IsFlagSet and
			// calling the base version does not recurse.
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod  (Handle, id_isFlagSet_I, __args);
			else
				return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isFlagSet", "(I)Z"), __args);
		}

		static Delegate cb_setFlag_I;
#pragma warning disable 0169
		static Delegate GetSetFlag_IHandler ()
		{
			if (cb_setFlag_I == null)
				cb_setFlag_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetFlag_I);
			return cb_setFlag_I;
		}

		/// <summary>
		/// Passes the flag value from a Java setFlag call straight to the managed SetFlag, so a
		/// managed override sees it.
		/// </summary>
		static void n_SetFlag_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Jcifs.Dcerpc.DcerpcMessage __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.DcerpcMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetFlag (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setFlag_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcMessage']/method[@name='setFlag' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setFlag", "(I)V", "GetSetFlag_IHandler")]
		public virtual unsafe void SetFlag (int p0)
		{
			// p0 is sent unchanged to Java's setFlag, which decides how the value is applied to
			// the message.
			if (id_setFlag_I == IntPtr.Zero)
				id_setFlag_I = JNIEnv.GetMethodID (class_ref, "setFlag", "(I)V");

			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);

			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setFlag_I, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setFlag", "(I)V"), __args);
		}

		static Delegate cb_unsetFlag_I;
#pragma warning disable 0169
		static Delegate GetUnsetFlag_IHandler ()
		{
			if (cb_unsetFlag_I == null)
				cb_unsetFlag_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_UnsetFlag_I);
			return cb_unsetFlag_I;
		}

		static void n_UnsetFlag_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Jcifs.Dcerpc.DcerpcMessage __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.DcerpcMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.UnsetFlag (p0);
		}
#pragma warning restore 0169

		static IntPtr id_unsetFlag_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcMessage']/method[@name='unsetFlag' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("unsetFlag", "(I)V", "GetUnsetFlag_IHandler")]
		public virtual unsafe void UnsetFlag (int p0)
		{
			// Mirrors SetFlag: cache the ID, pack the one int argument, then choose a virtual or
			// nonvirtual call by comparing GetType() with ThresholdType.
			if (id_unsetFlag_I == IntPtr.Zero)
				id_unsetFlag_I = JNIEnv.GetMethodID (class_ref, "unsetFlag", "(I)V");

			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);

			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_unsetFlag_I, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "unsetFlag", "(I)V"), __args);
		}
	}
}
