// Stand-in for MvvmCross 3's Android binding plumbing, written from what its views need: the few places where it meets the
// Android host stand-in (UI thread, activity stack, layout inflater hook, resource ids), and the hook that binds
// local:MvxBind and reads local:MvxItemTemplate.
using System;
using System.Collections.Generic;
using System.Threading;
using Android.App;
using Android.OS;
using Android.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.Views;

namespace Cirrious.MvvmCross.Binding.Droid
{
    /// <summary>
    /// Everything this assembly needs from the Android host stand-in, in one place.
    /// </summary>
    internal static class MvxAndroidHost
    {
        /// <summary>
        /// Runs the action now when on the UI thread, else posts it to the UI thread (Looper.MainLooper).
        /// </summary>
        public static void Run(Action action)
        {
            var looper = Looper.MainLooper;
            if (looper.IsCurrentThread)
            {
                action();
            }
            else
            {
                looper.Post(action);
            }
        }

        public static Activity TopActivity
        {
            get { return ActivityHost.Top; }
        }

        /// <summary>
        /// The running activities, bottom of the stack first.
        /// </summary>
        public static IEnumerable<Activity> RunningActivities
        {
            get { return ActivityHost.Activities; }
        }

        public static void HookInflater(Action<View, IReadOnlyDictionary<string, string>> onViewInflated)
        {
            LayoutInflater.ViewInflated += (view, attributes) => onViewInflated(view, attributes);
        }

        /// <summary>
        /// "@layout/Name" to the app's Resource.Layout.Name; 0 when it names nothing.
        /// </summary>
        public static int ResolveLayout(string reference)
        {
            const string prefix = "@layout/";
            return reference.StartsWith(prefix, StringComparison.Ordinal)
                ? Application.Context.Resources.GetIdentifier(reference.Substring(prefix.Length), "layout", null)
                : 0;
        }
    }

    /// <summary>
    /// Hooks the host's layout inflater, which reports each inflated view with its XML attributes: local:MvxBind is bound in
    /// the binding context inflating on this thread (if none, it is ignored); local:MvxItemTemplate sets an MvxListView's
    /// item template.
    /// </summary>
    internal static class MvxLayoutInflation
    {
        private static int _hooked;

        public static void EnsureHooked()
        {
            if (Interlocked.Exchange(ref _hooked, 1) == 0)
            {
                MvxAndroidHost.HookInflater(OnViewInflated);
            }
        }

        private static void OnViewInflated(View view, IReadOnlyDictionary<string, string> attributes)
        {
            string template;
            var listView = view as MvxListView;
            if (listView != null && attributes.TryGetValue("local:MvxItemTemplate", out template))
            {
                listView.ItemTemplateId = MvxAndroidHost.ResolveLayout(template);
            }
            string bind;
            var context = MvxAndroidBindingContext.Current;
            if (context != null && attributes.TryGetValue("local:MvxBind", out bind))
            {
                context.BindView(view, bind);
            }
        }
    }
}
