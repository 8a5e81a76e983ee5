// Stand-in for Xamarin.Android's Java.IO.IOException: the Java.Lang.Throwable JNIEnv throws for a java.io.IOException (or subtype).
using System;
using Android.Runtime;

namespace Java.IO
{
    [Register("java/io/IOException", DoNotGenerateAcw = true)]
    public class IOException : Java.Lang.Throwable
    {
        public IOException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
