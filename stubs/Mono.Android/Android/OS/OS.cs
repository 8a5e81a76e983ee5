// Stand-in for Xamarin.Android's Android.OS: Bundle (a key/value map), the platform version (a current API level)
// and IBinder (window tokens).
namespace Android.OS
{
    using System.Collections.Generic;
    using Android.Runtime;

    public sealed class Bundle : Java.Lang.Object
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public void PutString(string key, string value)
        {
            _values[key] = value;
        }

        public string GetString(string key)
        {
            object value;
            return _values.TryGetValue(key, out value) ? value as string : null;
        }

        public void PutInt(string key, int value)
        {
            _values[key] = value;
        }

        public int GetInt(string key)
        {
            object value;
            return _values.TryGetValue(key, out value) && value is int ? (int)value : 0;
        }

        public void PutStringArray(string key, string[] value)
        {
            _values[key] = value;
        }

        public bool ContainsKey(string key)
        {
            return _values.ContainsKey(key);
        }

        /// <summary>For the device, which prints an intent's extras.</summary>
        public ICollection<string> KeySet()
        {
            return _values.Keys;
        }

        /// <summary>The stored value (string, int or string[]), or null.</summary>
        public object Get(string key)
        {
            object value;
            return _values.TryGetValue(key, out value) ? value : null;
        }
    }

    public enum BuildVersionCodes
    {
        JellyBeanMr2 = 18,
        M = 23,
        UpsideDownCake = 34
    }

    public static class Build
    {
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt
            {
                get { return BuildVersionCodes.UpsideDownCake; }
            }
        }
    }

    public interface IBinder : IJavaObject
    {
    }

    /// <summary>The window token every view reports.</summary>
    internal sealed class WindowToken : Java.Lang.Object, IBinder
    {
        internal static readonly WindowToken Instance = new WindowToken();
    }
}
