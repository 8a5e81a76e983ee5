// Stand-in for Android's activity manager (no such public class on Android): the app's back stack, run on the
// UI thread. StartActivity of an intent naming an activity type creates it and runs its lifecycle, as Android
// does; an intent for another app (browser, dialer, mail) is only recorded. The device reads Top, Activities and
// StartedExternalIntents, and calls PressBack, PauseTop and ResumeTop on the UI thread.
namespace Android.App
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using Android.Content;
    using Android.OS;

    public static class ActivityHost
    {
        private static readonly List<Activity> Stack = new List<Activity>();
        private static readonly List<Intent> ExternalIntents = new List<Intent>();

        /// <summary>The back stack, bottom first (UI thread only).</summary>
        public static IReadOnlyList<Activity> Activities
        {
            get { return Stack.ToArray(); }
        }

        /// <summary>The activity on top of the back stack, or null once the app has closed its last one.</summary>
        public static Activity Top
        {
            get { return Stack.Count > 0 ? Stack[Stack.Count - 1] : null; }
        }

        /// <summary>Intents for other apps (action, Data, Type, Extras), oldest first.</summary>
        public static IReadOnlyList<Intent> StartedExternalIntents
        {
            get
            {
                lock (ExternalIntents)
                {
                    return ExternalIntents.ToArray();
                }
            }
        }

        /// <summary>For the device (UI thread): Back closes an open dialog (if cancelable), an expanded action view, or goes to the top activity.</summary>
        public static void PressBack()
        {
            var top = Top;
            if (top == null)
            {
                return;
            }
            var dialog = top.Dialogs.LastOrDefault();
            if (dialog != null)
            {
                if (dialog.Cancelable)
                {
                    dialog.Cancel();
                }
                return;
            }
            var menu = top.OptionsMenu as Android.Views.Menu;
            var expanded = menu?.Items.FirstOrDefault(i => i.IsActionViewExpanded);
            if (expanded != null)
            {
                expanded.CollapseActionView();
                return;
            }
            top.OnBackPressed();
        }

        /// <summary>For the device (UI thread): the app's process ends; its activities go without further callbacks.</summary>
        public static void KillProcess()
        {
            Stack.Clear();
        }

        /// <summary>For the device (UI thread): the app goes to the background (OnPause, OnStop).</summary>
        public static void PauseTop()
        {
            Top?.PerformStop();
        }

        /// <summary>For the device (UI thread): the app comes back (OnRestart, OnStart, OnResume).</summary>
        public static void ResumeTop()
        {
            Top?.PerformRestartAndResume();
        }

        internal static void StartActivity(Intent intent)
        {
            if (intent.ComponentType == null)
            {
                lock (ExternalIntents)
                {
                    ExternalIntents.Add(intent);
                }
                return;
            }
            if (!typeof(Activity).IsAssignableFrom(intent.ComponentType))
            {
                throw new ArgumentException(intent.ComponentType.FullName + " is not an activity");
            }
            Looper.MainLooper.Post(() => Launch(intent));
        }

        private static void Launch(Intent intent)
        {
            var previous = Top;
            previous?.PerformPause();

            var activity = (Activity)Activator.CreateInstance(intent.ComponentType, true);
            activity.Intent = intent;
            var cleared = (intent.Flags & ActivityFlags.ClearTask) != 0 ? Stack.ToArray() : new Activity[0];
            Stack.Add(activity);
            activity.PerformCreate();

            if (previous != null && !cleared.Contains(previous))
            {
                previous.PerformStop();
                var attribute = previous.GetType().GetCustomAttribute<ActivityAttribute>();
                if (attribute != null && attribute.NoHistory)
                {
                    Destroy(previous);
                }
            }
            foreach (var old in cleared.Reverse())
            {
                Destroy(old);
            }
        }

        /// <summary>After Finish: pauses the activity, resumes the one below it if it was on top, then stops and destroys it.</summary>
        internal static void Remove(Activity activity)
        {
            if (!Stack.Contains(activity))
            {
                return;
            }
            var wasTop = activity == Top;
            activity.PerformPause();
            Stack.Remove(activity);
            if (wasTop)
            {
                Top?.PerformRestartAndResume();
            }
            activity.PerformDestroy();
        }

        private static void Destroy(Activity activity)
        {
            Stack.Remove(activity);
            activity.PerformDestroy();
        }
    }
}
