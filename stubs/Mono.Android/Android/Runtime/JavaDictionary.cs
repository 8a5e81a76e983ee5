// Stand-in for Xamarin.Android's Android.Runtime.JavaDictionary: copies a java.util.Map of Java objects to a managed dictionary and back (a copy, not a live view).
using System;
using System.Collections;

namespace Android.Runtime
{
    public static unsafe class JavaDictionary
    {
        static IntPtr mapClass, hashMapClass, collectionClass;

        /// <summary>
        /// Xamarin.Android returns a JavaDictionary over the map here; this stub returns a
        /// Hashtable whose keys and values are Java.Lang.Object peers.
        /// </summary>
        public static IDictionary FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            if (handle == IntPtr.Zero)
                return null;
            IntPtr map = JNIEnv.FindClass("java/util/Map", ref mapClass);
            IntPtr get = JNIEnv.GetMethodID(map, "get", "(Ljava/lang/Object;)Ljava/lang/Object;");
            IntPtr keySet = JNIEnv.CallObjectMethod(handle, JNIEnv.GetMethodID(map, "keySet", "()Ljava/util/Set;"));
            IntPtr keys = JNIEnv.CallObjectMethod(keySet, JNIEnv.GetMethodID(JNIEnv.FindClass("java/util/Collection", ref collectionClass), "toArray", "()[Ljava/lang/Object;"));
            var result = new Hashtable();
            JValue* arg = stackalloc JValue[1];
            for (int i = 0; i < JNIEnv.GetArrayLength(keys); i++)
            {
                IntPtr key = JNIEnv.GetObjectArrayElement(keys, i);
                arg[0] = new JValue(key);
                result[Java.Lang.Object.GetObject<Java.Lang.Object>(key, JniHandleOwnership.TransferLocalRef)] =
                    Java.Lang.Object.GetObject<Java.Lang.Object>(JNIEnv.CallObjectMethod(handle, get, arg), JniHandleOwnership.TransferLocalRef);
            }
            JNIEnv.DeleteLocalRef(keys);
            JNIEnv.DeleteLocalRef(keySet);
            if (transfer == JniHandleOwnership.TransferLocalRef)
                JNIEnv.DeleteLocalRef(handle);
            return result;
        }

        /// <summary>A new java.util.HashMap holding the entries; keys and values must be Java objects.</summary>
        public static IntPtr ToLocalJniHandle(IDictionary dictionary)
        {
            // Given a JavaDictionary, Xamarin.Android hands back a new reference to its own map;
            // this stub builds a new HashMap even then.
            if (dictionary == null)
                return IntPtr.Zero;
            IntPtr hashMap = JNIEnv.FindClass("java/util/HashMap", ref hashMapClass);
            IntPtr ctor = JNIEnv.GetMethodID(hashMap, "<init>", "()V");
            IntPtr result = JNIEnv.StartCreateInstance(hashMap, ctor);
            JNIEnv.FinishCreateInstance(result, hashMap, ctor);
            IntPtr put = JNIEnv.GetMethodID(hashMap, "put", "(Ljava/lang/Object;Ljava/lang/Object;)Ljava/lang/Object;");
            JValue* args = stackalloc JValue[2];
            foreach (DictionaryEntry entry in dictionary)
            {
                args[0] = new JValue((IJavaObject)entry.Key);
                args[1] = new JValue((IJavaObject)entry.Value);
                JNIEnv.DeleteLocalRef(JNIEnv.CallObjectMethod(result, put, args));
            }
            return result;
        }
    }
}
