// Stand-in for Xamarin.Android's Java.Interop: the [Export] marker (WebView.CallJavascriptInterface looks for it)
// and JavaCast, which here is a checked .NET cast.
namespace Java.Interop
{
    using System;
    using Android.Runtime;

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
    public sealed class ExportAttribute : Attribute
    {
        public ExportAttribute()
        {
        }

        public ExportAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public static class JavaObjectExtensions
    {
        public static TResult JavaCast<TResult>(this IJavaObject instance) where TResult : class, IJavaObject
        {
            if (instance == null)
            {
                return null;
            }
            // This is a plain .NET cast: where Xamarin.Android would wrap the Java peer in a new
            // TResult, an instance whose .NET type lacks TResult throws here.
            var result = instance as TResult;
            if (result == null)
            {
                throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.", instance.GetType().FullName, typeof(TResult).FullName));
            }
            return result;
        }
    }
}
