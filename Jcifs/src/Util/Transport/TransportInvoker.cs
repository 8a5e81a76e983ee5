/*
 * Wraps a Java Transport object that has no managed subclass, so that managed code can hold it and
 * the abstract members have bodies. Each override caches its method ID in a static field on first
 * use and makes a plain virtual Java call, so the Java object's own implementation runs.
 * ThresholdType returns TransportInvoker, so the base Connect, Disconnect, Run and Sendrecv see
 * GetType() equal to ThresholdType and dispatch virtually as well.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using Jcifs.Util.Transport;

namespace Jcifs.Util.Transport
{
    // Metadata.xml XPath class reference: path="/api/package[@name='jcifs.util.transport']/class[@name='Transport']"
    [global::Android.Runtime.Register("jcifs/util/transport/Transport", DoNotGenerateAcw=true)]
    internal class TransportInvoker : global::Jcifs.Util.Transport.Transport {
        /// <summary>
        /// Method IDs looked up on class_ref; each stays zero until its method is first called,
        /// then is shared by all instances.
        /// </summary>
        static IntPtr id_doConnect;
        static IntPtr id_doDisconnect_Z;
        static IntPtr id_doRecv_Ljcifs_util_transport_Response_;
        static IntPtr id_doSend_Ljcifs_util_transport_Request_;
        static IntPtr id_doSkip;
        static IntPtr id_makeKey_Ljcifs_util_transport_Request_;
        static IntPtr id_peekKey;
        /// <summary>
        /// Only wraps an existing Java handle; no Java object is created here.
        /// </summary>
        public TransportInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

        protected override Type ThresholdType {
            get { return typeof (TransportInvoker); }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='jcifs.util.transport']/class[@name='Transport']/method[@name='doConnect' and count(parameter)=0]"
        [Register ("doConnect", "()V", "GetDoConnectHandler")]
        protected override unsafe void DoConnect ()
        {
            // The ID comes from the Java Transport class, yet the virtual call still reaches a
            // Java subclass's doConnect.
            if (id_doConnect == IntPtr.Zero)
                id_doConnect = JNIEnv.GetMethodID (class_ref, "doConnect", "()V");
            // No arguments, so no JValue block is needed.
            JNIEnv.CallVoidMethod (  Handle, id_doConnect);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='jcifs.util.transport']/class[@name='Transport']/method[@name='doDisconnect' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [Register ("doDisconnect", "(Z)V", "GetDoDisconnect_ZHandler")]
        protected override unsafe void DoDisconnect (bool p0)
        {
            if (id_doDisconnect_Z == IntPtr.Zero)
                id_doDisconnect_Z = JNIEnv.GetMethodID (class_ref, "doDisconnect", "(Z)V");
            // The bool goes to Java as a boolean in a one-slot block.
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (  Handle, id_doDisconnect_Z, __args);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='jcifs.util.transport']/class[@name='Transport']/method[@name='doRecv' and count(parameter)=1 and parameter[1][@type='jcifs.util.transport.Response']]"
        [Register ("doRecv", "(Ljcifs/util/transport/Response;)V", "GetDoRecv_Ljcifs_util_transport_Response_Handler")]
        protected override unsafe void DoRecv (global::Jcifs.Util.Transport.Response p0)
        {
            // Same one-time lookup; the response is passed as a Java object reference.
            if (id_doRecv_Ljcifs_util_transport_Response_ == IntPtr.Zero)
                id_doRecv_Ljcifs_util_transport_Response_ = JNIEnv.GetMethodID (class_ref, "doRecv", "(Ljcifs/util/transport/Response;)V");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (  Handle, id_doRecv_Ljcifs_util_transport_Response_, __args);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='jcifs.util.transport']/class[@name='Transport']/method[@name='doSend' and count(parameter)=1 and parameter[1][@type='jcifs.util.transport.Request']]"
        [Register ("doSend", "(Ljcifs/util/transport/Request;)V", "GetDoSend_Ljcifs_util_transport_Request_Handler")]
        protected override unsafe void DoSend (global::Jcifs.Util.Transport.IRequest p0)
        {
            if (id_doSend_Ljcifs_util_transport_Request_ == IntPtr.Zero)
                id_doSend_Ljcifs_util_transport_Request_ = JNIEnv.GetMethodID (class_ref, "doSend", "(Ljcifs/util/transport/Request;)V");
            // The request occupies the single argument slot.
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (  Handle, id_doSend_Ljcifs_util_transport_Request_, __args);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='jcifs.util.transport']/class[@name='Transport']/method[@name='doSkip' and count(parameter)=0]"
        [Register ("doSkip", "()V", "GetDoSkipHandler")]
        protected override unsafe void DoSkip ()
        {
            // Looked up once, then called virtually with no arguments.
            if (id_doSkip == IntPtr.Zero)
                id_doSkip = JNIEnv.GetMethodID (class_ref, "doSkip", "()V");
            JNIEnv.CallVoidMethod (  Handle, id_doSkip);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='jcifs.util.transport']/class[@name='Transport']/method[@name='makeKey' and count(parameter)=1 and parameter[1][@type='jcifs.util.transport.Request']]"
        [Register ("makeKey", "(Ljcifs/util/transport/Request;)V", "GetMakeKey_Ljcifs_util_transport_Request_Handler")]
        protected override unsafe void MakeKey (global::Jcifs.Util.Transport.IRequest p0)
        {
            // makeKey takes the request and returns nothing.
            if (id_makeKey_Ljcifs_util_transport_Request_ == IntPtr.Zero)
                id_makeKey_Ljcifs_util_transport_Request_ = JNIEnv.GetMethodID (class_ref, "makeKey", "(Ljcifs/util/transport/Request;)V");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (  Handle, id_makeKey_Ljcifs_util_transport_Request_, __args);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='jcifs.util.transport']/class[@name='Transport']/method[@name='peekKey' and count(parameter)=0]"
        [Register ("peekKey", "()Ljcifs/util/transport/Request;", "GetPeekKeyHandler")]
        protected override unsafe global::Jcifs.Util.Transport.IRequest PeekKey ()
        {
            if (id_peekKey == IntPtr.Zero)
                id_peekKey = JNIEnv.GetMethodID (class_ref, "peekKey", "()Ljcifs/util/transport/Request;");
            // TransferLocalRef gives the wrapper ownership of the local reference returned by
            // CallObjectMethod, so it is not leaked.
            return global::Java.Lang.Object.GetObject<global::Jcifs.Util.Transport.IRequest> (JNIEnv.CallObjectMethod (  Handle, id_peekKey), JniHandleOwnership.TransferLocalRef);
        }
    }
}
