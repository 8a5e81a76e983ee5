// Stand-in for Xamarin.Android's Android.Runtime.InputStreamAdapter: hands Java a java.io.ByteArrayInputStream holding the rest of the .NET stream (read to its end first).
using System;
using System.IO;

namespace Android.Runtime
{
    public static unsafe class InputStreamAdapter
    {
        static IntPtr byteArrayInputStreamClass;

        public static IntPtr ToLocalJniHandle(Stream value)
        {
            if (value == null)
                return IntPtr.Zero;
            var bytes = new MemoryStream();
            // Buffers all of it now; Xamarin's adapter is a Java InputStream that reads the .NET
            // stream only as Java reads from it.
            value.CopyTo(bytes);
            IntPtr cls = JNIEnv.FindClass("java/io/ByteArrayInputStream", ref byteArrayInputStreamClass);
            IntPtr ctor = JNIEnv.GetMethodID(cls, "<init>", "([B)V");
            IntPtr array = JNIEnv.NewArray(bytes.ToArray());
            try
            {
                JValue* args = stackalloc JValue[1];
                args[0] = new JValue(array);
                IntPtr stream = JNIEnv.StartCreateInstance(cls, ctor, args);
                JNIEnv.FinishCreateInstance(stream, cls, ctor, args);
                return stream;
            }
            finally
            {
                JNIEnv.DeleteLocalRef(array);
            }
        }
    }
}
