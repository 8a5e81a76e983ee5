// JNI half of the Java.Lang.Object stand-in: the global reference to a Java peer (none for plain Android objects,
// which never start the JVM), and wrapping of Java references as .NET objects (GetObject<T>).
using System;
using System.Reflection;
using Android.Runtime;

namespace Java.Lang
{
    public partial class Object : IDisposable
    {
        static IntPtr java_class_handle;

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            SetHandle(handle, transfer);
        }

        /// <summary>Global reference to the Java peer, or zero.</summary>
        public IntPtr Handle { get; private set; }

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            Handle = JNIEnv.TakeGlobalRef(value, transfer);
        }

        protected virtual IntPtr ThresholdClass => JNIEnv.FindClass("java/lang/Object", ref java_class_handle);

        protected virtual Type ThresholdType => typeof(Object);

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
            => GetObject<T>(handle, transfer);

        /// <summary>Wraps a Java reference in T, or in T's Invoker when T is abstract or an interface.</summary>
        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
        {
            if (handle == IntPtr.Zero)
                return null;
            Type type = typeof(T);
            if (type.IsAbstract)
                type = type.Assembly.GetType(type.FullName + "Invoker") ?? throw new NotSupportedException("No invoker for " + typeof(T));
            return (T)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { handle, transfer }, null);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            JNIEnv.DeleteGlobalRef(Handle);
            Handle = IntPtr.Zero;
        }
    }
}
