/*
 * Exposes Java DCE/RPC structure classes to .NET on Android through JNI: an outer Rpc class and
 * four nested NdrObject subclasses for a policy handle, a SID, a Unicode string and a UUID. Each
 * property reads or writes one Java field directly. It uses a field ID that is looked up on first
 * access and cached in a static. Encode and Decode pass an NdrBuffer on to the Java method of the
 * same name. A static callback lets Java calls reach a .NET override. Every class resolves its
 * Java class once through class_ref, and its constructors create a Java object only when no handle
 * is bound yet.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Jcifs.Dcerpc {
	/// <summary>
	/// <para>
	/// This holds various structures required for DCE/RPC.
	/// </para>
	/// </summary>
	/// <java-name>
	/// jcifs/dcerpc/rpc
	/// </java-name>
	[global::Android.Runtime.Register ("jcifs/dcerpc/rpc", DoNotGenerateAcw=true)]
	public partial class Rpc : global::Java.Lang.Object {
		/// <summary>
		/// Holds the JNI reference to the Java class jcifs/dcerpc/rpc. It starts as zero, and
		/// class_ref fills it on first use.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Method ID of the Java no-argument constructor. It is looked up the first time an exact
		/// Rpc is constructed and reused afterwards.
		/// </summary>
		static IntPtr id_ctor;

		/// <summary>
		/// JNIEnv.FindClass with a ref argument looks the class up only while java_class_handle is
		/// zero and then returns the stored handle, so later accesses skip the lookup.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("jcifs/dcerpc/rpc", ref java_class_handle);
			}
		}

		/// <summary>
		/// Tells the Java.Lang.Object base which Java class this wrapper is bound to.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Names Rpc itself; the nested classes compare their own ThresholdType with GetType() to
		/// spot .NET subclasses.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (Rpc); }
		}

		/// <summary>
		/// Wraps an existing Java object instead of creating one. transfer says whether this
		/// wrapper takes over the given reference or leaves it with the caller.
		/// </summary>
		protected Rpc (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='rpc']/constructor[@name='rpc' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public Rpc () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A Java peer can already be bound at this point. Creating a second Java object here
			// would leave the first one without its wrapper.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a .NET subclass, the Java type registered for GetType() is instantiated
				// instead of jcifs/dcerpc/rpc, so Java-side virtual calls can reach the subclass's
				// overrides.
				if (GetType () != typeof (Rpc)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V", new JValue[0]),
							JniHandleOwnership.TransferLocalRef);
					// StartCreateInstance only allocates the object. FinishCreateInstance runs the
					// Java constructor after SetHandle has bound this wrapper, so calls made back
					// into .NET during construction find it.
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
				// The constructor ID is fetched once and cached in id_ctor for every later exact
				// Rpc.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// TransferLocalRef hands the local reference from StartCreateInstance over to
				// SetHandle, which then owns and manages it.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor, new JValue[0]),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <java-name>
		/// jcifs/dcerpc/rpc$policy_handle
		/// </java-name>
		[global::Android.Runtime.Register ("jcifs/dcerpc/rpc$policy_handle", DoNotGenerateAcw=true)]
		public partial class Policy_handle : global::Jcifs.Dcerpc.Ndr.NdrObject {
			/// <summary>
			/// Cached JNI field ID of the Java int field type. It stays zero until Type is first
			/// read or written.
			/// </summary>
			static IntPtr type_jfieldId;
			/// <summary>
			/// Cached JNI field ID of the uuid field, whose signature names the nested Java class
			/// rpc$uuid_t.
			/// </summary>
			static IntPtr uuid_jfieldId;

			/// <java-name>
			/// type
			/// </java-name>
			[global::Android.Runtime.Register ("type")]
			public int Type {
				// On first access this looks up the field ID with signature I, a Java int, then
				// reads the field straight from the Java object, so each read returns the current
				// Java value.
				get {
					if (type_jfieldId == IntPtr.Zero)
						type_jfieldId = JNIEnv.GetFieldID (class_ref, "type", "I");
					return JNIEnv.GetIntField (Handle, type_jfieldId);
				}
				set {
					if (type_jfieldId == IntPtr.Zero)
						type_jfieldId = JNIEnv.GetFieldID (class_ref, "type", "I");
					// Stores the value straight into the Java field; any int is accepted.
					JNIEnv.SetField (Handle, type_jfieldId, value);
				}
			}

			/// <java-name>
			/// uuid
			/// </java-name>
			[global::Android.Runtime.Register ("uuid")]
			public global::Jcifs.Dcerpc.Rpc.Uuid_t Uuid {
				// Maps the Java object held in uuid to its Uuid_t wrapper. TransferLocalRef lets
				// GetObject take over the local reference that GetObjectField returned.
				get {
					if (uuid_jfieldId == IntPtr.Zero)
						uuid_jfieldId = JNIEnv.GetFieldID (class_ref, "uuid", "Ljcifs/dcerpc/rpc$uuid_t;");
					return global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Rpc.Uuid_t>(JNIEnv.GetObjectField (Handle, uuid_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (uuid_jfieldId == IntPtr.Zero)
						uuid_jfieldId = JNIEnv.GetFieldID (class_ref, "uuid", "Ljcifs/dcerpc/rpc$uuid_t;");
					// ToLocalJniHandle gives a local reference to value's Java object. Deleting it
					// in finally stops local references from piling up even if SetField throws,
					// while the Java field keeps its own reference.
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, uuid_jfieldId, local_value);
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}

			/// <summary>
			/// Inside Policy_handle, java_class_handle resolves to this class's own static, so
			/// rpc$policy_handle is cached separately from the outer Rpc class.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("jcifs/dcerpc/rpc$policy_handle", ref java_class_handle);
				}
			}

			/// <summary>
			/// Binds this wrapper to rpc$policy_handle, both for the base class and for the
			/// non-virtual calls in Decode and Encode.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Decode and Encode compare GetType() against this to choose between a virtual and a
			/// non-virtual Java call.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (Policy_handle); }
			}

			/// <summary>
			/// Wraps a Java policy handle that already exists rather than allocating a new one.
			/// </summary>
			protected Policy_handle (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Filled by class_ref on first use, and zero until then.
			/// </summary>
			internal static IntPtr java_class_handle;
			/// <summary>
			/// Constructor ID for rpc$policy_handle, kept apart from the outer Rpc's id_ctor.
			/// </summary>
			static IntPtr id_ctor;

			// Metadata.xml XPath constructor reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='rpc.policy_handle']/constructor[@name='rpc.policy_handle' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public Policy_handle () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Nothing is created when a Java peer is already bound to this wrapper.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// A .NET subclass gets its registered Java type created, with the same
					// allocate-then-construct split as in Rpc.
					if (GetType () != typeof (Policy_handle)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "()V", new JValue[0]),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}
					// Looked up once and then reused for every exact Policy_handle.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					// SetHandle takes ownership of the new local reference before the Java
					// constructor runs.
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor, new JValue[0]),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			/// <summary>
			/// Delegate that Java decode calls are routed through. It is built on first request and
			/// then reused.
			/// </summary>
			static Delegate cb_decode_Ljcifs_dcerpc_ndr_NdrBuffer_;
#pragma warning disable 0169
			/// <summary>
			/// This method is named in the Register attribute on Decode. When the Java native
			/// method for decode is bound, the runtime asks this method for the callback, and it
			/// wraps n_Decode with JNINativeWrapper.CreateDelegate only once.
			/// </summary>
			static Delegate GetDecode_Ljcifs_dcerpc_ndr_NdrBuffer_Handler ()
			{
				if (cb_decode_Ljcifs_dcerpc_ndr_NdrBuffer_ == null)
					cb_decode_Ljcifs_dcerpc_ndr_NdrBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Decode_Ljcifs_dcerpc_ndr_NdrBuffer_);
				return cb_decode_Ljcifs_dcerpc_ndr_NdrBuffer_;
			}

			/// <summary>
			/// Runs when Java calls decode on an object whose .NET type overrides Decode. It maps
			/// the Java this and the buffer to wrappers with DoNotTransfer, since both references
			/// belong to the JNI call, then makes a virtual call to the override.
			/// </summary>
			static void n_Decode_Ljcifs_dcerpc_ndr_NdrBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Jcifs.Dcerpc.Rpc.Policy_handle __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Rpc.Policy_handle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Jcifs.Dcerpc.Ndr.NdrBuffer p0 = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.Decode (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID of the Java decode method, cached on its first use.
			/// </summary>
			static IntPtr id_decode_Ljcifs_dcerpc_ndr_NdrBuffer_;
			/// <summary>
			/// Passes the buffer on to the Java decode method of this object.
			/// </summary>
			[global::Android.Runtime.Register ("decode", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V", "GetDecode_Ljcifs_dcerpc_ndr_NdrBuffer_Handler")]
			public unsafe override void Decode (global::Jcifs.Dcerpc.Ndr.NdrBuffer p0)
			{
				if (id_decode_Ljcifs_dcerpc_ndr_NdrBuffer_ == IntPtr.Zero)
					id_decode_Ljcifs_dcerpc_ndr_NdrBuffer_ = JNIEnv.GetMethodID (class_ref, "decode", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V");
				// Stack space for the one argument. The JValue carries p0's Java handle, not the
				// managed object.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// An exact Policy_handle uses a normal virtual call. A subclass that overrides
				// Decode and calls base.Decode also ends up here, and a virtual call would
				// dispatch back into that override and recurse. The non-virtual call instead runs
				// rpc$policy_handle's own decode, with its method ID looked up on each such call.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_decode_Ljcifs_dcerpc_ndr_NdrBuffer_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "decode", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V"), __args);
			}

			/// <summary>
			/// Delegate that Java encode calls are routed through, created lazily as for decode.
			/// </summary>
			static Delegate cb_encode_Ljcifs_dcerpc_ndr_NdrBuffer_;
#pragma warning disable 0169
			/// <summary>
			/// Named in Encode's Register attribute; it supplies the n_Encode callback when the
			/// Java native method is bound.
			/// </summary>
			static Delegate GetEncode_Ljcifs_dcerpc_ndr_NdrBuffer_Handler ()
			{
				if (cb_encode_Ljcifs_dcerpc_ndr_NdrBuffer_ == null)
					cb_encode_Ljcifs_dcerpc_ndr_NdrBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Encode_Ljcifs_dcerpc_ndr_NdrBuffer_);
				return cb_encode_Ljcifs_dcerpc_ndr_NdrBuffer_;
			}

			/// <summary>
			/// Maps the Java this and buffer to wrappers without taking ownership, then makes a
			/// virtual call to Encode so a .NET override runs.
			/// </summary>
			static void n_Encode_Ljcifs_dcerpc_ndr_NdrBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Jcifs.Dcerpc.Rpc.Policy_handle __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Rpc.Policy_handle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Jcifs.Dcerpc.Ndr.NdrBuffer p0 = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.Encode (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID of Java encode, cached after the first call.
			/// </summary>
			static IntPtr id_encode_Ljcifs_dcerpc_ndr_NdrBuffer_;
			[global::Android.Runtime.Register ("encode", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V", "GetEncode_Ljcifs_dcerpc_ndr_NdrBuffer_Handler")]
			public unsafe override void Encode (global::Jcifs.Dcerpc.Ndr.NdrBuffer p0)
			{
				if (id_encode_Ljcifs_dcerpc_ndr_NdrBuffer_ == IntPtr.Zero)
					id_encode_Ljcifs_dcerpc_ndr_NdrBuffer_ = JNIEnv.GetMethodID (class_ref, "encode", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V");
				// One stack slot carrying p0's Java handle as the single argument.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Virtual call for an exact Policy_handle. For a subclass, a non-virtual call to
				// rpc$policy_handle's encode, so that base.Encode inside an override does not loop
				// back into the override.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_encode_Ljcifs_dcerpc_ndr_NdrBuffer_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "encode", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V"), __args);
			}

		}

		/// <java-name>
		/// jcifs/dcerpc/rpc$sid_t
		/// </java-name>
		[global::Android.Runtime.Register ("jcifs/dcerpc/rpc$sid_t", DoNotGenerateAcw=true)]
		public partial class Sid_t : global::Jcifs.Dcerpc.Ndr.NdrObject {
			/// <summary>
			/// Four cached field IDs, one per Java field below, each zero until its property is
			/// first used.
			/// </summary>
			static IntPtr identifier_authority_jfieldId;
			static IntPtr revision_jfieldId;
			static IntPtr sub_authority_jfieldId;
			static IntPtr sub_authority_count_jfieldId;

			/// <java-name>
			/// identifier_authority
			/// </java-name>
			[global::Android.Runtime.Register ("identifier_authority")]
			public global::System.Collections.Generic.IList<byte> IdentifierAuthority {
				// Signature [B is a Java byte array. FromJniHandle presents it as an IList<byte>
				// and takes over the local reference.
				get {
					if (identifier_authority_jfieldId == IntPtr.Zero)
						identifier_authority_jfieldId = JNIEnv.GetFieldID (class_ref, "identifier_authority", "[B");
					return global::Android.Runtime.JavaArray<byte>.FromJniHandle (JNIEnv.GetObjectField (Handle, identifier_authority_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (identifier_authority_jfieldId == IntPtr.Zero)
						identifier_authority_jfieldId = JNIEnv.GetFieldID (class_ref, "identifier_authority", "[B");
					// Turns the list into a Java byte array reference, stores it in the field, and
					// then releases the local reference in finally.
					IntPtr local_value = global::Android.Runtime.JavaArray<byte>.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, identifier_authority_jfieldId, local_value);
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}

			/// <java-name>
			/// revision
			/// </java-name>
			[global::Android.Runtime.Register ("revision")]
			public sbyte Revision {
				// Java byte is signed, hence sbyte here, with a range of -128 to 127. A byte of
				// 200 in unsigned terms reads back as 200 - 256 = -56.
				get {
					if (revision_jfieldId == IntPtr.Zero)
						revision_jfieldId = JNIEnv.GetFieldID (class_ref, "revision", "B");
					return JNIEnv.GetByteField (Handle, revision_jfieldId);
				}
				set {
					if (revision_jfieldId == IntPtr.Zero)
						revision_jfieldId = JNIEnv.GetFieldID (class_ref, "revision", "B");
					JNIEnv.SetField (Handle, revision_jfieldId, value);
				}
			}

			/// <java-name>
			/// sub_authority
			/// </java-name>
			[global::Android.Runtime.Register ("sub_authority")]
			public global::System.Collections.Generic.IList<int> SubAuthority {
				get {
					if (sub_authority_jfieldId == IntPtr.Zero)
						sub_authority_jfieldId = JNIEnv.GetFieldID (class_ref, "sub_authority", "[I");
					return global::Android.Runtime.JavaArray<int>.FromJniHandle (JNIEnv.GetObjectField (Handle, sub_authority_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (sub_authority_jfieldId == IntPtr.Zero)
						sub_authority_jfieldId = JNIEnv.GetFieldID (class_ref, "sub_authority", "[I");
					// Converts and stores the list, then deletes the temporary local reference
					// even if SetField fails.
					IntPtr local_value = global::Android.Runtime.JavaArray<int>.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, sub_authority_jfieldId, local_value);
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}

			/// <java-name>
			/// sub_authority_count
			/// </java-name>
			[global::Android.Runtime.Register ("sub_authority_count")]
			public sbyte SubAuthorityCount {
				// Also a signed Java byte. Setting it does not touch SubAuthority, because the two
				// fields are written independently; matching the count to the array's length is
				// left to the caller.
				get {
					if (sub_authority_count_jfieldId == IntPtr.Zero)
						sub_authority_count_jfieldId = JNIEnv.GetFieldID (class_ref, "sub_authority_count", "B");
					return JNIEnv.GetByteField (Handle, sub_authority_count_jfieldId);
				}
				set {
					if (sub_authority_count_jfieldId == IntPtr.Zero)
						sub_authority_count_jfieldId = JNIEnv.GetFieldID (class_ref, "sub_authority_count", "B");
					JNIEnv.SetField (Handle, sub_authority_count_jfieldId, value);
				}
			}

			/// <summary>
			/// Caches rpc$sid_t in Sid_t's own java_class_handle.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("jcifs/dcerpc/rpc$sid_t", ref java_class_handle);
				}
			}

			/// <summary>
			/// Binds this wrapper to rpc$sid_t, which the non-virtual calls in Decode and Encode
			/// also target.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Compared with GetType() to detect a .NET subclass of Sid_t.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (Sid_t); }
			}

			/// <summary>
			/// Wraps an existing Java SID object instead of allocating one.
			/// </summary>
			protected Sid_t (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// JNI class reference for rpc$sid_t, zero until class_ref first runs.
			/// </summary>
			internal static IntPtr java_class_handle;
			static IntPtr id_ctor;

			// Metadata.xml XPath constructor reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='rpc.sid_t']/constructor[@name='rpc.sid_t' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public Sid_t () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Returns at once when a Java peer is already bound.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// Subclasses instantiate their own registered Java type, so Java virtual calls
					// reach their overrides.
					if (GetType () != typeof (Sid_t)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "()V", new JValue[0]),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}
					// Cached constructor ID for exact Sid_t instances.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor, new JValue[0]),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			/// <summary>
			/// Lazily created delegate for Java decode calls on Sid_t objects.
			/// </summary>
			static Delegate cb_decode_Ljcifs_dcerpc_ndr_NdrBuffer_;
#pragma warning disable 0169
			/// <summary>
			/// Supplies n_Decode as the native callback named in Decode's Register attribute,
			/// building the delegate once.
			/// </summary>
			static Delegate GetDecode_Ljcifs_dcerpc_ndr_NdrBuffer_Handler ()
			{
				if (cb_decode_Ljcifs_dcerpc_ndr_NdrBuffer_ == null)
					cb_decode_Ljcifs_dcerpc_ndr_NdrBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Decode_Ljcifs_dcerpc_ndr_NdrBuffer_);
				return cb_decode_Ljcifs_dcerpc_ndr_NdrBuffer_;
			}

			/// <summary>
			/// Java-to-.NET entry for decode. It resolves both references without taking ownership
			/// and then makes a virtual call to Decode.
			/// </summary>
			static void n_Decode_Ljcifs_dcerpc_ndr_NdrBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Jcifs.Dcerpc.Rpc.Sid_t __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Rpc.Sid_t> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Jcifs.Dcerpc.Ndr.NdrBuffer p0 = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.Decode (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached method ID of rpc$sid_t's decode.
			/// </summary>
			static IntPtr id_decode_Ljcifs_dcerpc_ndr_NdrBuffer_;
			[global::Android.Runtime.Register ("decode", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V", "GetDecode_Ljcifs_dcerpc_ndr_NdrBuffer_Handler")]
			public unsafe override void Decode (global::Jcifs.Dcerpc.Ndr.NdrBuffer p0)
			{
				if (id_decode_Ljcifs_dcerpc_ndr_NdrBuffer_ == IntPtr.Zero)
					id_decode_Ljcifs_dcerpc_ndr_NdrBuffer_ = JNIEnv.GetMethodID (class_ref, "decode", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// A non-virtual call for subclasses stops base.Decode from dispatching back into
				// the override, which would recurse without end.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_decode_Ljcifs_dcerpc_ndr_NdrBuffer_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "decode", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V"), __args);
			}

			/// <summary>
			/// Lazily created delegate for Java encode calls on Sid_t objects.
			/// </summary>
			static Delegate cb_encode_Ljcifs_dcerpc_ndr_NdrBuffer_;
#pragma warning disable 0169
			static Delegate GetEncode_Ljcifs_dcerpc_ndr_NdrBuffer_Handler ()
			{
				if (cb_encode_Ljcifs_dcerpc_ndr_NdrBuffer_ == null)
					cb_encode_Ljcifs_dcerpc_ndr_NdrBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Encode_Ljcifs_dcerpc_ndr_NdrBuffer_);
				return cb_encode_Ljcifs_dcerpc_ndr_NdrBuffer_;
			}

			/// <summary>
			/// Java-to-.NET entry for encode, which makes a virtual call to Encode with the wrapped
			/// buffer.
			/// </summary>
			static void n_Encode_Ljcifs_dcerpc_ndr_NdrBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Jcifs.Dcerpc.Rpc.Sid_t __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Rpc.Sid_t> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Jcifs.Dcerpc.Ndr.NdrBuffer p0 = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.Encode (p0);
			}
#pragma warning restore 0169

			static IntPtr id_encode_Ljcifs_dcerpc_ndr_NdrBuffer_;
			[global::Android.Runtime.Register ("encode", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V", "GetEncode_Ljcifs_dcerpc_ndr_NdrBuffer_Handler")]
			public unsafe override void Encode (global::Jcifs.Dcerpc.Ndr.NdrBuffer p0)
			{
				// Cached method ID of rpc$sid_t's encode.
				if (id_encode_Ljcifs_dcerpc_ndr_NdrBuffer_ == IntPtr.Zero)
					id_encode_Ljcifs_dcerpc_ndr_NdrBuffer_ = JNIEnv.GetMethodID (class_ref, "encode", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Same split as in Decode: a virtual call for the exact type, and a non-virtual
				// call to Sid_t's Java encode for subclasses.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_encode_Ljcifs_dcerpc_ndr_NdrBuffer_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "encode", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V"), __args);
			}

		}

		/// <java-name>
		/// jcifs/dcerpc/rpc$unicode_string
		/// </java-name>
		[global::Android.Runtime.Register ("jcifs/dcerpc/rpc$unicode_string", DoNotGenerateAcw=true)]
		public partial class Unicode_string : global::Jcifs.Dcerpc.Ndr.NdrObject {
			/// <summary>
			/// Cached field IDs for the three Java fields, each zero until first use.
			/// </summary>
			static IntPtr buffer_jfieldId;
			static IntPtr length_jfieldId;
			static IntPtr maximum_length_jfieldId;

			/// <java-name>
			/// buffer
			/// </java-name>
			[global::Android.Runtime.Register ("buffer")]
			public global::System.Collections.Generic.IList<short> Buffer {
				// Signature [S is a Java short array, exposed as IList<short>, with the local
				// reference owned by the result.
				get {
					if (buffer_jfieldId == IntPtr.Zero)
						buffer_jfieldId = JNIEnv.GetFieldID (class_ref, "buffer", "[S");
					return global::Android.Runtime.JavaArray<short>.FromJniHandle (JNIEnv.GetObjectField (Handle, buffer_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (buffer_jfieldId == IntPtr.Zero)
						buffer_jfieldId = JNIEnv.GetFieldID (class_ref, "buffer", "[S");
					// Converts the list to a Java short array, stores it, and deletes the
					// temporary reference in finally.
					IntPtr local_value = global::Android.Runtime.JavaArray<short>.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, buffer_jfieldId, local_value);
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}

			/// <java-name>
			/// length
			/// </java-name>
			[global::Android.Runtime.Register ("length")]
			public short Length {
				// Java short, with a range of -32768 to 32767. A length of 40000 in unsigned terms
				// reads back as 40000 - 65536 = -25536.
				get {
					if (length_jfieldId == IntPtr.Zero)
						length_jfieldId = JNIEnv.GetFieldID (class_ref, "length", "S");
					return JNIEnv.GetShortField (Handle, length_jfieldId);
				}
				set {
					if (length_jfieldId == IntPtr.Zero)
						length_jfieldId = JNIEnv.GetFieldID (class_ref, "length", "S");
					JNIEnv.SetField (Handle, length_jfieldId, value);
				}
			}

			/// <java-name>
			/// maximum_length
			/// </java-name>
			[global::Android.Runtime.Register ("maximum_length")]
			public short MaximumLength {
				// Written independently of Length and Buffer. Nothing here keeps Length at or
				// below MaximumLength or matches either value to Buffer's size.
				get {
					if (maximum_length_jfieldId == IntPtr.Zero)
						maximum_length_jfieldId = JNIEnv.GetFieldID (class_ref, "maximum_length", "S");
					return JNIEnv.GetShortField (Handle, maximum_length_jfieldId);
				}
				set {
					if (maximum_length_jfieldId == IntPtr.Zero)
						maximum_length_jfieldId = JNIEnv.GetFieldID (class_ref, "maximum_length", "S");
					JNIEnv.SetField (Handle, maximum_length_jfieldId, value);
				}
			}

			/// <summary>
			/// Caches rpc$unicode_string in this class's own java_class_handle.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("jcifs/dcerpc/rpc$unicode_string", ref java_class_handle);
				}
			}

			/// <summary>
			/// Java class that this wrapper and its non-virtual Decode and Encode calls are bound
			/// to.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Unicode_string); }
			}

			/// <summary>
			/// Wraps an existing Java Unicode string object.
			/// </summary>
			protected Unicode_string (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			internal static IntPtr java_class_handle;
			static IntPtr id_ctor;

			// Metadata.xml XPath constructor reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='rpc.unicode_string']/constructor[@name='rpc.unicode_string' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public Unicode_string () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// No new Java object is created when a peer is already bound.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// Subclasses get their own registered Java type, allocated first and
					// constructed after SetHandle.
					if (GetType () != typeof (Unicode_string)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "()V", new JValue[0]),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}
					// Constructor ID, fetched once for exact Unicode_string instances.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor, new JValue[0]),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			static Delegate cb_decode_Ljcifs_dcerpc_ndr_NdrBuffer_;
#pragma warning disable 0169
			/// <summary>
			/// Provides n_Decode to the runtime when Java's decode is bound, building the delegate
			/// once.
			/// </summary>
			static Delegate GetDecode_Ljcifs_dcerpc_ndr_NdrBuffer_Handler ()
			{
				if (cb_decode_Ljcifs_dcerpc_ndr_NdrBuffer_ == null)
					cb_decode_Ljcifs_dcerpc_ndr_NdrBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Decode_Ljcifs_dcerpc_ndr_NdrBuffer_);
				return cb_decode_Ljcifs_dcerpc_ndr_NdrBuffer_;
			}

			/// <summary>
			/// Maps the Java this and buffer to wrappers without owning their references, then
			/// dispatches to the Decode override.
			/// </summary>
			static void n_Decode_Ljcifs_dcerpc_ndr_NdrBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Jcifs.Dcerpc.Rpc.Unicode_string __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Rpc.Unicode_string> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Jcifs.Dcerpc.Ndr.NdrBuffer p0 = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.Decode (p0);
			}
#pragma warning restore 0169

			static IntPtr id_decode_Ljcifs_dcerpc_ndr_NdrBuffer_;
			[global::Android.Runtime.Register ("decode", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V", "GetDecode_Ljcifs_dcerpc_ndr_NdrBuffer_Handler")]
			public unsafe override void Decode (global::Jcifs.Dcerpc.Ndr.NdrBuffer p0)
			{
				if (id_decode_Ljcifs_dcerpc_ndr_NdrBuffer_ == IntPtr.Zero)
					id_decode_Ljcifs_dcerpc_ndr_NdrBuffer_ = JNIEnv.GetMethodID (class_ref, "decode", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Exact type: virtual call. Subclass: a non-virtual call to this class's Java
				// decode, so base.Decode does not recurse into the override.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_decode_Ljcifs_dcerpc_ndr_NdrBuffer_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "decode", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V"), __args);
			}

			static Delegate cb_encode_Ljcifs_dcerpc_ndr_NdrBuffer_;
#pragma warning disable 0169
			/// <summary>
			/// Provides n_Encode when Java's encode is bound.
			/// </summary>
			static Delegate GetEncode_Ljcifs_dcerpc_ndr_NdrBuffer_Handler ()
			{
				if (cb_encode_Ljcifs_dcerpc_ndr_NdrBuffer_ == null)
					cb_encode_Ljcifs_dcerpc_ndr_NdrBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Encode_Ljcifs_dcerpc_ndr_NdrBuffer_);
				return cb_encode_Ljcifs_dcerpc_ndr_NdrBuffer_;
			}

			/// <summary>
			/// Java-to-.NET entry for encode on Unicode_string objects.
			/// </summary>
			static void n_Encode_Ljcifs_dcerpc_ndr_NdrBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Jcifs.Dcerpc.Rpc.Unicode_string __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Rpc.Unicode_string> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Jcifs.Dcerpc.Ndr.NdrBuffer p0 = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.Encode (p0);
			}
#pragma warning restore 0169

			static IntPtr id_encode_Ljcifs_dcerpc_ndr_NdrBuffer_;
			[global::Android.Runtime.Register ("encode", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V", "GetEncode_Ljcifs_dcerpc_ndr_NdrBuffer_Handler")]
			public unsafe override void Encode (global::Jcifs.Dcerpc.Ndr.NdrBuffer p0)
			{
				if (id_encode_Ljcifs_dcerpc_ndr_NdrBuffer_ == IntPtr.Zero)
					id_encode_Ljcifs_dcerpc_ndr_NdrBuffer_ = JNIEnv.GetMethodID (class_ref, "encode", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Picks a virtual or non-virtual Java encode call, by the same rule as Decode.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_encode_Ljcifs_dcerpc_ndr_NdrBuffer_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "encode", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V"), __args);
			}

		}

		/// <java-name>
		/// jcifs/dcerpc/rpc$uuid_t
		/// </java-name>
		[global::Android.Runtime.Register ("jcifs/dcerpc/rpc$uuid_t", DoNotGenerateAcw=true)]
		public partial class Uuid_t : global::Jcifs.Dcerpc.Ndr.NdrObject {
			/// <summary>
			/// Six cached field IDs, one per Java field below, each looked up lazily.
			/// </summary>
			static IntPtr clock_seq_hi_and_reserved_jfieldId;
			static IntPtr clock_seq_low_jfieldId;
			static IntPtr node_jfieldId;
			static IntPtr time_hi_and_version_jfieldId;
			static IntPtr time_low_jfieldId;
			static IntPtr time_mid_jfieldId;

			/// <java-name>
			/// clock_seq_hi_and_reserved
			/// </java-name>
			[global::Android.Runtime.Register ("clock_seq_hi_and_reserved")]
			public sbyte ClockSeqHiAndReserved {
				// Signed Java byte, from -128 to 127; an unsigned 0x80 reads back as -128.
				get {
					if (clock_seq_hi_and_reserved_jfieldId == IntPtr.Zero)
						clock_seq_hi_and_reserved_jfieldId = JNIEnv.GetFieldID (class_ref, "clock_seq_hi_and_reserved", "B");
					return JNIEnv.GetByteField (Handle, clock_seq_hi_and_reserved_jfieldId);
				}
				set {
					if (clock_seq_hi_and_reserved_jfieldId == IntPtr.Zero)
						clock_seq_hi_and_reserved_jfieldId = JNIEnv.GetFieldID (class_ref, "clock_seq_hi_and_reserved", "B");
					JNIEnv.SetField (Handle, clock_seq_hi_and_reserved_jfieldId, value);
				}
			}

			/// <java-name>
			/// clock_seq_low
			/// </java-name>
			[global::Android.Runtime.Register ("clock_seq_low")]
			public sbyte ClockSeqLow {
				// Signed Java byte, like ClockSeqHiAndReserved.
				get {
					if (clock_seq_low_jfieldId == IntPtr.Zero)
						clock_seq_low_jfieldId = JNIEnv.GetFieldID (class_ref, "clock_seq_low", "B");
					return JNIEnv.GetByteField (Handle, clock_seq_low_jfieldId);
				}
				set {
					if (clock_seq_low_jfieldId == IntPtr.Zero)
						clock_seq_low_jfieldId = JNIEnv.GetFieldID (class_ref, "clock_seq_low", "B");
					JNIEnv.SetField (Handle, clock_seq_low_jfieldId, value);
				}
			}

			/// <java-name>
			/// node
			/// </java-name>
			[global::Android.Runtime.Register ("node")]
			public global::System.Collections.Generic.IList<byte> Node {
				// Signature [B: the Java byte array comes back as IList<byte> that owns the local
				// reference.
				get {
					if (node_jfieldId == IntPtr.Zero)
						node_jfieldId = JNIEnv.GetFieldID (class_ref, "node", "[B");
					return global::Android.Runtime.JavaArray<byte>.FromJniHandle (JNIEnv.GetObjectField (Handle, node_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (node_jfieldId == IntPtr.Zero)
						node_jfieldId = JNIEnv.GetFieldID (class_ref, "node", "[B");
					// Converts and stores the list, then deletes the local reference even if
					// SetField throws.
					IntPtr local_value = global::Android.Runtime.JavaArray<byte>.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, node_jfieldId, local_value);
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}

			/// <java-name>
			/// time_hi_and_version
			/// </java-name>
			[global::Android.Runtime.Register ("time_hi_and_version")]
			public short TimeHiAndVersion {
				// Java short, from -32768 to 32767.
				get {
					if (time_hi_and_version_jfieldId == IntPtr.Zero)
						time_hi_and_version_jfieldId = JNIEnv.GetFieldID (class_ref, "time_hi_and_version", "S");
					return JNIEnv.GetShortField (Handle, time_hi_and_version_jfieldId);
				}
				set {
					if (time_hi_and_version_jfieldId == IntPtr.Zero)
						time_hi_and_version_jfieldId = JNIEnv.GetFieldID (class_ref, "time_hi_and_version", "S");
					JNIEnv.SetField (Handle, time_hi_and_version_jfieldId, value);
				}
			}

			/// <java-name>
			/// time_low
			/// </java-name>
			[global::Android.Runtime.Register ("time_low")]
			public int TimeLow {
				// Java int, so an unsigned value of 2147483648 reads back as -2147483648.
				get {
					if (time_low_jfieldId == IntPtr.Zero)
						time_low_jfieldId = JNIEnv.GetFieldID (class_ref, "time_low", "I");
					return JNIEnv.GetIntField (Handle, time_low_jfieldId);
				}
				set {
					if (time_low_jfieldId == IntPtr.Zero)
						time_low_jfieldId = JNIEnv.GetFieldID (class_ref, "time_low", "I");
					JNIEnv.SetField (Handle, time_low_jfieldId, value);
				}
			}

			/// <java-name>
			/// time_mid
			/// </java-name>
			[global::Android.Runtime.Register ("time_mid")]
			public short TimeMid {
				// Java short, read and written directly without any range check beyond the type.
				get {
					if (time_mid_jfieldId == IntPtr.Zero)
						time_mid_jfieldId = JNIEnv.GetFieldID (class_ref, "time_mid", "S");
					return JNIEnv.GetShortField (Handle, time_mid_jfieldId);
				}
				set {
					if (time_mid_jfieldId == IntPtr.Zero)
						time_mid_jfieldId = JNIEnv.GetFieldID (class_ref, "time_mid", "S");
					JNIEnv.SetField (Handle, time_mid_jfieldId, value);
				}
			}

			/// <summary>
			/// Caches rpc$uuid_t in Uuid_t's own java_class_handle. Policy_handle's uuid field
			/// signature names this same Java class.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("jcifs/dcerpc/rpc$uuid_t", ref java_class_handle);
				}
			}

			/// <summary>
			/// Java class that this wrapper and the non-virtual Decode and Encode calls are bound
			/// to.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Uuid_t); }
			}

			/// <summary>
			/// Wraps an existing Java UUID object; Policy_handle.Uuid obtains its wrappers through
			/// GetObject.
			/// </summary>
			protected Uuid_t (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			internal static IntPtr java_class_handle;
			static IntPtr id_ctor;

			// Metadata.xml XPath constructor reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='rpc.uuid_t']/constructor[@name='rpc.uuid_t' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public Uuid_t () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Skips creating an object when a Java peer already exists.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// A .NET subclass gets its registered Java type instantiated, so overrides are
					// reachable from Java.
					if (GetType () != typeof (Uuid_t)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "()V", new JValue[0]),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}
					// Constructor ID cached for exact Uuid_t instances.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor, new JValue[0]),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			static Delegate cb_decode_Ljcifs_dcerpc_ndr_NdrBuffer_;
#pragma warning disable 0169
			/// <summary>
			/// Supplies n_Decode as the native callback, created once.
			/// </summary>
			static Delegate GetDecode_Ljcifs_dcerpc_ndr_NdrBuffer_Handler ()
			{
				if (cb_decode_Ljcifs_dcerpc_ndr_NdrBuffer_ == null)
					cb_decode_Ljcifs_dcerpc_ndr_NdrBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Decode_Ljcifs_dcerpc_ndr_NdrBuffer_);
				return cb_decode_Ljcifs_dcerpc_ndr_NdrBuffer_;
			}

			/// <summary>
			/// Java-to-.NET entry for decode: it wraps both references without ownership and then
			/// makes a virtual call to Decode.
			/// </summary>
			static void n_Decode_Ljcifs_dcerpc_ndr_NdrBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Jcifs.Dcerpc.Rpc.Uuid_t __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Rpc.Uuid_t> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Jcifs.Dcerpc.Ndr.NdrBuffer p0 = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.Decode (p0);
			}
#pragma warning restore 0169

			static IntPtr id_decode_Ljcifs_dcerpc_ndr_NdrBuffer_;
			[global::Android.Runtime.Register ("decode", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V", "GetDecode_Ljcifs_dcerpc_ndr_NdrBuffer_Handler")]
			public unsafe override void Decode (global::Jcifs.Dcerpc.Ndr.NdrBuffer p0)
			{
				if (id_decode_Ljcifs_dcerpc_ndr_NdrBuffer_ == IntPtr.Zero)
					id_decode_Ljcifs_dcerpc_ndr_NdrBuffer_ = JNIEnv.GetMethodID (class_ref, "decode", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Exact type: virtual call. Subclass: a non-virtual call to rpc$uuid_t's decode,
				// which avoids recursion through base.Decode.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_decode_Ljcifs_dcerpc_ndr_NdrBuffer_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "decode", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V"), __args);
			}

			static Delegate cb_encode_Ljcifs_dcerpc_ndr_NdrBuffer_;
#pragma warning disable 0169
			/// <summary>
			/// Supplies n_Encode as the native callback, created once.
			/// </summary>
			static Delegate GetEncode_Ljcifs_dcerpc_ndr_NdrBuffer_Handler ()
			{
				if (cb_encode_Ljcifs_dcerpc_ndr_NdrBuffer_ == null)
					cb_encode_Ljcifs_dcerpc_ndr_NdrBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Encode_Ljcifs_dcerpc_ndr_NdrBuffer_);
				return cb_encode_Ljcifs_dcerpc_ndr_NdrBuffer_;
			}

			/// <summary>
			/// Java-to-.NET entry for encode, which dispatches to any Encode override.
			/// </summary>
			static void n_Encode_Ljcifs_dcerpc_ndr_NdrBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Jcifs.Dcerpc.Rpc.Uuid_t __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Rpc.Uuid_t> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Jcifs.Dcerpc.Ndr.NdrBuffer p0 = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.Encode (p0);
			}
#pragma warning restore 0169

			static IntPtr id_encode_Ljcifs_dcerpc_ndr_NdrBuffer_;
			[global::Android.Runtime.Register ("encode", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V", "GetEncode_Ljcifs_dcerpc_ndr_NdrBuffer_Handler")]
			public unsafe override void Encode (global::Jcifs.Dcerpc.Ndr.NdrBuffer p0)
			{
				if (id_encode_Ljcifs_dcerpc_ndr_NdrBuffer_ == IntPtr.Zero)
					id_encode_Ljcifs_dcerpc_ndr_NdrBuffer_ = JNIEnv.GetMethodID (class_ref, "encode", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Same dispatch rule as Decode, applied to the Java encode method of rpc$uuid_t.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_encode_Ljcifs_dcerpc_ndr_NdrBuffer_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "encode", "(Ljcifs/dcerpc/ndr/NdrBuffer;)V"), __args);
			}

		}

	}
}
#pragma warning restore 1591
