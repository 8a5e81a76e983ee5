// Stand-in for Xamarin.Android's manifest attributes in Android.App. ActivityHost reads NoHistory,
// WindowSoftInputMode and Label; the device finds the launcher through MainLauncher.
namespace Android.App
{
    using System;
    using Android.Content.PM;
    using Android.Views;

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public bool MainLauncher { get; set; }

        public string Label { get; set; }

        public bool NoHistory { get; set; }

        public SoftInput WindowSoftInputMode { get; set; }

        public ConfigChanges ConfigurationChanges { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public string Permission { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; }

        public string[] Categories { get; set; }
    }

    /// <summary>
    /// Xamarin.Android's ServiceAttribute carries manifest settings such as Name, Exported and
    /// Permission, but this stub has none of them.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
    }
}
