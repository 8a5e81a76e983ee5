// Stand-in for Xamarin.Android's Android.Content.Intent: keeps action, data, type, flags, extras and the
// component (the .NET type of the activity or receiver it names).
namespace Android.Content
{
    using System;
    using Android.OS;

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionDial = "android.intent.action.DIAL";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";

        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        /// <summary>
        /// packageContext is ignored and only the type is kept; Android builds the component from
        /// this context's package name and the class.
        /// </summary>
        public Intent(Context packageContext, System.Type type)
        {
            ComponentType = type;
        }

        public string Action { get; set; }

        public Android.Net.Uri Data { get; private set; }

        public string Type { get; private set; }

        public ActivityFlags Flags { get; set; }

        /// <summary>Null until an extra is put, as on Android.</summary>
        public Bundle Extras { get; private set; }

        /// <summary>The activity or broadcast receiver the intent names; null for an intent meant for another app.</summary>
        public System.Type ComponentType { get; private set; }

        public Intent SetClass(Context packageContext, System.Type type)
        {
            ComponentType = type;
            return this;
        }

        /// <summary>
        /// Android's setType also clears any data URI that was set; this stub keeps Data.
        /// </summary>
        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            EnsureExtras().PutString(name, value);
            return this;
        }

        public Intent PutExtra(string name, string[] value)
        {
            EnsureExtras().PutStringArray(name, value);
            return this;
        }

        public Intent PutExtra(string name, int value)
        {
            EnsureExtras().PutInt(name, value);
            return this;
        }

        public string GetStringExtra(string name)
        {
            return Extras?.GetString(name);
        }

        public int GetIntExtra(string name, int defaultValue)
        {
            return Extras != null && Extras.ContainsKey(name) ? Extras.GetInt(name) : defaultValue;
        }

        private Bundle EnsureExtras()
        {
            return Extras ?? (Extras = new Bundle());
        }
    }

    [Flags]
    public enum ActivityFlags
    {
        ClearTask = 0x8000,
        NewTask = 0x10000000
    }
}
