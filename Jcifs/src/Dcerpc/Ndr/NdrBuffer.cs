/*
 * Exposes the jCIFS Java class jcifs/dcerpc/ndr/NdrBuffer to managed code by forwarding every
 * property and method over JNI to the Java object behind Handle. Three Java fields (buf, deferred,
 * start) are read and written directly by field ID. The other members call Java methods whose IDs
 * are looked up once and cached in static fields. Each call compares the runtime type with
 * ThresholdType: an exact NdrBuffer uses a virtual JNI call, while a managed subclass uses a
 * non-virtual call on ThresholdClass so the Java implementation runs. The static n_ methods and
 * their Get...Handler factories carry calls the other way, letting Java reach a subclass's managed
 * overrides. Arrays and strings are copied across the boundary, and every local reference this
 * code creates is deleted in a finally block.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Jcifs.Dcerpc.Ndr {
	/// <summary>
	/// Maps the managed type to the Java class name used by JNI. DoNotGenerateAcw marks that no
	/// Java callable wrapper is produced for this type, because the Java class already exists in
	/// the library.
	/// </summary>
	[global::Android.Runtime.Register ("jcifs/dcerpc/ndr/NdrBuffer", DoNotGenerateAcw=true)]
	public class NdrBuffer : global::Java.Lang.Object {

		/// <summary>
		/// JNI field ID for the Java field buf. It stays zero until the first Buf access looks it
		/// up, and both accessors share it afterwards. The descriptor "[B" is JNI notation for a
		/// byte array.
		/// </summary>
		static IntPtr buf_jfieldId;

		[global::Android.Runtime.Register ("buf")]
		public global::System.Collections.Generic.IList<byte> Buf {
			get {
				// Lazy lookup without a lock. Two threads may both see zero and both look up the
				// ID, but they store the same value, so the race only repeats work.
				if (buf_jfieldId == IntPtr.Zero)
					buf_jfieldId = JNIEnv.GetFieldID (class_ref, "buf", "[B");
				// The field value comes back as a local reference. TransferLocalRef gives that
				// reference to the JavaArray wrapper, so this getter does not delete it.
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (JNIEnv.GetObjectField (Handle, buf_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (buf_jfieldId == IntPtr.Zero)
					buf_jfieldId = JNIEnv.GetFieldID (class_ref, "buf", "[B");
				// Turns the list into a new Java byte array held by a local reference. The finally
				// block deletes that reference after the store, even if SetField throws. The Java
				// field keeps its own reference to the array.
				IntPtr native_value = global::Android.Runtime.JavaArray<byte>.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, buf_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Field ID for deferred. The descriptor Ljcifs/dcerpc/ndr/NdrBuffer; types it as another
		/// NdrBuffer, so one buffer can point to a second one.
		/// </summary>
		static IntPtr deferred_jfieldId;

		[global::Android.Runtime.Register ("deferred")]
		public global::Jcifs.Dcerpc.Ndr.NdrBuffer Deferred {
			get {
				if (deferred_jfieldId == IntPtr.Zero)
					deferred_jfieldId = JNIEnv.GetFieldID (class_ref, "deferred", "Ljcifs/dcerpc/ndr/NdrBuffer;");
				// Wraps the object stored in the Java field as a managed NdrBuffer.
				// TransferLocalRef lets the wrapper take ownership of the local reference returned
				// by GetObjectField.
				return global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (JNIEnv.GetObjectField (Handle, deferred_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (deferred_jfieldId == IntPtr.Zero)
					deferred_jfieldId = JNIEnv.GetFieldID (class_ref, "deferred", "Ljcifs/dcerpc/ndr/NdrBuffer;");
				// ToLocalJniHandle yields a fresh local reference to value's Java object. The
				// finally block releases it once the field has been set, so repeated assignments
				// do not pile up local references.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, deferred_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Field ID for start, an int field (descriptor "I"). It is read and written with the
		/// primitive int field calls, which involve no references and need no cleanup.
		/// </summary>
		static IntPtr start_jfieldId;

		[global::Android.Runtime.Register ("start")]
		public int Start {
			get {
				if (start_jfieldId == IntPtr.Zero)
					start_jfieldId = JNIEnv.GetFieldID (class_ref, "start", "I");
				// Reads the int straight from the Java object's field without calling any Java
				// method, so no Java getter logic runs here.
				return JNIEnv.GetIntField (Handle, start_jfieldId);
			}
			set {
				if (start_jfieldId == IntPtr.Zero)
					start_jfieldId = JNIEnv.GetFieldID (class_ref, "start", "I");
				// Writes the int directly into the field, with no managed range check.
				JNIEnv.SetField (Handle, start_jfieldId, value);
			}
		}

		/// <summary>
		/// Handle to the Java class. FindClass fills it on first use through the ref parameter and
		/// returns the cached value afterwards. Every field ID and method ID in this type is
		/// resolved against this class.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("jcifs/dcerpc/ndr/NdrBuffer", ref java_class_handle);
			}
		}

		/// <summary>
		/// Names the Java class that marks where the Java implementation lies. The subclass
		/// branches of every member call methods non-virtually on this class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in every member. A managed subclass makes them differ and
		/// selects the non-virtual branch. Without that branch, a subclass override that calls its
		/// base method would go through Java's virtual dispatch and land back in the override,
		/// looping.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (NdrBuffer); }
		}

		/// <summary>
		/// Wraps an existing Java NdrBuffer. transfer tells whether the wrapper takes over the
		/// given reference (TransferLocalRef) or leaves it with the caller (DoNotTransfer).
		/// GetObject uses this constructor when a Java object reaches managed code.
		/// </summary>
		protected NdrBuffer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached ID of the Java constructor with signature ([BI)V. In JNI notation that is a byte
		/// array and an int, returning void.
		/// </summary>
		static IntPtr id_ctor_arrayBI;
		[global::Android.Runtime.Register (".ctor", "([BI)V", "")]
		public unsafe NdrBuffer (byte[] p0, int p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call passes no handle, so Handle is normally zero here. Handle is already
			// set when Java created the object first and is only attaching its managed peer. In
			// that case a second Java object must not be made, so the constructor returns at once.
			if (Handle != IntPtr.Zero)
				return;

			// Copies p0 into a new Java byte array. The Java constructor works on this copy, not
			// on the managed array.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				// Two stack slots hold the arguments in signature order: the array handle, then
				// p1.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				// A managed subclass is created through the Java type registered for GetType(), so
				// that later virtual calls from Java reach its overrides. StartCreateInstance
				// allocates the object and FinishCreateInstance runs the constructor with the same
				// two arguments.
				if (GetType () != typeof (NdrBuffer)) {
					SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "([BI)V", __args),
						JniHandleOwnership.TransferLocalRef);
					// Completes construction of the subclass instance and returns, skipping the
					// plain NdrBuffer path below.
					JNIEnv.FinishCreateInstance (Handle, "([BI)V", __args);
					return;
				}
				// For an exact NdrBuffer, the constructor ID on the jcifs class is looked up once
				// and reused.
				if (id_ctor_arrayBI == IntPtr.Zero)
					id_ctor_arrayBI = JNIEnv.GetMethodID (class_ref, "<init>", "([BI)V");
				SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_arrayBI, __args),
					JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor on the handle that StartCreateInstance just produced.
				// Both steps use the same argument array.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_arrayBI, __args);
			} finally {
				// Copies the Java array back into p0 and releases the local reference. Any change
				// the Java constructor made to its copy therefore shows up in the caller's array.
				// This runs even when construction throws. With a null p0 nothing is copied or
				// deleted.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}
		/// <summary>
		/// Delegate Java calls for getCapacity on a managed subclass. Keeping it in a static field
		/// stops it from being collected while native code can still call it.
		/// </summary>
		static Delegate cb_getCapacity;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on Capacity. It is called when a managed subclass's
		/// native methods are registered, and it builds the delegate once through
		/// JNINativeWrapper.CreateDelegate, which adapts n_GetCapacity for use as a Java native
		/// method.
		/// </summary>
		static Delegate GetGetCapacityHandler ()
		{
			if (cb_getCapacity == null)
				cb_getCapacity = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetCapacity);
			return cb_getCapacity;
		}

		/// <summary>
		/// Runs when Java calls getCapacity on a managed subclass. It looks up the managed peer of
		/// native__this with DoNotTransfer, because the reference still belongs to Java. It then
		/// returns that peer's Capacity, which may be an override.
		/// </summary>
		static int n_GetCapacity (IntPtr jnienv, IntPtr native__this)
		{
			global::Jcifs.Dcerpc.Ndr.NdrBuffer __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Capacity;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getCapacity, signature ()I: no arguments, int result.
		/// </summary>
		static IntPtr id_getCapacity;
		public virtual unsafe int Capacity {
			// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc.ndr']/class[@name='NdrBuffer']/method[@name='getCapacity' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getCapacity", "()I", "GetGetCapacityHandler")]
			get {
				if (id_getCapacity == IntPtr.Zero)
					id_getCapacity = JNIEnv.GetMethodID (class_ref, "getCapacity", "()I");
				// In the subclass branch, the method ID is fetched from ThresholdClass on every
				// call instead of being cached.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getCapacity);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCapacity", "()I"));
			}
		}

		/// <summary>
		/// Delegate for Java calls to getIndex on a subclass, cached for the same lifetime reason
		/// as cb_getCapacity.
		/// </summary>
		static Delegate cb_getIndex;
#pragma warning disable 0169
		static Delegate GetGetIndexHandler ()
		{
			if (cb_getIndex == null)
				cb_getIndex = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetIndex);
			return cb_getIndex;
		}

		/// <summary>
		/// Java-to-managed path for getIndex. The managed Index value goes back to Java unchanged
		/// as an int.
		/// </summary>
		static int n_GetIndex (IntPtr jnienv, IntPtr native__this)
		{
			global::Jcifs.Dcerpc.Ndr.NdrBuffer __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Index;
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate for setIndex callbacks, typed as an Action because setIndex returns void.
		/// </summary>
		static Delegate cb_setIndex_I;
#pragma warning disable 0169
		static Delegate GetSetIndex_IHandler ()
		{
			if (cb_setIndex_I == null)
				cb_setIndex_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetIndex_I);
			return cb_setIndex_I;
		}

		/// <summary>
		/// Java-to-managed path for setIndex. Java's int arrives as p0 and is applied through the
		/// Index setter, so a managed override of that setter receives it.
		/// </summary>
		static void n_SetIndex_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Jcifs.Dcerpc.Ndr.NdrBuffer __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Index = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Index combines Java's getIndex and setIndex into one property. Each accessor has its own
		/// method ID, Register attribute and handler.
		/// </summary>
		static IntPtr id_getIndex;
		static IntPtr id_setIndex_I;
		public virtual unsafe int Index {
			// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc.ndr']/class[@name='NdrBuffer']/method[@name='getIndex' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getIndex", "()I", "GetGetIndexHandler")]
			get {
				if (id_getIndex == IntPtr.Zero)
					id_getIndex = JNIEnv.GetMethodID (class_ref, "getIndex", "()I");
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getIndex);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getIndex", "()I"));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc.ndr']/class[@name='NdrBuffer']/method[@name='setIndex' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("setIndex", "(I)V", "GetSetIndex_IHandler")]
			set {
				if (id_setIndex_I == IntPtr.Zero)
					id_setIndex_I = JNIEnv.GetMethodID (class_ref, "setIndex", "(I)V");
				// A one-slot argument array on the stack carries the new index. The stackalloc is
				// why this accessor is marked unsafe.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setIndex_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setIndex", "(I)V"), __args);
			}
		}

		/// <summary>
		/// Delegate for getLength callbacks from Java into a managed subclass.
		/// </summary>
		static Delegate cb_getLength;
#pragma warning disable 0169
		static Delegate GetGetLengthHandler ()
		{
			if (cb_getLength == null)
				cb_getLength = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetLength);
			return cb_getLength;
		}

		/// <summary>
		/// Returns the managed Length, which may be overridden, to a Java caller of getLength.
		/// </summary>
		static int n_GetLength (IntPtr jnienv, IntPtr native__this)
		{
			global::Jcifs.Dcerpc.Ndr.NdrBuffer __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Length;
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate for setLength callbacks, typed as an Action for the void result.
		/// </summary>
		static Delegate cb_setLength_I;
#pragma warning disable 0169
		static Delegate GetSetLength_IHandler ()
		{
			if (cb_setLength_I == null)
				cb_setLength_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetLength_I);
			return cb_setLength_I;
		}

		/// <summary>
		/// Applies a length set from Java through the managed setter, so an override of Length sees
		/// every Java-side setLength call.
		/// </summary>
		static void n_SetLength_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Jcifs.Dcerpc.Ndr.NdrBuffer __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Length = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Length follows the same getter and setter pairing as Index, with separate cached IDs for
		/// getLength and setLength.
		/// </summary>
		static IntPtr id_getLength;
		static IntPtr id_setLength_I;
		public virtual unsafe int Length {
			// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc.ndr']/class[@name='NdrBuffer']/method[@name='getLength' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getLength", "()I", "GetGetLengthHandler")]
			get {
				if (id_getLength == IntPtr.Zero)
					id_getLength = JNIEnv.GetMethodID (class_ref, "getLength", "()I");
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getLength);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getLength", "()I"));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc.ndr']/class[@name='NdrBuffer']/method[@name='setLength' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("setLength", "(I)V", "GetSetLength_IHandler")]
			set {
				if (id_setLength_I == IntPtr.Zero)
					id_setLength_I = JNIEnv.GetMethodID (class_ref, "setLength", "(I)V");
				// No managed range check happens. The int, negative values included, goes to
				// setLength unchanged.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setLength_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setLength", "(I)V"), __args);
			}
		}

		/// <summary>
		/// Delegate for getTailSpace callbacks into a managed subclass.
		/// </summary>
		static Delegate cb_getTailSpace;
#pragma warning disable 0169
		static Delegate GetGetTailSpaceHandler ()
		{
			if (cb_getTailSpace == null)
				cb_getTailSpace = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetTailSpace);
			return cb_getTailSpace;
		}

		/// <summary>
		/// Returns the managed TailSpace to a Java caller of getTailSpace.
		/// </summary>
		static int n_GetTailSpace (IntPtr jnienv, IntPtr native__this)
		{
			global::Jcifs.Dcerpc.Ndr.NdrBuffer __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.TailSpace;
		}
#pragma warning restore 0169

		static IntPtr id_getTailSpace;
		/// <summary>
		/// Read-only: only getTailSpace is bound, so this property has no setter and no set
		/// handler.
		/// </summary>
		public virtual int TailSpace {
			// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc.ndr']/class[@name='NdrBuffer']/method[@name='getTailSpace' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getTailSpace", "()I", "GetGetTailSpaceHandler")]
			get {
				if (id_getTailSpace == IntPtr.Zero)
					id_getTailSpace = JNIEnv.GetMethodID (class_ref, "getTailSpace", "()I");
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getTailSpace);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTailSpace", "()I"));
			}
		}

		/// <summary>
		/// Delegate for advance callbacks, with one int argument and no result.
		/// </summary>
		static Delegate cb_advance_I;
#pragma warning disable 0169
		static Delegate GetAdvance_IHandler ()
		{
			if (cb_advance_I == null)
				cb_advance_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_Advance_I);
			return cb_advance_I;
		}

		/// <summary>
		/// Passes Java's advance argument to the managed Advance, which may be an override.
		/// </summary>
		static void n_Advance_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Jcifs.Dcerpc.Ndr.NdrBuffer __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Advance (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for advance, signature (I)V: one int, void result.
		/// </summary>
		static IntPtr id_advance_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc.ndr']/class[@name='NdrBuffer']/method[@name='advance' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("advance", "(I)V", "GetAdvance_IHandler")]
		public virtual unsafe void Advance (int p0)
		{
			if (id_advance_I == IntPtr.Zero)
				id_advance_I = JNIEnv.GetMethodID (class_ref, "advance", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// p0 is forwarded with no managed check on its sign or on the space left in the
			// buffer.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_advance_I, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "advance", "(I)V"), __args);
		}

		/// <summary>
		/// Delegate for the one-argument align callback, which returns int.
		/// </summary>
		static Delegate cb_align_I;
#pragma warning disable 0169
		static Delegate GetAlign_IHandler ()
		{
			if (cb_align_I == null)
				cb_align_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int>) n_Align_I);
			return cb_align_I;
		}

		/// <summary>
		/// Java-to-managed path for align(int). The managed result goes back to Java as the
		/// method's int return value.
		/// </summary>
		static int n_Align_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Jcifs.Dcerpc.Ndr.NdrBuffer __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Align (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for align with signature (I)I. It is cached separately from the two-argument
		/// overload because JNI tells overloads apart by signature.
		/// </summary>
		static IntPtr id_align_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc.ndr']/class[@name='NdrBuffer']/method[@name='align' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("align", "(I)I", "GetAlign_IHandler")]
		public virtual unsafe int Align (int p0)
		{
			if (id_align_I == IntPtr.Zero)
				id_align_I = JNIEnv.GetMethodID (class_ref, "align", "(I)I");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Returns whatever int the Java align(int) produces. The managed side does not compute
			// or adjust the value.
			if (GetType () == ThresholdType)
				return JNIEnv.CallIntMethod  (Handle, id_align_I, __args);
			else
				return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "align", "(I)I"), __args);
		}

		/// <summary>
		/// Delegate for the two-argument align callback, whose second parameter is a Java byte.
		/// </summary>
		static Delegate cb_align_IB;
#pragma warning disable 0169
		static Delegate GetAlign_IBHandler ()
		{
			if (cb_align_IB == null)
				cb_align_IB = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, sbyte, int>) n_Align_IB);
			return cb_align_IB;
		}

		/// <summary>
		/// Java's byte arrives as sbyte and is passed on to the two-argument Align overload, not
		/// the one-argument one.
		/// </summary>
		static int n_Align_IB (IntPtr jnienv, IntPtr native__this, int p0, sbyte p1)
		{
			global::Jcifs.Dcerpc.Ndr.NdrBuffer __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Align (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Signature (IB)I: an int and a Java byte, returning int. Java bytes are signed, so the
		/// second parameter is sbyte. A fill value of 0xFF must be passed as
		/// unchecked((sbyte)0xFF), which is -1.
		/// </summary>
		static IntPtr id_align_IB;
		// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc.ndr']/class[@name='NdrBuffer']/method[@name='align' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='byte']]"
		[global::Android.Runtime.Register ("align", "(IB)I", "GetAlign_IBHandler")]
		public virtual unsafe int Align (int p0, sbyte p1)
		{
			if (id_align_IB == IntPtr.Zero)
				id_align_IB = JNIEnv.GetMethodID (class_ref, "align", "(IB)I");
			// Two stack slots, in signature order: the int p0, then the sbyte p1.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			if (GetType () == ThresholdType)
				return JNIEnv.CallIntMethod  (Handle, id_align_IB, __args);
			else
				return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "align", "(IB)I"), __args);
		}

		/// <summary>
		/// Delegate for dec_ndr_hyper callbacks, returning a 64-bit long.
		/// </summary>
		static Delegate cb_dec_ndr_hyper;
#pragma warning disable 0169
		static Delegate GetDec_ndr_hyperHandler ()
		{
			if (cb_dec_ndr_hyper == null)
				cb_dec_ndr_hyper = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_Dec_ndr_hyper);
			return cb_dec_ndr_hyper;
		}

		/// <summary>
		/// Returns the managed override's 64-bit value to Java as a jlong.
		/// </summary>
		static long n_Dec_ndr_hyper (IntPtr jnienv, IntPtr native__this)
		{
			global::Jcifs.Dcerpc.Ndr.NdrBuffer __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Dec_ndr_hyper ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Signature ()J: the Java method returns a 64-bit long, read through CallLongMethod. This
		/// matches NDR's hyper, which is 8 bytes.
		/// </summary>
		static IntPtr id_dec_ndr_hyper;
		// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc.ndr']/class[@name='NdrBuffer']/method[@name='dec_ndr_hyper' and count(parameter)=0]"
		[global::Android.Runtime.Register ("dec_ndr_hyper", "()J", "GetDec_ndr_hyperHandler")]
		public virtual long Dec_ndr_hyper ()
		{
			if (id_dec_ndr_hyper == IntPtr.Zero)
				id_dec_ndr_hyper = JNIEnv.GetMethodID (class_ref, "dec_ndr_hyper", "()J");
			if (GetType () == ThresholdType)
				return JNIEnv.CallLongMethod  (Handle, id_dec_ndr_hyper);
			else
				return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "dec_ndr_hyper", "()J"));
		}

		/// <summary>
		/// Delegate for dec_ndr_long callbacks.
		/// </summary>
		static Delegate cb_dec_ndr_long;
#pragma warning disable 0169
		static Delegate GetDec_ndr_longHandler ()
		{
			if (cb_dec_ndr_long == null)
				cb_dec_ndr_long = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_Dec_ndr_long);
			return cb_dec_ndr_long;
		}

		/// <summary>
		/// Returns the managed Dec_ndr_long result to a Java caller.
		/// </summary>
		static int n_Dec_ndr_long (IntPtr jnienv, IntPtr native__this)
		{
			global::Jcifs.Dcerpc.Ndr.NdrBuffer __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Dec_ndr_long ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Despite the name, the Java method returns int (()I). This matches NDR's long, which is
		/// 32 bits, not Java's 64-bit long.
		/// </summary>
		static IntPtr id_dec_ndr_long;
		// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc.ndr']/class[@name='NdrBuffer']/method[@name='dec_ndr_long' and count(parameter)=0]"
		[global::Android.Runtime.Register ("dec_ndr_long", "()I", "GetDec_ndr_longHandler")]
		public virtual int Dec_ndr_long ()
		{
			if (id_dec_ndr_long == IntPtr.Zero)
				id_dec_ndr_long = JNIEnv.GetMethodID (class_ref, "dec_ndr_long", "()I");
			if (GetType () == ThresholdType)
				return JNIEnv.CallIntMethod  (Handle, id_dec_ndr_long);
			else
				return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "dec_ndr_long", "()I"));
		}

		/// <summary>
		/// Delegate for dec_ndr_short callbacks.
		/// </summary>
		static Delegate cb_dec_ndr_short;
#pragma warning disable 0169
		static Delegate GetDec_ndr_shortHandler ()
		{
			if (cb_dec_ndr_short == null)
				cb_dec_ndr_short = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_Dec_ndr_short);
			return cb_dec_ndr_short;
		}

		/// <summary>
		/// Returns the managed Dec_ndr_short result to Java as an int.
		/// </summary>
		static int n_Dec_ndr_short (IntPtr jnienv, IntPtr native__this)
		{
			global::Jcifs.Dcerpc.Ndr.NdrBuffer __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Dec_ndr_short ();
		}
#pragma warning restore 0169

		/// <summary>
		/// The result type is int per ()I, so no narrowing to a C# short happens on the managed
		/// side.
		/// </summary>
		static IntPtr id_dec_ndr_short;
		// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc.ndr']/class[@name='NdrBuffer']/method[@name='dec_ndr_short' and count(parameter)=0]"
		[global::Android.Runtime.Register ("dec_ndr_short", "()I", "GetDec_ndr_shortHandler")]
		public virtual int Dec_ndr_short ()
		{
			if (id_dec_ndr_short == IntPtr.Zero)
				id_dec_ndr_short = JNIEnv.GetMethodID (class_ref, "dec_ndr_short", "()I");
			if (GetType () == ThresholdType)
				return JNIEnv.CallIntMethod  (Handle, id_dec_ndr_short);
			else
				return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "dec_ndr_short", "()I"));
		}

		/// <summary>
		/// Delegate for dec_ndr_small callbacks.
		/// </summary>
		static Delegate cb_dec_ndr_small;
#pragma warning disable 0169
		static Delegate GetDec_ndr_smallHandler ()
		{
			if (cb_dec_ndr_small == null)
				cb_dec_ndr_small = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_Dec_ndr_small);
			return cb_dec_ndr_small;
		}

		/// <summary>
		/// Returns the managed Dec_ndr_small result to Java as an int.
		/// </summary>
		static int n_Dec_ndr_small (IntPtr jnienv, IntPtr native__this)
		{
			global::Jcifs.Dcerpc.Ndr.NdrBuffer __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Dec_ndr_small ();
		}
#pragma warning restore 0169

		static IntPtr id_dec_ndr_small;
		// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc.ndr']/class[@name='NdrBuffer']/method[@name='dec_ndr_small' and count(parameter)=0]"
		[global::Android.Runtime.Register ("dec_ndr_small", "()I", "GetDec_ndr_smallHandler")]
		public virtual int Dec_ndr_small ()
		{
			if (id_dec_ndr_small == IntPtr.Zero)
				id_dec_ndr_small = JNIEnv.GetMethodID (class_ref, "dec_ndr_small", "()I");
			if (GetType () == ThresholdType)
				return JNIEnv.CallIntMethod  (Handle, id_dec_ndr_small);
			else
				return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "dec_ndr_small", "()I"));
		}

		/// <summary>
		/// Delegate for dec_ndr_string callbacks. It returns an IntPtr because the Java result is
		/// an object reference.
		/// </summary>
		static Delegate cb_dec_ndr_string;
#pragma warning disable 0169
		static Delegate GetDec_ndr_stringHandler ()
		{
			if (cb_dec_ndr_string == null)
				cb_dec_ndr_string = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Dec_ndr_string);
			return cb_dec_ndr_string;
		}

		/// <summary>
		/// Turns the managed override's string into a new Java string local reference. That
		/// reference becomes the native method's return value, which Java then owns.
		/// </summary>
		static IntPtr n_Dec_ndr_string (IntPtr jnienv, IntPtr native__this)
		{
			global::Jcifs.Dcerpc.Ndr.NdrBuffer __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Dec_ndr_string ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for dec_ndr_string, signature ()Ljava/lang/String;: no arguments, returning a
		/// Java String.
		/// </summary>
		static IntPtr id_dec_ndr_string;
		// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc.ndr']/class[@name='NdrBuffer']/method[@name='dec_ndr_string' and count(parameter)=0]"
		[global::Android.Runtime.Register ("dec_ndr_string", "()Ljava/lang/String;", "GetDec_ndr_stringHandler")]
		public virtual unsafe string Dec_ndr_string ()
		{
			if (id_dec_ndr_string == IntPtr.Zero)
				id_dec_ndr_string = JNIEnv.GetMethodID (class_ref, "dec_ndr_string", "()Ljava/lang/String;");
			// GetString with TransferLocalRef builds the managed string and releases the Java
			// local reference in one step.
			if (GetType () == ThresholdType)
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_dec_ndr_string), JniHandleOwnership.TransferLocalRef);
			else
				return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "dec_ndr_string", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate for derive callbacks, taking an int and returning an object reference.
		/// </summary>
		static Delegate cb_derive_I;
#pragma warning disable 0169
		static Delegate GetDerive_IHandler ()
		{
			if (cb_derive_I == null)
				cb_derive_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_Derive_I);
			return cb_derive_I;
		}

		/// <summary>
		/// The managed Derive result goes back to Java as a new local reference made by
		/// ToLocalJniHandle.
		/// </summary>
		static IntPtr n_Derive_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Jcifs.Dcerpc.Ndr.NdrBuffer __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Derive (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for derive, signature (I)Ljcifs/dcerpc/ndr/NdrBuffer;: one int in, an
		/// NdrBuffer out.
		/// </summary>
		static IntPtr id_derive_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc.ndr']/class[@name='NdrBuffer']/method[@name='derive' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("derive", "(I)Ljcifs/dcerpc/ndr/NdrBuffer;", "GetDerive_IHandler")]
		public virtual unsafe global::Jcifs.Dcerpc.Ndr.NdrBuffer Derive (int p0)
		{
			if (id_derive_I == IntPtr.Zero)
				id_derive_I = JNIEnv.GetMethodID (class_ref, "derive", "(I)Ljcifs/dcerpc/ndr/NdrBuffer;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// The returned object is wrapped as a managed NdrBuffer. TransferLocalRef gives that
			// wrapper the local reference from the call.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (JNIEnv.CallObjectMethod  (Handle, id_derive_I, __args), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "derive", "(I)Ljcifs/dcerpc/ndr/NdrBuffer;"), __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate for enc_ndr_hyper callbacks, which carry a 64-bit argument.
		/// </summary>
		static Delegate cb_enc_ndr_hyper_J;
#pragma warning disable 0169
		static Delegate GetEnc_ndr_hyper_JHandler ()
		{
			if (cb_enc_ndr_hyper_J == null)
				cb_enc_ndr_hyper_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_Enc_ndr_hyper_J);
			return cb_enc_ndr_hyper_J;
		}

		/// <summary>
		/// Passes Java's 64-bit argument to the managed Enc_ndr_hyper.
		/// </summary>
		static void n_Enc_ndr_hyper_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Jcifs.Dcerpc.Ndr.NdrBuffer __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Enc_ndr_hyper (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Signature (J)V: the full 64-bit long travels in one JValue.
		/// </summary>
		static IntPtr id_enc_ndr_hyper_J;
		// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc.ndr']/class[@name='NdrBuffer']/method[@name='enc_ndr_hyper' and count(parameter)=1 and parameter[1][@type='long']]"
		[global::Android.Runtime.Register ("enc_ndr_hyper", "(J)V", "GetEnc_ndr_hyper_JHandler")]
		public virtual unsafe void Enc_ndr_hyper (long p0)
		{
			if (id_enc_ndr_hyper_J == IntPtr.Zero)
				id_enc_ndr_hyper_J = JNIEnv.GetMethodID (class_ref, "enc_ndr_hyper", "(J)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_enc_ndr_hyper_J, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "enc_ndr_hyper", "(J)V"), __args);
		}

		/// <summary>
		/// Delegate for enc_ndr_long callbacks.
		/// </summary>
		static Delegate cb_enc_ndr_long_I;
#pragma warning disable 0169
		static Delegate GetEnc_ndr_long_IHandler ()
		{
			if (cb_enc_ndr_long_I == null)
				cb_enc_ndr_long_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_Enc_ndr_long_I);
			return cb_enc_ndr_long_I;
		}

		/// <summary>
		/// Passes Java's int argument to the managed Enc_ndr_long.
		/// </summary>
		static void n_Enc_ndr_long_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Jcifs.Dcerpc.Ndr.NdrBuffer __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Enc_ndr_long (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Takes an int, signature (I)V, despite the name. This matches the 32-bit NDR long.
		/// </summary>
		static IntPtr id_enc_ndr_long_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc.ndr']/class[@name='NdrBuffer']/method[@name='enc_ndr_long' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("enc_ndr_long", "(I)V", "GetEnc_ndr_long_IHandler")]
		public virtual unsafe void Enc_ndr_long (int p0)
		{
			if (id_enc_ndr_long_I == IntPtr.Zero)
				id_enc_ndr_long_I = JNIEnv.GetMethodID (class_ref, "enc_ndr_long", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_enc_ndr_long_I, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "enc_ndr_long", "(I)V"), __args);
		}

		/// <summary>
		/// Delegate for enc_ndr_referent callbacks, with an object reference and an int.
		/// </summary>
		static Delegate cb_enc_ndr_referent_Ljava_lang_Object_I;
#pragma warning disable 0169
		static Delegate GetEnc_ndr_referent_Ljava_lang_Object_IHandler ()
		{
			if (cb_enc_ndr_referent_Ljava_lang_Object_I == null)
				cb_enc_ndr_referent_Ljava_lang_Object_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_Enc_ndr_referent_Ljava_lang_Object_I);
			return cb_enc_ndr_referent_Ljava_lang_Object_I;
		}

		/// <summary>
		/// Both references come from Java and stay Java's (DoNotTransfer). p0 is wrapped as a plain
		/// Java.Lang.Object, whatever its actual Java class.
		/// </summary>
		static void n_Enc_ndr_referent_Ljava_lang_Object_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Jcifs.Dcerpc.Ndr.NdrBuffer __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Enc_ndr_referent (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for enc_ndr_referent, signature (Ljava/lang/Object;I)V: any Java object plus
		/// an int.
		/// </summary>
		static IntPtr id_enc_ndr_referent_Ljava_lang_Object_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc.ndr']/class[@name='NdrBuffer']/method[@name='enc_ndr_referent' and count(parameter)=2 and parameter[1][@type='java.lang.Object'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("enc_ndr_referent", "(Ljava/lang/Object;I)V", "GetEnc_ndr_referent_Ljava_lang_Object_IHandler")]
		public virtual unsafe void Enc_ndr_referent (global::Java.Lang.Object p0, int p1)
		{
			if (id_enc_ndr_referent_Ljava_lang_Object_I == IntPtr.Zero)
				id_enc_ndr_referent_Ljava_lang_Object_I = JNIEnv.GetMethodID (class_ref, "enc_ndr_referent", "(Ljava/lang/Object;I)V");
			JValue* __args = stackalloc JValue [2];
			// JValue takes p0's Java handle, so p0 has to be a Java-backed object. No temporary
			// reference is made, so none needs deleting.
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_enc_ndr_referent_Ljava_lang_Object_I, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "enc_ndr_referent", "(Ljava/lang/Object;I)V"), __args);
		}

		/// <summary>
		/// Delegate for enc_ndr_short callbacks.
		/// </summary>
		static Delegate cb_enc_ndr_short_I;
#pragma warning disable 0169
		static Delegate GetEnc_ndr_short_IHandler ()
		{
			if (cb_enc_ndr_short_I == null)
				cb_enc_ndr_short_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_Enc_ndr_short_I);
			return cb_enc_ndr_short_I;
		}

		/// <summary>
		/// Passes Java's int argument to the managed Enc_ndr_short.
		/// </summary>
		static void n_Enc_ndr_short_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Jcifs.Dcerpc.Ndr.NdrBuffer __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Enc_ndr_short (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Signature (I)V. The whole int is forwarded, and the managed side does not truncate it to
		/// 16 bits.
		/// </summary>
		static IntPtr id_enc_ndr_short_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc.ndr']/class[@name='NdrBuffer']/method[@name='enc_ndr_short' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("enc_ndr_short", "(I)V", "GetEnc_ndr_short_IHandler")]
		public virtual unsafe void Enc_ndr_short (int p0)
		{
			if (id_enc_ndr_short_I == IntPtr.Zero)
				id_enc_ndr_short_I = JNIEnv.GetMethodID (class_ref, "enc_ndr_short", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_enc_ndr_short_I, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "enc_ndr_short", "(I)V"), __args);
		}

		/// <summary>
		/// Delegate for enc_ndr_small callbacks.
		/// </summary>
		static Delegate cb_enc_ndr_small_I;
#pragma warning disable 0169
		static Delegate GetEnc_ndr_small_IHandler ()
		{
			if (cb_enc_ndr_small_I == null)
				cb_enc_ndr_small_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_Enc_ndr_small_I);
			return cb_enc_ndr_small_I;
		}

		/// <summary>
		/// Passes Java's int argument to the managed Enc_ndr_small.
		/// </summary>
		static void n_Enc_ndr_small_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Jcifs.Dcerpc.Ndr.NdrBuffer __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Enc_ndr_small (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Signature (I)V. The int is forwarded as-is, with no managed clamping to a byte range.
		/// </summary>
		static IntPtr id_enc_ndr_small_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc.ndr']/class[@name='NdrBuffer']/method[@name='enc_ndr_small' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("enc_ndr_small", "(I)V", "GetEnc_ndr_small_IHandler")]
		public virtual unsafe void Enc_ndr_small (int p0)
		{
			if (id_enc_ndr_small_I == IntPtr.Zero)
				id_enc_ndr_small_I = JNIEnv.GetMethodID (class_ref, "enc_ndr_small", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_enc_ndr_small_I, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "enc_ndr_small", "(I)V"), __args);
		}

		/// <summary>
		/// Delegate for enc_ndr_string callbacks, carrying one Java string reference.
		/// </summary>
		static Delegate cb_enc_ndr_string_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetEnc_ndr_string_Ljava_lang_String_Handler ()
		{
			if (cb_enc_ndr_string_Ljava_lang_String_ == null)
				cb_enc_ndr_string_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Enc_ndr_string_Ljava_lang_String_);
			return cb_enc_ndr_string_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the Java string to a managed string without taking its reference, which stays
		/// with the Java caller.
		/// </summary>
		static void n_Enc_ndr_string_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Jcifs.Dcerpc.Ndr.NdrBuffer __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Enc_ndr_string (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for enc_ndr_string, signature (Ljava/lang/String;)V.
		/// </summary>
		static IntPtr id_enc_ndr_string_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc.ndr']/class[@name='NdrBuffer']/method[@name='enc_ndr_string' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("enc_ndr_string", "(Ljava/lang/String;)V", "GetEnc_ndr_string_Ljava_lang_String_Handler")]
		public virtual unsafe void Enc_ndr_string (string p0)
		{
			if (id_enc_ndr_string_Ljava_lang_String_ == IntPtr.Zero)
				id_enc_ndr_string_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "enc_ndr_string", "(Ljava/lang/String;)V");
			// Creates a temporary Java string from p0. The finally block deletes this local
			// reference after the call, whether or not the call throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_enc_ndr_string_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "enc_ndr_string", "(Ljava/lang/String;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate for getBuffer callbacks, returning an array reference.
		/// </summary>
		static Delegate cb_getBuffer;
#pragma warning disable 0169
		static Delegate GetGetBufferHandler ()
		{
			if (cb_getBuffer == null)
				cb_getBuffer = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBuffer);
			return cb_getBuffer;
		}

		/// <summary>
		/// Copies the managed override's byte[] into a new Java array and returns it to Java. Later
		/// changes to the managed array are not seen on the Java side.
		/// </summary>
		static IntPtr n_GetBuffer (IntPtr jnienv, IntPtr native__this)
		{
			global::Jcifs.Dcerpc.Ndr.NdrBuffer __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.GetBuffer ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getBuffer, signature ()[B: no arguments, returning a byte array.
		/// </summary>
		static IntPtr id_getBuffer;
		// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc.ndr']/class[@name='NdrBuffer']/method[@name='getBuffer' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getBuffer", "()[B", "GetGetBufferHandler")]
		public virtual unsafe byte[] GetBuffer ()
		{
			if (id_getBuffer == IntPtr.Zero)
				id_getBuffer = JNIEnv.GetMethodID (class_ref, "getBuffer", "()[B");
			// GetArray copies the Java array into a new managed byte[] and releases the local
			// reference. Writing into the returned array does not change the Java array.
			if (GetType () == ThresholdType)
				return (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getBuffer), JniHandleOwnership.TransferLocalRef, typeof (byte));
			else
				return (byte[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBuffer", "()[B")), JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

		/// <summary>
		/// Delegate for readOctetArray callbacks, taking an array reference and two ints.
		/// </summary>
		static Delegate cb_readOctetArray_arrayBII;
#pragma warning disable 0169
		static Delegate GetReadOctetArray_arrayBIIHandler ()
		{
			if (cb_readOctetArray_arrayBII == null)
				cb_readOctetArray_arrayBII = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int>) n_ReadOctetArray_arrayBII);
			return cb_readOctetArray_arrayBII;
		}

		/// <summary>
		/// Copies the Java array into a managed array and lets the managed override fill it. It
		/// then copies the managed contents back into the Java array so Java sees what was read. p1
		/// and p2 pass through unchanged.
		/// </summary>
		static void n_ReadOctetArray_arrayBII (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
		{
			global::Jcifs.Dcerpc.Ndr.NdrBuffer __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.ReadOctetArray (p0, p1, p2);
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for readOctetArray, signature ([BII)V: a byte array and two ints, void result.
		/// </summary>
		static IntPtr id_readOctetArray_arrayBII;
		// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc.ndr']/class[@name='NdrBuffer']/method[@name='readOctetArray' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[global::Android.Runtime.Register ("readOctetArray", "([BII)V", "GetReadOctetArray_arrayBIIHandler")]
		public virtual unsafe void ReadOctetArray (byte[] p0, int p1, int p2)
		{
			if (id_readOctetArray_arrayBII == IntPtr.Zero)
				id_readOctetArray_arrayBII = JNIEnv.GetMethodID (class_ref, "readOctetArray", "([BII)V");
			// Java fills its own copy of p0, so results reach the caller only through the
			// copy-back in finally. For example, with a 10-byte p0 all 10 bytes are copied out and
			// back, whatever range p1 and p2 select.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_readOctetArray_arrayBII, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "readOctetArray", "([BII)V"), __args);
			} finally {
				// The copy-back sits in finally, so even when the Java call throws, p0 receives
				// whatever the Java side had written to its copy.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// Delegate for reset callbacks, with no arguments and no result.
		/// </summary>
		static Delegate cb_reset;
#pragma warning disable 0169
		static Delegate GetResetHandler ()
		{
			if (cb_reset == null)
				cb_reset = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Reset);
			return cb_reset;
		}

		/// <summary>
		/// Forwards a Java reset call to the managed Reset, which may be an override.
		/// </summary>
		static void n_Reset (IntPtr jnienv, IntPtr native__this)
		{
			global::Jcifs.Dcerpc.Ndr.NdrBuffer __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Reset ();
		}
#pragma warning restore 0169

		static IntPtr id_reset;
		// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc.ndr']/class[@name='NdrBuffer']/method[@name='reset' and count(parameter)=0]"
		[global::Android.Runtime.Register ("reset", "()V", "GetResetHandler")]
		public virtual unsafe void Reset ()
		{
			// Signature ()V. Nothing is passed or returned, and the work happens entirely in the
			// Java method.
			if (id_reset == IntPtr.Zero)
				id_reset = JNIEnv.GetMethodID (class_ref, "reset", "()V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_reset);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "reset", "()V"));
		}

		/// <summary>
		/// Delegate for writeOctetArray callbacks.
		/// </summary>
		static Delegate cb_writeOctetArray_arrayBII;
#pragma warning disable 0169
		static Delegate GetWriteOctetArray_arrayBIIHandler ()
		{
			if (cb_writeOctetArray_arrayBII == null)
				cb_writeOctetArray_arrayBII = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int>) n_WriteOctetArray_arrayBII);
			return cb_writeOctetArray_arrayBII;
		}

		/// <summary>
		/// Java array to managed array, managed override, then managed array back to Java array.
		/// This is the same round trip as the readOctetArray path.
		/// </summary>
		static void n_WriteOctetArray_arrayBII (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
		{
			global::Jcifs.Dcerpc.Ndr.NdrBuffer __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.Ndr.NdrBuffer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.WriteOctetArray (p0, p1, p2);
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for writeOctetArray, signature ([BII)V.
		/// </summary>
		static IntPtr id_writeOctetArray_arrayBII;
		// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc.ndr']/class[@name='NdrBuffer']/method[@name='writeOctetArray' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[global::Android.Runtime.Register ("writeOctetArray", "([BII)V", "GetWriteOctetArray_arrayBIIHandler")]
		public virtual unsafe void WriteOctetArray (byte[] p0, int p1, int p2)
		{
			if (id_writeOctetArray_arrayBII == IntPtr.Zero)
				id_writeOctetArray_arrayBII = JNIEnv.GetMethodID (class_ref, "writeOctetArray", "([BII)V");
			// Marshaled exactly like ReadOctetArray. p0 is copied to a Java array before the call,
			// and in finally it is overwritten from that Java copy after the call.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_writeOctetArray_arrayBII, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "writeOctetArray", "([BII)V"), __args);
			} finally {
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// Managed wrapper for the Java nested class NdrBuffer$Entry, where $ marks a nested class
		/// in JNI names. It has only the handle-wrapping constructor and no members of its own, so
		/// instances come from existing Java objects.
		/// </summary>
		[global::Android.Runtime.Register ("jcifs/dcerpc/ndr/NdrBuffer$Entry", DoNotGenerateAcw=true)]
		public class Entry : global::Java.Lang.Object {
			protected Entry (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}
	}
}
