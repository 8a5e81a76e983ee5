/*
 * Wraps the Java class jcifs/dcerpc/DcerpcHandle so managed code can use it through JNI, and lets
 * Java call back into managed subclasses. Properties read and write the Java object's protected
 * instance fields. Public methods call the matching Java methods. All of these cache their JNI
 * field and method IDs in static fields on first use. Each static n_* method receives a call from
 * Java, finds the managed peer of the Java object and runs its virtual or abstract member. The
 * Get*Handler method named in each Register attribute lazily builds the delegate for that
 * callback.
 */
using System;
using Android.Runtime;

namespace Jcifs.Dcerpc {
	// Metadata.xml XPath class reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcHandle']"
	[global::Android.Runtime.Register ("jcifs/dcerpc/DcerpcHandle", DoNotGenerateAcw=true)]
	public abstract class DcerpcHandle : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcHandle']/field[@name='binding']"
		[Register ("binding")]
		protected DcerpcBinding Binding {
			// Looks up the Java field ID on the first access only and caches it in a static field
			// shared by every instance, because field IDs belong to the class rather than to an
			// object.
			get {
				if (binding_jfieldId == IntPtr.Zero)
					binding_jfieldId = JNIEnv.GetFieldID (class_ref, "binding", "Ljcifs/dcerpc/DcerpcBinding;");
				// GetObjectField returns a new local reference, and TransferLocalRef hands it to
				// GetObject, so no DeleteLocalRef is needed here.
				return GetObject<DcerpcBinding> (JNIEnv.GetObjectField (Handle, binding_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			// Writes the Java field directly, so the change is visible to Java code that reads
			// binding.
			set {
				if (binding_jfieldId == IntPtr.Zero)
					binding_jfieldId = JNIEnv.GetFieldID (class_ref, "binding", "Ljcifs/dcerpc/DcerpcBinding;");
				// The managed value becomes a local JNI reference only for the duration of the
				// SetField call.
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, binding_jfieldId, local_value);
				} finally {
					// Deleting the local reference in finally avoids leaking it when SetField
					// throws; the Java field keeps its own reference to the object, so the stored
					// value stays set.
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}
		/// <summary>
		/// Zero means the ID has not been looked up yet; concurrent first accesses would each store
		/// the same class-level ID.
		/// </summary>
		static IntPtr binding_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcHandle']/field[@name='max_recv']"
		[Register ("max_recv")]
		protected int MaxRecv {
			// Reads a Java int field, so the value comes back as a plain number with no reference
			// to release.
			get {
				if (max_recv_jfieldId == IntPtr.Zero)
					max_recv_jfieldId = JNIEnv.GetFieldID (class_ref, "max_recv", "I");
				return JNIEnv.GetIntField (Handle, max_recv_jfieldId);
			}
			set {
				if (max_recv_jfieldId == IntPtr.Zero)
					max_recv_jfieldId = JNIEnv.GetFieldID (class_ref, "max_recv", "I");
				// A primitive int is stored by value, so unlike the object-typed properties there
				// is no local reference to create or delete.
				JNIEnv.SetField (Handle, max_recv_jfieldId, value);
			}
		}
		/// <summary>
		/// Cached JNI field ID for max_recv, filled on the first get or set.
		/// </summary>
		static IntPtr max_recv_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcHandle']/field[@name='max_xmit']"
		[Register ("max_xmit")]
		protected int MaxXmit {
			get {
				if (max_xmit_jfieldId == IntPtr.Zero)
					max_xmit_jfieldId = JNIEnv.GetFieldID (class_ref, "max_xmit", "I");
				return JNIEnv.GetIntField (Handle, max_xmit_jfieldId);
			}
			set {
				if (max_xmit_jfieldId == IntPtr.Zero)
					max_xmit_jfieldId = JNIEnv.GetFieldID (class_ref, "max_xmit", "I");
				JNIEnv.SetField (Handle, max_xmit_jfieldId, value);
			}
		}
		/// <summary>
		/// Cached JNI field ID for max_xmit, filled on the first get or set.
		/// </summary>
		static IntPtr max_xmit_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcHandle']/field[@name='securityProvider']"
		[Register ("securityProvider")]
		protected IDcerpcSecurityProvider SecurityProvider {
			// The JNI type signature names the Java interface DcerpcSecurityProvider, which
			// managed code sees as IDcerpcSecurityProvider.
			get {
				if (securityProvider_jfieldId == IntPtr.Zero)
					securityProvider_jfieldId = JNIEnv.GetFieldID (class_ref, "securityProvider", "Ljcifs/dcerpc/DcerpcSecurityProvider;");
				// The returned local reference is owned by the new wrapper through
				// TransferLocalRef.
				return GetObject<IDcerpcSecurityProvider> (JNIEnv.GetObjectField (Handle, securityProvider_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (securityProvider_jfieldId == IntPtr.Zero)
					securityProvider_jfieldId = JNIEnv.GetFieldID (class_ref, "securityProvider", "Ljcifs/dcerpc/DcerpcSecurityProvider;");
				// Uses the same pattern as the Binding setter: create a local reference, set the
				// field, and delete the reference in finally.
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, securityProvider_jfieldId, local_value);
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}
		/// <summary>
		/// Cached JNI field ID for securityProvider, filled on the first get or set.
		/// </summary>
		static IntPtr securityProvider_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcHandle']/field[@name='state']"
		[Register ("state")]
		protected int State {
			// Reads the Java int field state as it stands; no range or meaning is enforced on the
			// managed side.
			get {
				if (state_jfieldId == IntPtr.Zero)
					state_jfieldId = JNIEnv.GetFieldID (class_ref, "state", "I");
				return JNIEnv.GetIntField (Handle, state_jfieldId);
			}
			set {
				if (state_jfieldId == IntPtr.Zero)
					state_jfieldId = JNIEnv.GetFieldID (class_ref, "state", "I");
				// Any int is written through unchecked, so Java-side code that reads state sees
				// exactly this value.
				JNIEnv.SetField (Handle, state_jfieldId, value);
			}
		}
		/// <summary>
		/// Cached JNI field ID for state, filled on the first get or set.
		/// </summary>
		static IntPtr state_jfieldId;

		/// <summary>
		/// Holds the global class reference that FindClass fills through its ref parameter on first
		/// use.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// Every field, method and constructor lookup in this class goes through this
				// property, so the class is resolved once and then reused.
				return JNIEnv.FindClass ("jcifs/dcerpc/DcerpcHandle", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType together select the dispatch path in every non-abstract
		/// method below.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// When the runtime type equals this value, calls use ordinary virtual JNI dispatch. For a
		/// managed subclass such as MyHandle, GetType() is MyHandle, which differs from
		/// DcerpcHandle. Calls then go nonvirtually to the Java implementation in ThresholdClass,
		/// so they do not loop back into the managed override through the n_* callbacks.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (DcerpcHandle); }
		}

		/// <summary>
		/// Used when wrapping a Java object that already exists; transfer states whether this
		/// wrapper takes ownership of javaReference.
		/// </summary>
		protected DcerpcHandle (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached method ID of the Java no-argument constructor, used only by the branch that
		/// builds this exact class.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcHandle']/constructor[@name='DcerpcHandle' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe DcerpcHandle () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when a handle is already attached, so a second Java object is never
			// created for the same managed instance.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a managed subclass, the Java object is created from the Java type registered
				// for GetType(). The object is allocated and attached with SetHandle before
				// FinishCreateInstance runs its ()V constructor, so the managed peer already
				// exists if that constructor calls overridden methods.
				if (GetType () != typeof (DcerpcHandle)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Cached callback delegate for getPrincipal, created once by GetGetPrincipalHandler.
		/// </summary>
		static Delegate cb_getPrincipal;
#pragma warning disable 0169
		/// <summary>
		/// Named as the connector in the Register attribute on Principal, so this handler supplies
		/// the native entry point when Java calls getPrincipal on a managed subclass.
		/// </summary>
		static Delegate GetGetPrincipalHandler ()
		{
			// JNINativeWrapper.CreateDelegate wraps n_GetPrincipal so Java can call it as a native
			// method; the wrapper is built once and reused.
			if (cb_getPrincipal == null)
				cb_getPrincipal = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPrincipal);
			return cb_getPrincipal;
		}

		static IntPtr n_GetPrincipal (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because native__this belongs to the Java caller, so the lookup
			// must not take ownership of it.
			global::Jcifs.Dcerpc.DcerpcHandle __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.DcerpcHandle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns a new local reference to the principal, which the Java caller then owns.
			return JNIEnv.ToLocalJniHandle (__this.Principal);
		}
#pragma warning restore 0169

		static IntPtr id_getPrincipal;
		/// <summary>
		/// Virtual, so a managed subclass can override it; Java calls then reach the override
		/// through n_GetPrincipal.
		/// </summary>
		public virtual unsafe global::Java.Security.IPrincipal Principal {
			// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcHandle']/method[@name='getPrincipal' and count(parameter)=0]"
			[Register ("getPrincipal", "()Ljava/security/Principal;", "GetGetPrincipalHandler")]
			get {
				if (id_getPrincipal == IntPtr.Zero)
					id_getPrincipal = JNIEnv.GetMethodID (class_ref, "getPrincipal", "()Ljava/security/Principal;");
				// On the nonvirtual path the method ID is looked up on ThresholdClass on every
				// call instead of being read from id_getPrincipal.
				if (GetType () == ThresholdType)
					return GetObject<global::Java.Security.IPrincipal> (JNIEnv.CallObjectMethod  (Handle, id_getPrincipal), JniHandleOwnership.TransferLocalRef);
				else
					return GetObject<global::Java.Security.IPrincipal> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPrincipal", "()Ljava/security/Principal;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getServer;
#pragma warning disable 0169
		static Delegate GetGetServerHandler ()
		{
			if (cb_getServer == null)
				cb_getServer = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetServer);
			return cb_getServer;
		}

		static IntPtr n_GetServer (IntPtr jnienv, IntPtr native__this)
		{
			global::Jcifs.Dcerpc.DcerpcHandle __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.DcerpcHandle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString turns the managed string into a Java String local reference that the Java
			// caller receives.
			return JNIEnv.NewString (__this.Server);
		}
#pragma warning restore 0169

		static IntPtr id_getServer;
		/// <summary>
		/// The string returned by Java is converted to a managed string, and its local reference is
		/// released through TransferLocalRef.
		/// </summary>
		public virtual unsafe string Server {
			// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcHandle']/method[@name='getServer' and count(parameter)=0]"
			[Register ("getServer", "()Ljava/lang/String;", "GetGetServerHandler")]
			get {
				// The method ID is cached on the first call and is used only when the virtual path
				// is taken.
				if (id_getServer == IntPtr.Zero)
					id_getServer = JNIEnv.GetMethodID (class_ref, "getServer", "()Ljava/lang/String;");
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getServer), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getServer", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_bind;
#pragma warning disable 0169
		static Delegate GetBindHandler ()
		{
			if (cb_bind == null)
				cb_bind = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Bind);
			return cb_bind;
		}

		/// <summary>
		/// Runs when Java calls bind on an object whose managed peer overrides Bind.
		/// </summary>
		static void n_Bind (IntPtr jnienv, IntPtr native__this)
		{
			global::Jcifs.Dcerpc.DcerpcHandle __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.DcerpcHandle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The call goes to the managed virtual method, so an override runs and the base
			// version calls back into Java.
			__this.Bind ();
		}
#pragma warning restore 0169

		static IntPtr id_bind;
		// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcHandle']/method[@name='bind' and count(parameter)=0]"
		[Register ("bind", "()V", "GetBindHandler")]
		public virtual unsafe void Bind ()
		{
			if (id_bind == IntPtr.Zero)
				id_bind = JNIEnv.GetMethodID (class_ref, "bind", "()V");
			// For the exact type the Java method is called virtually; for a managed subclass the
			// Java base implementation is called directly, so calling base.Bind() from an override
			// does not recurse.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_bind);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "bind", "()V"));
		}

		/// <summary>
		/// Cached callback delegate for close. Close is abstract here, so Java reaches the managed
		/// subclass's implementation through this delegate.
		/// </summary>
		static Delegate cb_close;
#pragma warning disable 0169
		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
			return cb_close;
		}

		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::Jcifs.Dcerpc.DcerpcHandle __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.DcerpcHandle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Dispatches to whichever concrete Close the managed peer provides.
			__this.Close ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcHandle']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()V", "GetCloseHandler")]
		public abstract void Close ();

		static Delegate cb_doReceiveFragment_arrayBZ;
#pragma warning disable 0169
		static Delegate GetDoReceiveFragment_arrayBZHandler ()
		{
			if (cb_doReceiveFragment_arrayBZ == null)
				cb_doReceiveFragment_arrayBZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool>) n_DoReceiveFragment_arrayBZ);
			return cb_doReceiveFragment_arrayBZ;
		}

		/// <summary>
		/// Bridges Java's doReceiveFragment(byte[], boolean) to the abstract managed
		/// DoReceiveFragment.
		/// </summary>
		static void n_DoReceiveFragment_arrayBZ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			global::Jcifs.Dcerpc.DcerpcHandle __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.DcerpcHandle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetArray copies the Java array into a new managed array, so the override works on a
			// copy and not on the Java buffer.
			byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.DoReceiveFragment (p0, p1);
			// Copies the managed array back into the Java array after the call, so bytes the
			// override writes reach the Java caller. For example, if it fills p0[0..9], those ten
			// bytes appear in native_p0. A null Java array gives a null p0, and no copy is made.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcHandle']/method[@name='doReceiveFragment' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='boolean']]"
		[Register ("doReceiveFragment", "([BZ)V", "GetDoReceiveFragment_arrayBZHandler")]
		protected abstract void DoReceiveFragment (byte[] p0, bool p1);

		static Delegate cb_doSendFragment_arrayBIIZ;
#pragma warning disable 0169
		static Delegate GetDoSendFragment_arrayBIIZHandler ()
		{
			if (cb_doSendFragment_arrayBIIZ == null)
				cb_doSendFragment_arrayBIIZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int, bool>) n_DoSendFragment_arrayBIIZ);
			return cb_doSendFragment_arrayBIIZ;
		}

		/// <summary>
		/// Bridges Java's doSendFragment(byte[], int, int, boolean) to the abstract managed
		/// DoSendFragment; the ints and the boolean pass through as values.
		/// </summary>
		static void n_DoSendFragment_arrayBIIZ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2, bool p3)
		{
			global::Jcifs.Dcerpc.DcerpcHandle __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.DcerpcHandle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The byte array is copied into managed memory before the call and copied back
			// afterwards, so changes made by the override reach the Java array.
			byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.DoSendFragment (p0, p1, p2, p3);
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcHandle']/method[@name='doSendFragment' and count(parameter)=4 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='boolean']]"
		[Register ("doSendFragment", "([BIIZ)V", "GetDoSendFragment_arrayBIIZHandler")]
		protected abstract void DoSendFragment (byte[] p0, int p1, int p2, bool p3);

		static IntPtr id_parseBinding_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcHandle']/method[@name='parseBinding' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("parseBinding", "(Ljava/lang/String;)Ljcifs/dcerpc/DcerpcBinding;", "")]
		protected static unsafe DcerpcBinding ParseBinding (string p0)
		{
			// Static Java method, so it is called on the class reference with no instance and no
			// virtual or nonvirtual choice.
			if (id_parseBinding_Ljava_lang_String_ == IntPtr.Zero)
				id_parseBinding_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "parseBinding", "(Ljava/lang/String;)Ljcifs/dcerpc/DcerpcBinding;");
			// The Java string created from p0 is a local reference owned by this method.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// The argument array lives on the stack and is released when the method returns,
				// which is enough because the JNI call reads it synchronously.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// The returned DcerpcBinding local reference is handed to the wrapper through
				// TransferLocalRef.
				return GetObject<global::Jcifs.Dcerpc.DcerpcBinding> (JNIEnv.CallStaticObjectMethod  (class_ref, id_parseBinding_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes the argument string in finally, so it is released even when parseBinding
				// throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_sendrecv_Ljcifs_dcerpc_DcerpcMessage_;
#pragma warning disable 0169
		static Delegate GetSendrecv_Ljcifs_dcerpc_DcerpcMessage_Handler ()
		{
			if (cb_sendrecv_Ljcifs_dcerpc_DcerpcMessage_ == null)
				cb_sendrecv_Ljcifs_dcerpc_DcerpcMessage_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Sendrecv_Ljcifs_dcerpc_DcerpcMessage_);
			return cb_sendrecv_Ljcifs_dcerpc_DcerpcMessage_;
		}

		static void n_Sendrecv_Ljcifs_dcerpc_DcerpcMessage_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Jcifs.Dcerpc.DcerpcHandle __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.DcerpcHandle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the incoming message reference without taking ownership, since the Java caller
			// still owns native_p0.
			global::Jcifs.Dcerpc.DcerpcMessage p0 = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.DcerpcMessage> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The same message object goes to the managed Sendrecv, so changes it makes to the
			// message are changes to the Java object.
			__this.Sendrecv (p0);
		}
#pragma warning restore 0169

		static IntPtr id_sendrecv_Ljcifs_dcerpc_DcerpcMessage_;
		// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcHandle']/method[@name='sendrecv' and count(parameter)=1 and parameter[1][@type='jcifs.dcerpc.DcerpcMessage']]"
		[Register ("sendrecv", "(Ljcifs/dcerpc/DcerpcMessage;)V", "GetSendrecv_Ljcifs_dcerpc_DcerpcMessage_Handler")]
		public virtual unsafe void Sendrecv (global::Jcifs.Dcerpc.DcerpcMessage p0)
		{
			if (id_sendrecv_Ljcifs_dcerpc_DcerpcMessage_ == IntPtr.Zero)
				id_sendrecv_Ljcifs_dcerpc_DcerpcMessage_ = JNIEnv.GetMethodID (class_ref, "sendrecv", "(Ljcifs/dcerpc/DcerpcMessage;)V");
			// One JValue carries the message, which is passed as its Java reference.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Uses the same dispatch rule as Bind, which keeps a managed override that calls
			// base.Sendrecv from recursing through n_Sendrecv.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_sendrecv_Ljcifs_dcerpc_DcerpcMessage_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "sendrecv", "(Ljcifs/dcerpc/DcerpcMessage;)V"), __args);
		}

		static Delegate cb_setDcerpcSecurityProvider_Ljcifs_dcerpc_DcerpcSecurityProvider_;
#pragma warning disable 0169
		static Delegate GetSetDcerpcSecurityProvider_Ljcifs_dcerpc_DcerpcSecurityProvider_Handler ()
		{
			if (cb_setDcerpcSecurityProvider_Ljcifs_dcerpc_DcerpcSecurityProvider_ == null)
				cb_setDcerpcSecurityProvider_Ljcifs_dcerpc_DcerpcSecurityProvider_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDcerpcSecurityProvider_Ljcifs_dcerpc_DcerpcSecurityProvider_);
			return cb_setDcerpcSecurityProvider_Ljcifs_dcerpc_DcerpcSecurityProvider_;
		}

		static void n_SetDcerpcSecurityProvider_Ljcifs_dcerpc_DcerpcSecurityProvider_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Jcifs.Dcerpc.DcerpcHandle __this = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.DcerpcHandle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The provider is wrapped through the IDcerpcSecurityProvider interface type, without
			// ownership of the caller's reference.
			global::Jcifs.Dcerpc.IDcerpcSecurityProvider p0 = global::Java.Lang.Object.GetObject<global::Jcifs.Dcerpc.IDcerpcSecurityProvider> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetDcerpcSecurityProvider (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setDcerpcSecurityProvider_Ljcifs_dcerpc_DcerpcSecurityProvider_;
		// Metadata.xml XPath method reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcHandle']/method[@name='setDcerpcSecurityProvider' and count(parameter)=1 and parameter[1][@type='jcifs.dcerpc.DcerpcSecurityProvider']]"
		[Register ("setDcerpcSecurityProvider", "(Ljcifs/dcerpc/DcerpcSecurityProvider;)V", "GetSetDcerpcSecurityProvider_Ljcifs_dcerpc_DcerpcSecurityProvider_Handler")]
		public virtual unsafe void SetDcerpcSecurityProvider (global::Jcifs.Dcerpc.IDcerpcSecurityProvider p0)
		{
			if (id_setDcerpcSecurityProvider_Ljcifs_dcerpc_DcerpcSecurityProvider_ == IntPtr.Zero)
				id_setDcerpcSecurityProvider_Ljcifs_dcerpc_DcerpcSecurityProvider_ = JNIEnv.GetMethodID (class_ref, "setDcerpcSecurityProvider", "(Ljcifs/dcerpc/DcerpcSecurityProvider;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setDcerpcSecurityProvider_Ljcifs_dcerpc_DcerpcSecurityProvider_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDcerpcSecurityProvider", "(Ljcifs/dcerpc/DcerpcSecurityProvider;)V"), __args);
		}

		// The following are fields from: jcifs.dcerpc.DcerpcHandle

		public static class InterfaceConsts {
			// Metadata.xml XPath field reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcHandle']/interface[@name='IDcerpcConstants']/field[@name='DCERPC_CONC_MPX']"
			[Register ("DCERPC_CONC_MPX")]
			public const int DcerpcConcMpx = 16;

			// Metadata.xml XPath field reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcHandle']/interface[@name='IDcerpcConstants']/field[@name='DCERPC_DID_NOT_EXECUTE']"
			[Register ("DCERPC_DID_NOT_EXECUTE")]
			public const int DcerpcDidNotExecute = 32;

			// Metadata.xml XPath field reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcHandle']/interface[@name='IDcerpcConstants']/field[@name='DCERPC_FIRST_FRAG']"
			[Register ("DCERPC_FIRST_FRAG")]
			public const int DcerpcFirstFrag = 1;

			// Metadata.xml XPath field reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcHandle']/interface[@name='IDcerpcConstants']/field[@name='DCERPC_LAST_FRAG']"
			[Register ("DCERPC_LAST_FRAG")]
			public const int DcerpcLastFrag = 2;

			// Metadata.xml XPath field reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcHandle']/interface[@name='IDcerpcConstants']/field[@name='DCERPC_MAYBE']"
			[Register ("DCERPC_MAYBE")]
			public const int DcerpcMaybe = 64;

			// Metadata.xml XPath field reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcHandle']/interface[@name='IDcerpcConstants']/field[@name='DCERPC_OBJECT_UUID']"
			[Register ("DCERPC_OBJECT_UUID")]
			public const int DcerpcObjectUuid = 128;

			// Metadata.xml XPath field reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcHandle']/interface[@name='IDcerpcConstants']/field[@name='DCERPC_PENDING_CANCEL']"
			[Register ("DCERPC_PENDING_CANCEL")]
			public const int DcerpcPendingCancel = 4;

			// Metadata.xml XPath field reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcHandle']/interface[@name='IDcerpcConstants']/field[@name='DCERPC_RESERVED_1']"
			[Register ("DCERPC_RESERVED_1")]
			public const int DcerpcReserved1 = 8;

			/// <summary>
			/// The constants above are compile-time values, each a distinct single bit, so they can
			/// be combined with bitwise OR. This UUID is a Java object instead, so it is read from
			/// a static field of the Java class DcerpcConstants at run time.
			/// </summary>
			static IntPtr DCERPC_UUID_SYNTAX_NDR_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='jcifs.dcerpc']/class[@name='DcerpcHandle']/interface[@name='IDcerpcConstants']/field[@name='DCERPC_UUID_SYNTAX_NDR']"
			[Register ("DCERPC_UUID_SYNTAX_NDR")]
			public static global::Jcifs.Dcerpc.UUID DcerpcUuidSyntaxNdr {
				// Each read fetches the static field from Java and returns a wrapper around the
				// current reference.
				get {
					if (DCERPC_UUID_SYNTAX_NDR_jfieldId == IntPtr.Zero)
						DCERPC_UUID_SYNTAX_NDR_jfieldId = JNIEnv.GetStaticFieldID (DcerpcConstants.class_ref, "DCERPC_UUID_SYNTAX_NDR", "Ljcifs/dcerpc/UUID;");
					// The static field is read from DcerpcConstants.class_ref, not from the
					// DcerpcHandle class reference, and the local reference it returns is owned by
					// the wrapper.
					return GetObject<global::Jcifs.Dcerpc.UUID> (JNIEnv.GetStaticObjectField (DcerpcConstants.class_ref, DCERPC_UUID_SYNTAX_NDR_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}
		}
	}
}
