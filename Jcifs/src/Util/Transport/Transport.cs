/*
 * Exposes a Java transport object to managed code over JNI and lets managed subclasses supply its
 * abstract steps. Public calls such as Connect, Disconnect, Run and Sendrecv look up a Java method
 * ID once, pack their arguments into JValue slots and call into Java. Readn hands a stream and
 * byte array to the static Java readn and copies the array back. In the other direction, each
 * Get...Handler builds one delegate, and its n_ method turns the raw Java this pointer back into
 * the managed Transport and calls the matching managed member, which is how Java reaches overrides
 * of DoConnect, DoSend, DoRecv, MakeKey, PeekKey and the rest. Method IDs, the field ID and the
 * class handle live in static fields shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using Jcifs.Util.Transport;

namespace Jcifs.Util.Transport
{
    // Metadata.xml XPath class reference: path="/api/package[@name='jcifs.util.transport']/class[@name='Transport']"
    [Register ("jcifs/util/transport/Transport", DoNotGenerateAcw=true)]
    public abstract class Transport : global::Java.Lang.Object, global::Java.Lang.IRunnable {
        // Metadata.xml XPath field reference: path="/api/package[@name='jcifs.util.transport']/class[@name='Transport']/field[@name='response_map']"
        [Register ("response_map")]
        protected global::System.Collections.IDictionary ResponseMap {
            // Looks up the HashMap field ID on first use and caches it in response_map_jfieldId,
            // so later reads skip the lookup.
            get {
                if (response_map_jfieldId == IntPtr.Zero)
                    response_map_jfieldId = JNIEnv.GetFieldID (class_ref, "response_map", "Ljava/util/HashMap;");
                // TransferLocalRef hands the local reference from GetObjectField to the returned
                // JavaDictionary, so the caller has no JNI reference to release.
                return global::Android.Runtime.JavaDictionary.FromJniHandle (JNIEnv.GetObjectField (Handle, response_map_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (response_map_jfieldId == IntPtr.Zero)
                    response_map_jfieldId = JNIEnv.GetFieldID (class_ref, "response_map", "Ljava/util/HashMap;");
                // ToLocalJniHandle yields a local reference that this setter owns; it is only
                // needed for the duration of SetField.
                IntPtr native_value = global::Android.Runtime.JavaDictionary.ToLocalJniHandle (value);
                try {
                    JNIEnv.SetField (Handle, response_map_jfieldId, native_value);
                } finally {
                    // Runs in finally so the local reference is released even if SetField throws;
                    // the Java field keeps its own reference to the stored object.
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }
        /// <summary>
        /// Cached JNI field ID for response_map; zero means it has not been looked up yet.
        /// </summary>
        static IntPtr response_map_jfieldId;

        internal static IntPtr class_ref {
            get {
                // FindClass fills java_class_handle through the ref argument on first use and
                // returns it afterwards, so every member shares one class handle.
                return JNIEnv.FindClass ("jcifs/util/transport/Transport", ref java_class_handle);
            }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType mark where virtual dispatch stops; Connect, Disconnect,
        /// Run and Sendrecv compare GetType() with ThresholdType to choose a virtual or a
        /// nonvirtual Java call.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (Transport); }
        }

        internal static IntPtr java_class_handle;

        /// <summary>
        /// Used when the runtime wraps an already existing Java object; transfer says whether this
        /// wrapper takes ownership of javaReference.
        /// </summary>
        protected Transport (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        // Metadata.xml XPath constructor reference: path="/api/package[@name='jcifs.util.transport']/class[@name='Transport']/constructor[@name='Transport' and count(parameter)=0]"
        [Register (".ctor", "()V", "")]
        public Transport () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A nonzero Handle means a Java object is already attached to this instance, so a
            // second Java instance must not be created.
            if (Handle != IntPtr.Zero)
                return;

            // For a managed subclass the Java object is created from that subclass's own type, so
            // Java calls to the abstract methods land in its overrides.
            if (GetType () != typeof (Transport)) {
                SetHandle (
                    JNIEnv.StartCreateInstance (GetType (), "()V"),
                    JniHandleOwnership.TransferLocalRef);
                // Runs the Java no-argument constructor only after SetHandle has tied the new
                // handle to this instance, so callbacks made during construction can find it.
                JNIEnv.FinishCreateInstance (Handle, "()V");
                return;
            }
            if (id_ctor == IntPtr.Zero)
                id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
            SetHandle (
                JNIEnv.StartCreateInstance (class_ref, id_ctor),
                JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
        }

        static IntPtr id_ctor;

        static Delegate cb_connect_J;
#pragma warning disable 0169
        /// <summary>
        /// Builds the delegate for Java's connect callback once and reuses it; it is reached
        /// through the handler name given in Connect's Register attribute.
        /// </summary>
        static Delegate GetConnect_JHandler ()
        {
            if (cb_connect_J == null)
                cb_connect_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_Connect_J);
            return cb_connect_J;
        }

        static void n_Connect_J (IntPtr jnienv, IntPtr native__this, long p0)
        {
            // DoNotTransfer: the this pointer belongs to the Java caller, so GetObject finds or
            // creates the managed wrapper without taking ownership, and the call then goes to the
            // virtual Connect, possibly a subclass override.
            global::Jcifs.Util.Transport.Transport __this = global::Java.Lang.Object.GetObject<global::Jcifs.Util.Transport.Transport> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.Connect (p0);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='jcifs.util.transport']/class[@name='Transport']/method[@name='connect' and count(parameter)=1 and parameter[1][@type='long']]"
        [Register ("connect", "(J)V", "GetConnect_JHandler")]
        public virtual unsafe void Connect (long p0)
        {
            // The cached ID serves only the virtual branch below; the nonvirtual branch looks the
            // ID up again on every call.
            if (id_connect_J == IntPtr.Zero)
                id_connect_J = JNIEnv.GetMethodID (class_ref, "connect", "(J)V");
            // The argument block lives on the stack for this call only; p0 travels as a Java long
            // in slot 0.
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);

            // GetType() equals ThresholdType for TransportInvoker, which dispatches virtually in
            // Java. For a managed subclass, MySub.Connect calling base.Connect(5) takes the
            // nonvirtual branch and runs Java's Transport.connect directly, instead of being
            // routed back into MySub.Connect and looping.
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod  (Handle, id_connect_J, __args);
            else
                JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "connect", "(J)V"), __args);
        }

        static IntPtr id_connect_J;

        static Delegate cb_disconnect_Z;
#pragma warning disable 0169
        /// <summary>
        /// Same one-time delegate cache as GetConnect_JHandler, named by Disconnect's Register
        /// attribute.
        /// </summary>
        static Delegate GetDisconnect_ZHandler ()
        {
            if (cb_disconnect_Z == null)
                cb_disconnect_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_Disconnect_Z);
            return cb_disconnect_Z;
        }

        static void n_Disconnect_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
            // Maps Java's this back to the managed object without taking ownership, then calls the
            // virtual Disconnect.
            global::Jcifs.Util.Transport.Transport __this = global::Java.Lang.Object.GetObject<global::Jcifs.Util.Transport.Transport> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.Disconnect (p0);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='jcifs.util.transport']/class[@name='Transport']/method[@name='disconnect' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [Register ("disconnect", "(Z)V", "GetDisconnect_ZHandler")]
        public virtual unsafe void Disconnect (bool p0)
        {
            // The bool becomes a Java boolean in a one-slot argument block.
            if (id_disconnect_Z == IntPtr.Zero)
                id_disconnect_Z = JNIEnv.GetMethodID (class_ref, "disconnect", "(Z)V");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);

            // Same dispatch rule as Connect: virtual for TransportInvoker, nonvirtual for managed
            // subclasses so their base calls reach Java's disconnect.
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod  (Handle, id_disconnect_Z, __args);
            else
                JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "disconnect", "(Z)V"), __args);
        }

        static IntPtr id_disconnect_Z;

        static Delegate cb_doConnect;
#pragma warning disable 0169
        /// <summary>
        /// Delegate for Java's doConnect, named in DoConnect's Register attribute.
        /// </summary>
        static Delegate GetDoConnectHandler ()
        {
            if (cb_doConnect == null)
                cb_doConnect = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_DoConnect);
            return cb_doConnect;
        }

        static void n_DoConnect (IntPtr jnienv, IntPtr native__this)
        {
            global::Jcifs.Util.Transport.Transport __this = global::Java.Lang.Object.GetObject<global::Jcifs.Util.Transport.Transport> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // DoConnect is abstract, so this runs the subclass override, or TransportInvoker's,
            // which calls straight back into the Java method.
            __this.DoConnect ();
        }
#pragma warning restore 0169

        static Delegate cb_doDisconnect_Z;
#pragma warning disable 0169
        /// <summary>
        /// Delegate for Java's doDisconnect, created once and cached.
        /// </summary>
        static Delegate GetDoDisconnect_ZHandler ()
        {
            if (cb_doDisconnect_Z == null)
                cb_doDisconnect_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_DoDisconnect_Z);
            return cb_doDisconnect_Z;
        }

        static void n_DoDisconnect_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
            global::Jcifs.Util.Transport.Transport __this = global::Java.Lang.Object.GetObject<global::Jcifs.Util.Transport.Transport> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The boolean arrives already converted; it is passed on unchanged.
            __this.DoDisconnect (p0);
        }
#pragma warning restore 0169

        static Delegate cb_doRecv_Ljcifs_util_transport_Response_;
#pragma warning disable 0169
        /// <summary>
        /// Delegate for Java's doRecv, created on the first request and then reused.
        /// </summary>
        static Delegate GetDoRecv_Ljcifs_util_transport_Response_Handler ()
        {
            if (cb_doRecv_Ljcifs_util_transport_Response_ == null)
                cb_doRecv_Ljcifs_util_transport_Response_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DoRecv_Ljcifs_util_transport_Response_);
            return cb_doRecv_Ljcifs_util_transport_Response_;
        }

        static void n_DoRecv_Ljcifs_util_transport_Response_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Jcifs.Util.Transport.Transport __this = global::Java.Lang.Object.GetObject<global::Jcifs.Util.Transport.Transport> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The Response argument is wrapped with DoNotTransfer because Java keeps ownership of
            // native_p0.
            global::Jcifs.Util.Transport.Response p0 = global::Java.Lang.Object.GetObject<global::Jcifs.Util.Transport.Response> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.DoRecv (p0);
        }
#pragma warning restore 0169

        static Delegate cb_doSend_Ljcifs_util_transport_Request_;
#pragma warning disable 0169
        /// <summary>
        /// Delegate for Java's doSend, created once.
        /// </summary>
        static Delegate GetDoSend_Ljcifs_util_transport_Request_Handler ()
        {
            if (cb_doSend_Ljcifs_util_transport_Request_ == null)
                cb_doSend_Ljcifs_util_transport_Request_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DoSend_Ljcifs_util_transport_Request_);
            return cb_doSend_Ljcifs_util_transport_Request_;
        }

        static void n_DoSend_Ljcifs_util_transport_Request_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Jcifs.Util.Transport.Transport __this = global::Java.Lang.Object.GetObject<global::Jcifs.Util.Transport.Transport> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The request is wrapped as IRequest without taking ownership of native_p0.
            global::Jcifs.Util.Transport.IRequest p0 = global::Java.Lang.Object.GetObject<global::Jcifs.Util.Transport.IRequest> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.DoSend (p0);
        }
#pragma warning restore 0169

        static Delegate cb_doSkip;
#pragma warning disable 0169
        /// <summary>
        /// Delegate for Java's doSkip, created once.
        /// </summary>
        static Delegate GetDoSkipHandler ()
        {
            if (cb_doSkip == null)
                cb_doSkip = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_DoSkip);
            return cb_doSkip;
        }

        static void n_DoSkip (IntPtr jnienv, IntPtr native__this)
        {
            global::Jcifs.Util.Transport.Transport __this = global::Java.Lang.Object.GetObject<global::Jcifs.Util.Transport.Transport> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // No arguments and no result, so only this has to be mapped.
            __this.DoSkip ();
        }
#pragma warning restore 0169

        static Delegate cb_makeKey_Ljcifs_util_transport_Request_;
#pragma warning disable 0169
        /// <summary>
        /// Delegate for Java's makeKey, created once.
        /// </summary>
        static Delegate GetMakeKey_Ljcifs_util_transport_Request_Handler ()
        {
            if (cb_makeKey_Ljcifs_util_transport_Request_ == null)
                cb_makeKey_Ljcifs_util_transport_Request_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_MakeKey_Ljcifs_util_transport_Request_);
            return cb_makeKey_Ljcifs_util_transport_Request_;
        }

        static void n_MakeKey_Ljcifs_util_transport_Request_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Jcifs.Util.Transport.Transport __this = global::Java.Lang.Object.GetObject<global::Jcifs.Util.Transport.Transport> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Jcifs.Util.Transport.IRequest p0 = global::Java.Lang.Object.GetObject<global::Jcifs.Util.Transport.IRequest> (native_p0, JniHandleOwnership.DoNotTransfer);
            // MakeKey returns nothing, so no value goes back to Java.
            __this.MakeKey (p0);
        }
#pragma warning restore 0169

        static Delegate cb_peekKey;
#pragma warning disable 0169
        /// <summary>
        /// Unlike the other handlers, this delegate is a Func because peekKey returns an object to
        /// Java.
        /// </summary>
        static Delegate GetPeekKeyHandler ()
        {
            if (cb_peekKey == null)
                cb_peekKey = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_PeekKey);
            return cb_peekKey;
        }

        static IntPtr n_PeekKey (IntPtr jnienv, IntPtr native__this)
        {
            global::Jcifs.Util.Transport.Transport __this = global::Java.Lang.Object.GetObject<global::Jcifs.Util.Transport.Transport> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // ToLocalJniHandle turns the managed result into a new local reference that Java
            // receives as the peekKey return value.
            return JNIEnv.ToLocalJniHandle (__this.PeekKey ());
        }
#pragma warning restore 0169

        static IntPtr id_readn_Ljava_io_InputStream_arrayBII;
        // Metadata.xml XPath method reference: path="/api/package[@name='jcifs.util.transport']/class[@name='Transport']/method[@name='readn' and count(parameter)=4 and parameter[1][@type='java.io.InputStream'] and parameter[2][@type='byte[]'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
        [Register ("readn", "(Ljava/io/InputStream;[BII)I", "")]
        public static unsafe int Readn (global::System.IO.Stream p0, byte[] p1, int p2, int p3)
        {
            // Static method, so its ID comes from GetStaticMethodID and the call is made on
            // class_ref rather than on an instance.
            if (id_readn_Ljava_io_InputStream_arrayBII == IntPtr.Zero)
                id_readn_Ljava_io_InputStream_arrayBII = JNIEnv.GetStaticMethodID (class_ref, "readn", "(Ljava/io/InputStream;[BII)I");
            // The stream is adapted to a Java InputStream and the managed array copied into a new
            // Java array, because the Java readn only accepts Java objects.
            IntPtr native_p0 = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (p0);
            IntPtr native_p1 = JNIEnv.NewArray (p1);
            try {
                // p2 and p3 pass through unchanged as Java ints; the int result is returned as is.
                return JNIEnv.CallStaticIntMethod (class_ref, id_readn_Ljava_io_InputStream_arrayBII, new JValue (native_p0), new JValue (native_p1), new JValue (p2), new JValue (p3));
            } finally {
                // Releases the stream's local reference whether readn returns or throws.
                JNIEnv.DeleteLocalRef (native_p0);
                // Java writes into its own array, so CopyArray moves the whole content back into
                // p1; doing it in finally keeps bytes written before an exception. Both steps are
                // skipped when p1 is null.
                if (p1 != null) {
                    JNIEnv.CopyArray (native_p1, p1);
                    JNIEnv.DeleteLocalRef (native_p1);
                }
            }
        }

        static Delegate cb_run;
#pragma warning disable 0169
        /// <summary>
        /// Delegate for Java's run, created once; Transport implements IRunnable, whose run Java
        /// reaches through it.
        /// </summary>
        static Delegate GetRunHandler ()
        {
            if (cb_run == null)
                cb_run = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Run);
            return cb_run;
        }

        static void n_Run (IntPtr jnienv, IntPtr native__this)
        {
            global::Jcifs.Util.Transport.Transport __this = global::Java.Lang.Object.GetObject<global::Jcifs.Util.Transport.Transport> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Calls the virtual Run, so a managed subclass override runs when Java invokes run.
            __this.Run ();
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='jcifs.util.transport']/class[@name='Transport']/method[@name='run' and count(parameter)=0]"
        [Register ("run", "()V", "GetRunHandler")]
        public virtual void Run ()
        {
            if (id_run == IntPtr.Zero)
                id_run = JNIEnv.GetMethodID (class_ref, "run", "()V");

            // Same dispatch rule as Connect: virtual for TransportInvoker, nonvirtual for managed
            // subclasses so base.Run() reaches Java's run.
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod  (Handle, id_run);
            else
                JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "run", "()V"));
        }

        static IntPtr id_run;

        static Delegate cb_sendrecv_Ljcifs_util_transport_Request_Ljcifs_util_transport_Response_J;
#pragma warning disable 0169
        /// <summary>
        /// Delegate for Java's sendrecv, created once and cached.
        /// </summary>
        static Delegate GetSendrecv_Ljcifs_util_transport_Request_Ljcifs_util_transport_Response_JHandler ()
        {
            if (cb_sendrecv_Ljcifs_util_transport_Request_Ljcifs_util_transport_Response_J == null)
                cb_sendrecv_Ljcifs_util_transport_Request_Ljcifs_util_transport_Response_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, long>) n_Sendrecv_Ljcifs_util_transport_Request_Ljcifs_util_transport_Response_J);
            return cb_sendrecv_Ljcifs_util_transport_Request_Ljcifs_util_transport_Response_J;
        }

        static void n_Sendrecv_Ljcifs_util_transport_Request_Ljcifs_util_transport_Response_J (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, long p2)
        {
            global::Jcifs.Util.Transport.Transport __this = global::Java.Lang.Object.GetObject<global::Jcifs.Util.Transport.Transport> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Request and response are both wrapped without ownership; p2 passes through as a
            // long.
            global::Jcifs.Util.Transport.IRequest p0 = global::Java.Lang.Object.GetObject<global::Jcifs.Util.Transport.IRequest> (native_p0, JniHandleOwnership.DoNotTransfer);
            global::Jcifs.Util.Transport.Response p1 = global::Java.Lang.Object.GetObject<global::Jcifs.Util.Transport.Response> (native_p1, JniHandleOwnership.DoNotTransfer);
            __this.Sendrecv (p0, p1, p2);
        }
#pragma warning restore 0169

        static IntPtr id_sendrecv_Ljcifs_util_transport_Request_Ljcifs_util_transport_Response_J;
        // Metadata.xml XPath method reference: path="/api/package[@name='jcifs.util.transport']/class[@name='Transport']/method[@name='sendrecv' and count(parameter)=3 and parameter[1][@type='jcifs.util.transport.Request'] and parameter[2][@type='jcifs.util.transport.Response'] and parameter[3][@type='long']]"
        [Register ("sendrecv", "(Ljcifs/util/transport/Request;Ljcifs/util/transport/Response;J)V", "GetSendrecv_Ljcifs_util_transport_Request_Ljcifs_util_transport_Response_JHandler")]
        public virtual unsafe void Sendrecv (global::Jcifs.Util.Transport.IRequest p0, global::Jcifs.Util.Transport.Response p1, long p2)
        {
            // The descriptor string must match the Java signature exactly, or the lookup fails.
            if (id_sendrecv_Ljcifs_util_transport_Request_Ljcifs_util_transport_Response_J == IntPtr.Zero)
                id_sendrecv_Ljcifs_util_transport_Request_Ljcifs_util_transport_Response_J = JNIEnv.GetMethodID (class_ref, "sendrecv", "(Ljcifs/util/transport/Request;Ljcifs/util/transport/Response;J)V");
            // Slots follow the (Request, Response, long) descriptor order; reordering them would
            // feed Java mismatched arguments.
            JValue* __args = stackalloc JValue [3];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            __args [2] = new JValue (p2);

            // Same dispatch rule as Connect, so a subclass's base.Sendrecv reaches Java's sendrecv
            // rather than its own override.
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod (Handle, id_sendrecv_Ljcifs_util_transport_Request_Ljcifs_util_transport_Response_J, __args);
            else
                JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "sendrecv", "(Ljcifs/util/transport/Request;Ljcifs/util/transport/Response;J)V"), __args);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='jcifs.util.transport']/class[@name='Transport']/method[@name='doConnect' and count(parameter)=0]"
        [global::Android.Runtime.Register ("doConnect", "()V", "GetDoConnectHandler")]
        protected abstract void DoConnect ();

        // Metadata.xml XPath method reference: path="/api/package[@name='jcifs.util.transport']/class[@name='Transport']/method[@name='doDisconnect' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [global::Android.Runtime.Register ("doDisconnect", "(Z)V", "GetDoDisconnect_ZHandler")]
        protected abstract void DoDisconnect (bool p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='jcifs.util.transport']/class[@name='Transport']/method[@name='doRecv' and count(parameter)=1 and parameter[1][@type='jcifs.util.transport.Response']]"
        [global::Android.Runtime.Register ("doRecv", "(Ljcifs/util/transport/Response;)V", "GetDoRecv_Ljcifs_util_transport_Response_Handler")]
        protected abstract void DoRecv (global::Jcifs.Util.Transport.Response p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='jcifs.util.transport']/class[@name='Transport']/method[@name='doSend' and count(parameter)=1 and parameter[1][@type='jcifs.util.transport.Request']]"
        [global::Android.Runtime.Register ("doSend", "(Ljcifs/util/transport/Request;)V", "GetDoSend_Ljcifs_util_transport_Request_Handler")]
        protected abstract void DoSend (global::Jcifs.Util.Transport.IRequest p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='jcifs.util.transport']/class[@name='Transport']/method[@name='doSkip' and count(parameter)=0]"
        [global::Android.Runtime.Register ("doSkip", "()V", "GetDoSkipHandler")]
        protected abstract void DoSkip ();

        // Metadata.xml XPath method reference: path="/api/package[@name='jcifs.util.transport']/class[@name='Transport']/method[@name='makeKey' and count(parameter)=1 and parameter[1][@type='jcifs.util.transport.Request']]"
        [global::Android.Runtime.Register ("makeKey", "(Ljcifs/util/transport/Request;)V", "GetMakeKey_Ljcifs_util_transport_Request_Handler")]
        protected abstract void MakeKey (global::Jcifs.Util.Transport.IRequest p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='jcifs.util.transport']/class[@name='Transport']/method[@name='peekKey' and count(parameter)=0]"
        [global::Android.Runtime.Register ("peekKey", "()Ljcifs/util/transport/Request;", "GetPeekKeyHandler")]
        protected abstract global::Jcifs.Util.Transport.IRequest PeekKey ();
    }
}
