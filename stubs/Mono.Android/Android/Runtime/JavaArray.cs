// Stand-in for Xamarin.Android's Android.Runtime.JavaArray<T>: copies Java byte/short/int arrays to managed arrays and back (a copy, not a live view).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Android.Runtime
{
    public static class JavaArray<T>
    {
        public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => (T[])JNIEnv.GetArray(handle, transfer, typeof(T));

        public static IntPtr ToLocalJniHandle(IList<T> value) => JNIEnv.NewArray(value as T[] ?? value?.ToArray());
    }
}
