// Stand-in for the phone the app runs on: launches the app's launcher activity on the Android stand-in, acts on the
// screen as a user would (one command a line), lets the UI thread and the app's pending work finish after each
// command, and prints the screen as text, followed by the analytics events the app logged during the command.
// Commands:
//   tap <id> | tap <listId> <row> | touch <id> | type <id> <text> | ime <id> | check <id> on|off
//   menu <itemId|home> | search <text> | submit | link <webViewId> <url> | js <webViewId> <method> <arg>
//   dialog positive|negative | back | pause | resume | push <key=value>... | notification <n>
//   videoerror <videoViewId> | weberror <webViewId> <error> | screen
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.OS;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Views.InputMethods;
using Android.Webkit;
using Android.Widget;
using Firebase.Analytics;

namespace AndroidHost
{
    public class Device
    {
        private static readonly TimeSpan QuietPeriod = TimeSpan.FromMilliseconds(300);
        private static readonly TimeSpan MaxWait = TimeSpan.FromSeconds(20);
        private static bool _launched;

        /// <summary>
        /// The phone's personal folder, where the app keeps its file log, lies in the app's data folder.
        /// </summary>
        public Device()
        {
            // The phone starts the app's background work at once, without waiting for the thread pool to grow.
            System.Threading.ThreadPool.SetMinThreads(32, 32);
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(Application.DataDir, "Documents"));
            Environment.SetEnvironmentVariable("HOME", Application.DataDir);
        }

        /// <summary>
        /// Starts the app as the phone's launcher does and returns the first screen.
        /// </summary>
        public string Launch()
        {
            if (_launched)
            {
                // A restarted process: the app is set up anew, as the launcher does in a new process.
                OnUiThread(() =>
                {
                    ActivityHost.KillProcess();
                    new MemberPortal.Droid.V2.Setup(Application.Context).Initialize();
                });
            }
            _launched = true;
            var logged = FirebaseAnalytics.Events.Count;
            var launcher = typeof(MemberPortal.Droid.V2.Setup).Assembly.GetTypes()
                .First(t => t.GetCustomAttributes(typeof(ActivityAttribute), false).Cast<ActivityAttribute>().Any(a => a.MainLauncher));
            OnUiThread(() => Application.Context.StartActivity(new Android.Content.Intent(Application.Context, launcher)));
            return Settle(logged);
        }

        /// <summary>
        /// Carries out one command and returns the screen after it.
        /// </summary>
        public string Run(string command)
        {
            var words = command.Trim().Split(' ');
            var rest = words.Length > 2 ? string.Join(" ", words.Skip(2)) : "";
            var logged = FirebaseAnalytics.Events.Count;
            switch (words[0])
            {
                case "tap":
                    if (words.Length > 2)
                        OnUiThread(() => Find<ListView>(words[1]).PerformItemClick(int.Parse(words[2])));
                    else
                        OnUiThread(() => Find<View>(words[1]).PerformClick());
                    break;
                case "touch":
                    // A quick tap: down, then up at the same point.
                    OnUiThread(() =>
                    {
                        var view = Find<View>(words[1]);
                        view.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, 100, 100, 0));
                        view.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Up, 100, 100, 0));
                    });
                    break;
                case "type":
                    OnUiThread(() =>
                    {
                        var view = Find<View>(words[1]);
                        if (view is RatingBar ratingBar)
                            ratingBar.Rating = float.Parse(rest);
                        else
                            ((TextView)view).Text = rest;
                    });
                    break;
                case "ime":
                    OnUiThread(() => Find<TextView>(words[1]).OnEditorAction(ImeAction.Done));
                    break;
                case "check":
                    OnUiThread(() => Find<CompoundButton>(words[1]).Checked = words[2] == "on");
                    break;
                case "menu":
                    OnUiThread(() => ActivityHost.Top.PerformMenuItem(words[1] == "home" ? Android.Resource.Id.Home : IdOf(words[1])));
                    break;
                case "search":
                    OnUiThread(() => SearchView().SetQuery(string.Join(" ", words.Skip(1)), false));
                    break;
                case "submit":
                    OnUiThread(() => SearchView().SetQuery(SearchView().Query, true));
                    break;
                case "link":
                    OnUiThread(() => Find<WebView>(words[1]).SimulateLinkTap(words[2]));
                    break;
                case "js":
                    var webView = Find<WebView>(words[1]);
                    webView.CallJavascriptInterface("Android", words[2], words.Length > 3 ? string.Join(" ", words.Skip(3)) : null);
                    break;
                case "dialog":
                    OnUiThread(() => ActivityHost.Top.Dialogs.OfType<AlertDialog>().Last().PerformButton(words[1] == "positive"));
                    break;
                case "back":
                    OnUiThread(ActivityHost.PressBack);
                    break;
                case "pause":
                    OnUiThread(ActivityHost.PauseTop);
                    break;
                case "resume":
                    OnUiThread(ActivityHost.ResumeTop);
                    break;
                case "push":
                    var extras = words.Skip(1).Select(w => w.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => p[1].Replace('_', ' '));
                    Gcm.GcmClient.DeliverMessage(Application.Context, extras);
                    break;
                case "notification":
                    OnUiThread(() => NotificationManager.Tap(int.Parse(words[1])));
                    break;
                case "videoerror":
                    OnUiThread(() => Find<VideoView>(words[1]).SimulateError());
                    break;
                case "weberror":
                    OnUiThread(() => Find<WebView>(words[1]).SimulateError(Enum.Parse<ClientError>(words[2])));
                    break;
                case "screen":
                    break;
                default:
                    return "unknown command: " + command;
            }
            return Settle(logged);
        }

        /// <summary>
        /// The view with this id name on the screen or in an open dialog.
        /// </summary>
        public T Find<T>(string idName) where T : View
        {
            var id = IdOf(idName);
            var view = Roots().Select(r => r.Id == id ? r : r.FindViewById(id)).FirstOrDefault(v => v != null);
            return (T)(view ?? throw new InvalidOperationException("no view " + idName + " on the screen"));
        }

        private static int IdOf(string idName)
        {
            return Application.Context.Resources.GetIdentifier(idName, "id", Application.Context.PackageName);
        }

        private static IEnumerable<View> Roots()
        {
            var top = ActivityHost.Top;
            if (top == null)
                return Enumerable.Empty<View>();
            return top.Dialogs.Select(d => d.ContentView).Reverse().Append(top.ContentView).Where(v => v != null);
        }

        private static SearchView SearchView()
        {
            var menu = ActivityHost.Top.OptionsMenu;
            return Enumerable.Range(0, menu.Size()).Select(i => menu.GetItem(i).ActionView).OfType<SearchView>().First();
        }

        private static void OnUiThread(Action action)
        {
            Application.SynchronizationContext.Send(_ => action(), null);
        }

        /// <summary>
        /// The screen once the app's work is done, and the analytics events logged after the first <paramref name="logged"/>.
        /// </summary>
        private static string Settle(int logged)
        {
            // The looper is idle once the UI thread has been quiet and no HTTP request of the app has been in flight
            // (the HTTP stand-in counts them) for the quiet period; work still queued for the thread pool may post to
            // the UI thread: the screen settles when none is left.
            var deadline = DateTime.UtcNow + MaxWait;
            while (Looper.MainLooper.WaitForIdle(QuietPeriod, MaxWait) && System.Threading.ThreadPool.PendingWorkItemCount > 0 && DateTime.UtcNow < deadline)
            {
            }
            string screen = null;
            OnUiThread(() => screen = Screen());
            foreach (var logEvent in FirebaseAnalytics.Events.Skip(logged))
            {
                var parameters = logEvent.Value.KeySet().Select(k => " " + k + "=" + logEvent.Value.GetString(k));
                screen += "-- analytics: " + logEvent.Key + string.Concat(parameters) + Environment.NewLine;
            }
            return screen;
        }

        /// <summary>
        /// The screen as text: the activity, its views, open dialogs, notifications and intents for other apps.
        /// </summary>
        public static string Screen()
        {
            var text = new StringBuilder();
            var top = ActivityHost.Top;
            if (top == null)
            {
                text.AppendLine("(no app on the screen)");
            }
            else
            {
                text.AppendLine("== " + top.GetType().Name + (string.IsNullOrEmpty(top.Title) ? "" : ": " + top.Title));
                var actionBar = (top as AppCompatActivity)?.SupportActionBar;
                if (actionBar != null && !actionBar.IsShowing)
                    text.AppendLine("  (action bar hidden)");
                var menu = top.OptionsMenu;
                var searchBox = menu == null ? null : Enumerable.Range(0, menu.Size()).Select(menu.GetItem)
                    .FirstOrDefault(i => i.IsActionViewExpanded && i.ActionView is SearchView)?.ActionView as SearchView;
                if (searchBox != null)
                    text.AppendLine("  (search box \"" + searchBox.Query + "\")");
                if (top.ContentView != null)
                    Print(top.ContentView, 1, text);
                foreach (var dialog in top.Dialogs.Where(d => d.IsShowing))
                {
                    if (dialog is AlertDialog alert)
                    {
                        text.AppendLine($"-- dialog: {alert.Title} | {alert.Message} [{alert.PositiveButtonText}] [{alert.NegativeButtonText}]");
                    }
                    else
                    {
                        text.AppendLine("-- dialog: " + dialog.GetType().Name);
                        if (dialog.ContentView != null)
                            Print(dialog.ContentView, 1, text);
                    }
                }
            }
            var posted = NotificationManager.Posted;
            for (var i = 0; i < posted.Count; i++)
                text.AppendLine($"-- notification {i}: {posted[i].Title}: {posted[i].Text}");
            foreach (var intent in ActivityHost.StartedExternalIntents)
            {
                var extras = intent.Extras == null ? "" : string.Join(" ", intent.Extras.KeySet().Select(k => k + "=" + Describe(intent.Extras.Get(k))));
                text.AppendLine($"-- intent: {intent.Action} {intent.Data} {intent.Type} {extras}".TrimEnd());
            }
            return text.ToString();
        }

        private static string Describe(object value)
        {
            return value is string[] values ? string.Join(",", values) : Convert.ToString(value);
        }

        private static void Print(View view, int depth, StringBuilder text)
        {
            if (view.Visibility != ViewStates.Visible)
                return;
            var line = new StringBuilder(new string(' ', depth * 2));
            line.Append(view.Id > 0 ? Application.Context.Resources.GetResourceEntryName(view.Id) : "-");
            line.Append(' ').Append(view.GetType().Name);
            switch (view)
            {
                case CompoundButton button:
                    line.Append(" \"").Append(button.Text).Append("\" ").Append(button.Checked ? "[on]" : "[off]");
                    break;
                case TextView textView:
                    line.Append(" \"").Append(textView.Text).Append('"');
                    break;
                case RatingBar ratingBar:
                    line.Append(" ").Append(ratingBar.Rating).Append(" stars");
                    break;
                case WebView webView:
                    line.Append(" url=").Append(webView.Url).Append(webView.Data == null ? "" : " html=" + webView.Data.Length + " chars");
                    break;
                case VideoView videoView:
                    line.Append(" uri=").Append(videoView.VideoUri).Append(videoView.IsPlaying ? " [playing]" : "");
                    break;
            }
            if (!view.Enabled)
                line.Append(" [disabled]");
            if (view.BackgroundResourceId != 0)
                line.Append(" bg=").Append(Application.Context.Resources.GetResourceEntryName(view.BackgroundResourceId));
            text.AppendLine(line.ToString());
            if (view is ViewGroup group)
            {
                var drawer = group as DrawerLayout;
                for (var i = 0; i < group.ChildCount; i++)
                {
                    if (drawer != null && i > 0 && !drawer.DrawerOpen)
                        break;
                    Print(group.GetChildAt(i), depth + 1, text);
                }
            }
        }
    }
}
