// Stand-in for Xamarin.Android's Android.Runtime.JNIEnv: on first use starts Debian's OpenJDK in this process
// (libjvm.so, with the jcifs jar of libjcifs-java on the class path), attaches each calling thread, and calls
// the JVM through the JNI function table. A pending Java exception is cleared and thrown as the Java.Lang.Throwable
// subtype registered for its Java class or nearest registered superclass. Plain Android objects never touch it, so they need no JVM.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace Android.Runtime
{
    public static unsafe class JNIEnv
    {
        const int JNI_VERSION_1_8 = 0x00010008;

        [StructLayout(LayoutKind.Sequential)]
        struct JavaVMOption
        {
            public IntPtr optionString;
            public IntPtr extraInfo;
        }

        [StructLayout(LayoutKind.Sequential)]
        struct JavaVMInitArgs
        {
            public int version;
            public int nOptions;
            public JavaVMOption* options;
            public byte ignoreUnrecognized;
        }

        static readonly object startLock = new object();
        static IntPtr javaVM;
        [ThreadStatic] static IntPtr env;
        static IntPtr classClass;
        static Dictionary<string, Type> throwableTypes;

        /// <summary>The calling thread's JNIEnv*: starts the JVM on first use and attaches the thread to it.</summary>
        static IntPtr Env
        {
            get
            {
                if (env != IntPtr.Zero)
                    return env;
                lock (startLock)
                {
                    if (javaVM == IntPtr.Zero)
                        javaVM = CreateJavaVM();
                }
                IntPtr e;
                IntPtr* vm = *(IntPtr**)javaVM;
                if (((delegate* unmanaged<IntPtr, IntPtr*, int, int>)vm[6])(javaVM, &e, JNI_VERSION_1_8) != 0
                    && ((delegate* unmanaged<IntPtr, IntPtr*, IntPtr, int>)vm[7])(javaVM, &e, IntPtr.Zero) != 0)
                    throw new InvalidOperationException("Cannot attach this thread to the JVM.");
                return env = e;
            }
        }

        static IntPtr CreateJavaVM()
        {
            IntPtr lib = NativeLibrary.Load(FindLibJvm());
            var create = (delegate* unmanaged<IntPtr*, IntPtr*, JavaVMInitArgs*, int>)NativeLibrary.GetExport(lib, "JNI_CreateJavaVM");
            // Xamarin's JNIEnv runs inside the runtime Android already started and creates no VM.
            // Here the process creates its own JVM. With -Xrs, that JVM installs no handlers for
            // SIGINT, SIGTERM, SIGHUP or SIGQUIT, so those signals stay with the .NET runtime.
            string[] options = { "-Xrs", "-Djava.class.path=" + FindJcifsJar() };
            JavaVMOption* opts = stackalloc JavaVMOption[options.Length];
            for (int i = 0; i < options.Length; i++)
                opts[i] = new JavaVMOption { optionString = Marshal.StringToCoTaskMemUTF8(options[i]) };
            var args = new JavaVMInitArgs { version = JNI_VERSION_1_8, nOptions = options.Length, options = opts };
            IntPtr vm, e;
            int rc = create(&vm, &e, &args);
            for (int i = 0; i < options.Length; i++)
                Marshal.FreeCoTaskMem(opts[i].optionString);
            if (rc != 0)
                throw new InvalidOperationException("JNI_CreateJavaVM failed: " + rc);
            return vm;
        }

        /// <summary>JAVA_HOME if set, then Debian's default-java, then any /usr/lib/jvm/*/lib/server/libjvm.so (any architecture).</summary>
        static string FindLibJvm()
        {
            var homes = new[] { Environment.GetEnvironmentVariable("JAVA_HOME"), "/usr/lib/jvm/default-java" }
                .Concat(Directory.Exists("/usr/lib/jvm") ? Directory.GetDirectories("/usr/lib/jvm").OrderBy(d => d, StringComparer.Ordinal) : Enumerable.Empty<string>());
            foreach (var home in homes.Where(h => !string.IsNullOrEmpty(h)))
            {
                string path = Path.Combine(home, "lib", "server", "libjvm.so");
                if (File.Exists(path))
                    return path;
            }
            throw new FileNotFoundException("No libjvm.so under JAVA_HOME or /usr/lib/jvm/*/lib/server (apt-get install default-jre-headless).");
        }

        static string FindJcifsJar()
        {
            const string dir = "/usr/share/java";
            string jar = Path.Combine(dir, "jcifs.jar");
            if (File.Exists(jar))
                return jar;
            return (Directory.Exists(dir) ? Directory.GetFiles(dir, "jcifs*.jar").FirstOrDefault() : null)
                ?? throw new FileNotFoundException("No jcifs jar in /usr/share/java (apt-get install libjcifs-java).");
        }

        static IntPtr Fn(IntPtr e, int index) => (*(IntPtr**)e)[index];

        /// <summary>Throws a pending Java exception as a .NET exception, after clearing it.</summary>
        static void CheckException(IntPtr e)
        {
            if (((delegate* unmanaged<IntPtr, byte>)Fn(e, 228))(e) == 0)
                return;
            IntPtr throwable = ((delegate* unmanaged<IntPtr, IntPtr>)Fn(e, 15))(e);
            ((delegate* unmanaged<IntPtr, void>)Fn(e, 17))(e);
            throw (Exception)Activator.CreateInstance(ThrowableType(e, throwable), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { throwable, JniHandleOwnership.TransferLocalRef }, null);
        }

        /// <summary>The wrapper type whose [Register] names the throwable's Java class, or else its nearest superclass
        /// (at worst java.lang.Throwable), among the Java.Lang.Throwable subtypes of the assemblies loaded at the first exception.</summary>
        static Type ThrowableType(IntPtr e, IntPtr throwable)
        {
            throwableTypes ??= AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic && (a == typeof(JNIEnv).Assembly || a.GetReferencedAssemblies().Any(r => r.Name == typeof(JNIEnv).Assembly.GetName().Name)))
                .SelectMany(a => a.GetTypes())
                .Where(t => typeof(Java.Lang.Throwable).IsAssignableFrom(t) && !t.IsAbstract && t.GetCustomAttribute<RegisterAttribute>(false) != null)
                .ToDictionary(t => t.GetCustomAttribute<RegisterAttribute>(false).Name.Replace('/', '.'));
            IntPtr cls = GetObjectClass(throwable);
            Type type;
            while (!throwableTypes.TryGetValue(GetClassName(cls), out type))
            {
                IntPtr super = ((delegate* unmanaged<IntPtr, IntPtr, IntPtr>)Fn(e, 10))(e, cls);
                DeleteLocalRef(cls);
                cls = super;
            }
            DeleteLocalRef(cls);
            return type;
        }

        /// <summary>A global reference for a wrapper: TransferLocalRef also deletes the local reference it was given.</summary>
        internal static IntPtr TakeGlobalRef(IntPtr handle, JniHandleOwnership transfer)
        {
            if (handle == IntPtr.Zero)
                return IntPtr.Zero;
            IntPtr global = NewGlobalRef(handle);
            if (transfer == JniHandleOwnership.TransferLocalRef)
                DeleteLocalRef(handle);
            return global;
        }

        // Classes, members and references

        public static IntPtr FindClass(string classname)
        {
            IntPtr e = Env;
            IntPtr local;
            fixed (byte* name = Encoding.UTF8.GetBytes(classname + "\0"))
                local = ((delegate* unmanaged<IntPtr, byte*, IntPtr>)Fn(e, 6))(e, name);
            CheckException(e);
            return TakeGlobalRef(local, JniHandleOwnership.TransferLocalRef);
        }

        public static IntPtr FindClass(string classname, ref IntPtr cachedJniClassHandle)
        {
            if (cachedJniClassHandle == IntPtr.Zero)
                cachedJniClassHandle = FindClass(classname);
            return cachedJniClassHandle;
        }

        static IntPtr GetId(int index, IntPtr kls, string name, string signature)
        {
            IntPtr e = Env;
            IntPtr id;
            fixed (byte* n = Encoding.UTF8.GetBytes(name + "\0"))
            fixed (byte* s = Encoding.UTF8.GetBytes(signature + "\0"))
                id = ((delegate* unmanaged<IntPtr, IntPtr, byte*, byte*, IntPtr>)Fn(e, index))(e, kls, n, s);
            CheckException(e);
            return id;
        }

        public static IntPtr GetMethodID(IntPtr kls, string name, string signature) => GetId(33, kls, name, signature);
        public static IntPtr GetFieldID(IntPtr kls, string name, string signature) => GetId(94, kls, name, signature);
        public static IntPtr GetStaticMethodID(IntPtr kls, string name, string signature) => GetId(113, kls, name, signature);
        public static IntPtr GetStaticFieldID(IntPtr kls, string name, string signature) => GetId(144, kls, name, signature);

        public static IntPtr NewGlobalRef(IntPtr jobject) { IntPtr e = Env; return ((delegate* unmanaged<IntPtr, IntPtr, IntPtr>)Fn(e, 21))(e, jobject); }

        public static void DeleteGlobalRef(IntPtr jobject)
        {
            if (jobject == IntPtr.Zero)
                return;
            IntPtr e = Env;
            ((delegate* unmanaged<IntPtr, IntPtr, void>)Fn(e, 22))(e, jobject);
        }

        public static void DeleteLocalRef(IntPtr jobject)
        {
            if (jobject == IntPtr.Zero)
                return;
            IntPtr e = Env;
            ((delegate* unmanaged<IntPtr, IntPtr, void>)Fn(e, 23))(e, jobject);
        }

        public static IntPtr ToLocalJniHandle(IJavaObject value)
        {
            if (value == null || value.Handle == IntPtr.Zero)
                return IntPtr.Zero;
            IntPtr e = Env;
            return ((delegate* unmanaged<IntPtr, IntPtr, IntPtr>)Fn(e, 25))(e, value.Handle);
        }

        public static IntPtr GetObjectClass(IntPtr jobject) { IntPtr e = Env; return ((delegate* unmanaged<IntPtr, IntPtr, IntPtr>)Fn(e, 31))(e, jobject); }

        public static bool IsInstanceOf(IntPtr obj, IntPtr clazz) { IntPtr e = Env; return ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, byte>)Fn(e, 32))(e, obj, clazz) != 0; }

        /// <summary>The Java class name of an object, e.g. "java.lang.String".</summary>
        public static string GetClassNameFromInstance(IntPtr jobject)
        {
            IntPtr cls = GetObjectClass(jobject);
            try
            {
                return GetClassName(cls);
            }
            finally
            {
                DeleteLocalRef(cls);
            }
        }

        static string GetClassName(IntPtr cls)
            => GetString(CallObjectMethod(cls, GetMethodID(FindClass("java/lang/Class", ref classClass), "getName", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);

        // Object creation: allocate, then run the constructor (as Xamarin's bindings do)

        public static IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId) { return StartCreateInstance(jclass, constructorId, (JValue*)null); }

        public static IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, JValue* constructorParameters)
        {
            IntPtr e = Env;
            IntPtr obj = ((delegate* unmanaged<IntPtr, IntPtr, IntPtr>)Fn(e, 27))(e, jclass);
            CheckException(e);
            return obj;
        }

        public static IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters)
            => StartCreateInstance(jclass, constructorId, (JValue*)null);

        /// <summary>For a .NET subclass: allocates the Java class named by the nearest [Register] (no Java callable wrapper is generated here).</summary>
        public static IntPtr StartCreateInstance(Type type, string jniCtorSignature) { return StartCreateInstance(type, jniCtorSignature, (JValue*)null); }

        public static IntPtr StartCreateInstance(Type type, string jniCtorSignature, JValue* constructorParameters)
        {
            var register = type;
            while (register.GetCustomAttribute<RegisterAttribute>(false) == null)
                register = register.BaseType;
            // Xamarin's JNIEnv allocates the Java callable wrapper generated for the .NET type, so
            // Java calls reach the type's overrides. Here the nearest [Register] class is
            // allocated instead, so when Java code calls a virtual method it runs that class's own
            // Java implementation, not the .NET override.
            IntPtr cls = FindClass(register.GetCustomAttribute<RegisterAttribute>(false).Name);
            try
            {
                return StartCreateInstance(cls, IntPtr.Zero, constructorParameters);
            }
            finally
            {
                DeleteGlobalRef(cls);
            }
        }

        public static IntPtr StartCreateInstance(Type type, string jniCtorSignature, params JValue[] constructorParameters)
            => StartCreateInstance(type, jniCtorSignature, (JValue*)null);

        public static void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId) { FinishCreateInstance(instance, jclass, constructorId, (JValue*)null); }

        public static void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* constructorParameters)
            => CallNonvirtualVoidMethod(instance, jclass, constructorId, constructorParameters);

        public static void FinishCreateInstance(IntPtr instance, string jniCtorSignature) { FinishCreateInstance(instance, jniCtorSignature, (JValue*)null); }

        public static void FinishCreateInstance(IntPtr instance, string jniCtorSignature, JValue* constructorParameters)
        {
            IntPtr cls = GetObjectClass(instance);
            try
            {
                CallNonvirtualVoidMethod(instance, cls, GetMethodID(cls, "<init>", jniCtorSignature), constructorParameters);
            }
            finally
            {
                DeleteLocalRef(cls);
            }
        }

        // Method calls

        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod) { CallVoidMethod(jobject, jmethod, (JValue*)null); }

        /// <summary>
        /// Only void, boolean, int, long and object results are covered, and static calls only for
        /// object and int. Xamarin's JNIEnv has a Call method for every Java return type, instance
        /// and static.
        /// </summary>
        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
        {
            IntPtr e = Env;
            ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, JValue*, void>)Fn(e, 63))(e, jobject, jmethod, parms);
            CheckException(e);
        }

        public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
        {
            IntPtr e = Env;
            byte r = ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, JValue*, byte>)Fn(e, 39))(e, jobject, jmethod, parms);
            CheckException(e);
            return r != 0;
        }

        public static int CallIntMethod(IntPtr jobject, IntPtr jmethod) { return CallIntMethod(jobject, jmethod, (JValue*)null); }

        public static int CallIntMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
        {
            IntPtr e = Env;
            int r = ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, JValue*, int>)Fn(e, 51))(e, jobject, jmethod, parms);
            CheckException(e);
            return r;
        }

        public static long CallLongMethod(IntPtr jobject, IntPtr jmethod) { return CallLongMethod(jobject, jmethod, (JValue*)null); }

        public static long CallLongMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
        {
            IntPtr e = Env;
            long r = ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, JValue*, long>)Fn(e, 54))(e, jobject, jmethod, parms);
            CheckException(e);
            return r;
        }

        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod) { return CallObjectMethod(jobject, jmethod, (JValue*)null); }

        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
        {
            IntPtr e = Env;
            IntPtr r = ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, JValue*, IntPtr>)Fn(e, 36))(e, jobject, jmethod, parms);
            CheckException(e);
            return r;
        }

        public static void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) { CallNonvirtualVoidMethod(jobject, jclass, jmethod, (JValue*)null); }

        public static void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms)
        {
            IntPtr e = Env;
            ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, IntPtr, JValue*, void>)Fn(e, 93))(e, jobject, jclass, jmethod, parms);
            CheckException(e);
        }

        public static bool CallNonvirtualBooleanMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms)
        {
            IntPtr e = Env;
            byte r = ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, IntPtr, JValue*, byte>)Fn(e, 69))(e, jobject, jclass, jmethod, parms);
            CheckException(e);
            return r != 0;
        }

        public static int CallNonvirtualIntMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) { return CallNonvirtualIntMethod(jobject, jclass, jmethod, (JValue*)null); }

        public static int CallNonvirtualIntMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms)
        {
            IntPtr e = Env;
            int r = ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, IntPtr, JValue*, int>)Fn(e, 81))(e, jobject, jclass, jmethod, parms);
            CheckException(e);
            return r;
        }

        public static long CallNonvirtualLongMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) { return CallNonvirtualLongMethod(jobject, jclass, jmethod, (JValue*)null); }

        public static long CallNonvirtualLongMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms)
        {
            IntPtr e = Env;
            long r = ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, IntPtr, JValue*, long>)Fn(e, 84))(e, jobject, jclass, jmethod, parms);
            CheckException(e);
            return r;
        }

        public static IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) { return CallNonvirtualObjectMethod(jobject, jclass, jmethod, (JValue*)null); }

        public static IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms)
        {
            IntPtr e = Env;
            IntPtr r = ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, IntPtr, JValue*, IntPtr>)Fn(e, 66))(e, jobject, jclass, jmethod, parms);
            CheckException(e);
            return r;
        }

        public static IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod, JValue* parms)
        {
            IntPtr e = Env;
            IntPtr r = ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, JValue*, IntPtr>)Fn(e, 116))(e, jclass, jmethod, parms);
            CheckException(e);
            return r;
        }

        public static int CallStaticIntMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms)
        {
            IntPtr e = Env;
            int r;
            fixed (JValue* p = parms)
                r = ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, JValue*, int>)Fn(e, 131))(e, jclass, jmethod, p);
            CheckException(e);
            return r;
        }

        // Fields

        public static IntPtr GetObjectField(IntPtr jobject, IntPtr jfieldID) { IntPtr e = Env; return ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, IntPtr>)Fn(e, 95))(e, jobject, jfieldID); }
        /// <summary>
        /// Only object, byte, short, int and long fields are covered, plus static object fields.
        /// Xamarin's JNIEnv also has getters and setters for boolean, char, float and double
        /// fields.
        /// </summary>
        public static sbyte GetByteField(IntPtr jobject, IntPtr jfieldID) { IntPtr e = Env; return ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, sbyte>)Fn(e, 97))(e, jobject, jfieldID); }
        public static short GetShortField(IntPtr jobject, IntPtr jfieldID) { IntPtr e = Env; return ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, short>)Fn(e, 99))(e, jobject, jfieldID); }
        public static int GetIntField(IntPtr jobject, IntPtr jfieldID) { IntPtr e = Env; return ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, int>)Fn(e, 100))(e, jobject, jfieldID); }
        public static long GetLongField(IntPtr jobject, IntPtr jfieldID) { IntPtr e = Env; return ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, long>)Fn(e, 101))(e, jobject, jfieldID); }
        public static IntPtr GetStaticObjectField(IntPtr jclass, IntPtr jfieldID) { IntPtr e = Env; return ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, IntPtr>)Fn(e, 145))(e, jclass, jfieldID); }

        public static void SetField(IntPtr jobject, IntPtr jfieldID, IntPtr val) { IntPtr e = Env; ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, IntPtr, void>)Fn(e, 104))(e, jobject, jfieldID, val); }
        public static void SetField(IntPtr jobject, IntPtr jfieldID, sbyte val) { IntPtr e = Env; ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, sbyte, void>)Fn(e, 106))(e, jobject, jfieldID, val); }
        public static void SetField(IntPtr jobject, IntPtr jfieldID, short val) { IntPtr e = Env; ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, short, void>)Fn(e, 108))(e, jobject, jfieldID, val); }
        public static void SetField(IntPtr jobject, IntPtr jfieldID, int val) { IntPtr e = Env; ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, int, void>)Fn(e, 109))(e, jobject, jfieldID, val); }
        public static void SetField(IntPtr jobject, IntPtr jfieldID, long val) { IntPtr e = Env; ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, long, void>)Fn(e, 110))(e, jobject, jfieldID, val); }

        // Strings

        public static IntPtr NewString(string text)
        {
            if (text == null)
                return IntPtr.Zero;
            IntPtr e = Env;
            IntPtr r;
            fixed (char* chars = text)
                r = ((delegate* unmanaged<IntPtr, char*, int, IntPtr>)Fn(e, 163))(e, chars, text.Length);
            CheckException(e);
            return r;
        }

        public static string GetString(IntPtr value, JniHandleOwnership transfer)
        {
            if (value == IntPtr.Zero)
                return null;
            IntPtr e = Env;
            int length = ((delegate* unmanaged<IntPtr, IntPtr, int>)Fn(e, 164))(e, value);
            var chars = new char[length];
            fixed (char* p = chars)
                ((delegate* unmanaged<IntPtr, IntPtr, int, int, char*, void>)Fn(e, 220))(e, value, 0, length, p);
            if (transfer == JniHandleOwnership.TransferLocalRef)
                DeleteLocalRef(value);
            return new string(chars);
        }

        // Arrays (byte, short and int elements; copied, as Xamarin's array marshalling does)

        static int Kind(Type elementType) =>
            elementType == typeof(byte) || elementType == typeof(sbyte) ? 0
            : elementType == typeof(short) ? 1
            : elementType == typeof(int) ? 2
            : throw new NotSupportedException("Java arrays of " + elementType);

        static readonly int[] newArray = { 176, 178, 179 }, getRegion = { 200, 202, 203 }, setRegion = { 208, 210, 211 };

        public static IntPtr NewArray(byte[] array) => NewArray((Array)array);

        internal static IntPtr NewArray(Array array)
        {
            if (array == null)
                return IntPtr.Zero;
            IntPtr e = Env;
            // Kind throws NotSupportedException for any element type but byte, sbyte, short and
            // int. Xamarin's JNIEnv also converts boolean, char, long, float, double, string and
            // Java object arrays.
            IntPtr r = ((delegate* unmanaged<IntPtr, int, IntPtr>)Fn(e, newArray[Kind(array.GetType().GetElementType())]))(e, array.Length);
            CheckException(e);
            CopyArray(array, r);
            return r;
        }

        public static Array GetArray(IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
        {
            if (array_ptr == IntPtr.Zero)
                return null;
            var array = Array.CreateInstance(element_type, GetArrayLength(array_ptr));
            CopyArray(array_ptr, array);
            if (transfer == JniHandleOwnership.TransferLocalRef)
                DeleteLocalRef(array_ptr);
            return array;
        }

        public static void CopyArray(IntPtr src, byte[] dest) => CopyArray(src, (Array)dest);
        public static void CopyArray(byte[] src, IntPtr dest) => CopyArray((Array)src, dest);

        static void CopyArray(IntPtr src, Array dest)
        {
            IntPtr e = Env;
            fixed (byte* p = &MemoryMarshal.GetArrayDataReference(dest))
                ((delegate* unmanaged<IntPtr, IntPtr, int, int, byte*, void>)Fn(e, getRegion[Kind(dest.GetType().GetElementType())]))(e, src, 0, dest.Length, p);
            CheckException(e);
        }

        static void CopyArray(Array src, IntPtr dest)
        {
            IntPtr e = Env;
            fixed (byte* p = &MemoryMarshal.GetArrayDataReference(src))
                ((delegate* unmanaged<IntPtr, IntPtr, int, int, byte*, void>)Fn(e, setRegion[Kind(src.GetType().GetElementType())]))(e, dest, 0, src.Length, p);
            CheckException(e);
        }

        /// <summary>
        /// This is internal here, though Xamarin's JNIEnv.GetArrayLength is public, so only this
        /// assembly can call it.
        /// </summary>
        internal static int GetArrayLength(IntPtr array) { IntPtr e = Env; return ((delegate* unmanaged<IntPtr, IntPtr, int>)Fn(e, 171))(e, array); }

        internal static IntPtr GetObjectArrayElement(IntPtr array, int index)
        {
            IntPtr e = Env;
            IntPtr r = ((delegate* unmanaged<IntPtr, IntPtr, int, IntPtr>)Fn(e, 173))(e, array, index);
            CheckException(e);
            return r;
        }
    }
}
