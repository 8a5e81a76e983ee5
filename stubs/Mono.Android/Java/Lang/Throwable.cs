// Stand-in for Xamarin.Android's Java.Lang.Throwable: a .NET exception holding a Java throwable; its message is the
// Java toString() (class name and message). JNIEnv throws it for a pending Java exception.
using System;
using Android.Runtime;

namespace Java.Lang
{
    [Register("java/lang/Throwable", DoNotGenerateAcw = true)]
    public class Throwable : System.Exception, IJavaObject
    {
        static IntPtr java_class_handle;

        public Throwable(IntPtr handle, JniHandleOwnership transfer)
        {
            SetHandle(handle, transfer);
        }

        public IntPtr Handle { get; private set; }

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            Handle = JNIEnv.TakeGlobalRef(value, transfer);
        }

        protected virtual IntPtr ThresholdClass => JNIEnv.FindClass("java/lang/Throwable", ref java_class_handle);

        protected virtual Type ThresholdType => typeof(Throwable);

        public override string Message => Handle == IntPtr.Zero ? base.Message
            : JNIEnv.GetString(JNIEnv.CallObjectMethod(Handle, JNIEnv.GetMethodID(ThresholdClass, "toString", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);

        public void Dispose()
        {
            JNIEnv.DeleteGlobalRef(Handle);
            Handle = IntPtr.Zero;
        }
    }
}
