// Stand-in for Xamarin.Android's Android.Runtime.JValue: the 8-byte JNI jvalue union passed as a call argument.
using System;
using System.Runtime.InteropServices;

namespace Android.Runtime
{
    /// <summary>
    /// Xamarin.Android's JValue also has char, short, float and double constructors, which this
    /// stub lacks.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 8)]
    public struct JValue
    {
        [FieldOffset(0)] byte z;
        [FieldOffset(0)] sbyte b;
        [FieldOffset(0)] int i;
        [FieldOffset(0)] long j;
        [FieldOffset(0)] IntPtr l;

        public JValue(bool value) { this = default; z = value ? (byte)1 : (byte)0; }
        public JValue(sbyte value) { this = default; b = value; }
        public JValue(int value) { this = default; i = value; }
        public JValue(long value) { this = default; j = value; }
        public JValue(IntPtr value) { this = default; l = value; }
        public JValue(IJavaObject value) { this = default; l = value == null ? IntPtr.Zero : value.Handle; }
    }
}
