// Stand-in for Xamarin.Android's Android.App notifications: NotificationManager keeps the posted notifications
// (the device lists them and taps one with NotificationManager.Tap); a broadcast PendingIntent, when sent, creates
// the BroadcastReceiver its intent names and calls OnReceive on the UI thread, if the app declares that receiver.
namespace Android.App
{
    using System;
    using System.Collections.Generic;
    using Android.Content;
    using Android.OS;

    public class Notification : Java.Lang.Object
    {
        private Notification()
        {
        }

        /// <summary>The id it was posted with.</summary>
        public int Id { get; internal set; }

        public int SmallIcon { get; private set; }

        public string Title { get; private set; }

        public string Text { get; private set; }

        public PendingIntent ContentIntent { get; private set; }

        public bool AutoCancel { get; private set; }

        public class Builder
        {
            private readonly Notification _notification = new Notification();

            public Builder(Context context)
            {
            }

            public Builder SetSmallIcon(int icon)
            {
                _notification.SmallIcon = icon;
                return this;
            }

            public Builder SetContentTitle(string title)
            {
                _notification.Title = title;
                return this;
            }

            public Builder SetContentText(string text)
            {
                _notification.Text = text;
                return this;
            }

            public Builder SetContentIntent(PendingIntent intent)
            {
                _notification.ContentIntent = intent;
                return this;
            }

            public Builder SetAutoCancel(bool autoCancel)
            {
                _notification.AutoCancel = autoCancel;
                return this;
            }

            public Notification Build()
            {
                return _notification;
            }
        }
    }

    public class NotificationManager : Java.Lang.Object
    {
        private static readonly List<Notification> Shown = new List<Notification>();

        internal NotificationManager()
        {
        }

        /// <summary>For the device: the notifications in the shade, oldest first.</summary>
        public static IReadOnlyList<Notification> Posted
        {
            get
            {
                lock (Shown)
                {
                    return Shown.ToArray();
                }
            }
        }

        /// <summary>For the device: taps notification <paramref name="index"/> of Posted; sends its content intent.</summary>
        public static void Tap(int index)
        {
            Notification notification;
            lock (Shown)
            {
                notification = Shown[index];
                if (notification.AutoCancel)
                {
                    Shown.RemoveAt(index);
                }
            }
            notification.ContentIntent?.Send();
        }

        /// <summary>Posts the notification, replacing one with the same id.</summary>
        public void Notify(int id, Notification notification)
        {
            notification.Id = id;
            lock (Shown)
            {
                Shown.RemoveAll(n => n.Id == id);
                Shown.Add(notification);
            }
        }
    }

    public sealed class PendingIntent : Java.Lang.Object
    {
        private static readonly Dictionary<string, PendingIntent> Broadcasts = new Dictionary<string, PendingIntent>();

        private PendingIntent()
        {
        }

        public Intent Intent { get; private set; }

        /// <summary>
        /// As on Android, one PendingIntent per request code and receiver: with UpdateCurrent the existing one takes
        /// the new intent's extras.
        /// </summary>
        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            var key = requestCode + "|" + intent.ComponentType?.FullName + "|" + intent.Action;
            lock (Broadcasts)
            {
                PendingIntent pending;
                if (!Broadcasts.TryGetValue(key, out pending))
                {
                    pending = new PendingIntent { Intent = intent };
                    Broadcasts[key] = pending;
                }
                else if ((flags & PendingIntentFlags.UpdateCurrent) != 0)
                {
                    pending.Intent = intent;
                }
                return pending;
            }
        }

        /// <summary>
        /// Delivers the broadcast: the named receiver's OnReceive runs on the UI thread. As on a phone, a receiver that
        /// the app does not declare ([BroadcastReceiver]) gets nothing.
        /// </summary>
        public void Send()
        {
            var intent = Intent;
            if (!intent.ComponentType.IsDefined(typeof(BroadcastReceiverAttribute), false))
            {
                return;
            }
            Looper.MainLooper.Post(() =>
            {
                var receiver = (BroadcastReceiver)Activator.CreateInstance(intent.ComponentType, true);
                receiver.OnReceive(Application.Context, intent);
            });
        }
    }

    [Flags]
    public enum PendingIntentFlags
    {
        UpdateCurrent = 0x8000000
    }
}
