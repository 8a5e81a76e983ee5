/*
 * Receives Google Cloud Messaging broadcasts and links the device to an Azure Notification Hub.
 * The receiver declares the GCM receive, registration and retry intents for the app's package
 * category, and the base class hands them to MemberPortalGcmService. When GCM delivers a
 * registration id, the service registers it with the hub and keeps it in a static field, so later
 * Register calls in the same process do nothing. Unregistration clears that id. An incoming
 * message that has both a title and text becomes a system notification, and tapping it broadcasts
 * the message type to NotificationReceiver.
 */
using Android.App;
using Android.Content;

using Gcm;

using WindowsAzure.Messaging;

using Elnono.PellaNia.Framework.Core;

using MemberPortal.Shared;


namespace MemberPortal.Droid.V2.Services
{
    /// <summary>
    /// Only senders that hold the GCM SEND permission can deliver broadcasts to this receiver.
    /// </summary>
    [BroadcastReceiver(Permission = "com.google.android.c2dm.permission.SEND")]
    [
        IntentFilter(
            new[] { "com.google.android.c2dm.intent.RECEIVE" },
            Categories = new[] { "com.example.memberapp.android" }
            )
    ]
    [
        IntentFilter(
            new[] { "com.google.android.c2dm.intent.REGISTRATION" },
            Categories = new[] { "com.example.memberapp.android" }
            )
    ]
    [
        IntentFilter(
            new[] { "com.google.android.gcm.intent.RETRY" },
            Categories = new[] { "com.example.memberapp.android" }
            )
    ]
    public class MemberPortalGcmReceiver : GcmBroadcastReceiverBase<MemberPortalGcmService>
    {
        // The same sender ids are used by the service constructor and by Register.
        public static string[] SenderIds = new[] { "<GCM_SENDER_ID>" };
    }


    [Service]
    public class MemberPortalGcmService : GcmServiceBase
    {
        /// <summary>
        /// The hub is cached per service instance, while the registration id is static and shared
        /// by all instances for as long as the process lives.
        /// </summary>
        private NotificationHub _hub;
        private static string _registrationId;

        public const string ConfigHubUrl = "sb://notificationhub.example/";
        public const string ConfigHubPath = "memberapphub";
        public const string ConfigHubKey = "<NOTIFICATION_HUB_LISTEN_KEY>";

        private NotificationHub GetHub(Context context)
        {
            // The first call creates and caches the hub, and later calls on the same instance
            // reuse it.
            return _hub ?? 
                (
                    _hub = new NotificationHub(
                        ConfigHubPath,
                        ConnectionString.CreateUsingSharedAccessKeyWithListenAccess(new Java.Net.URI(ConfigHubUrl), ConfigHubKey),
                        context
                    )
                );
        }

        public static void UnRegister(Context context)
        {
            GcmClient.UnRegister(context);
        }

        public static void Register(Context context)
        {
            // Requests a GCM registration only when no id is known. After a process restart the
            // static id is empty again, so registration is requested once more.
            if(string.IsNullOrEmpty(_registrationId))
                GcmClient.Register(context, MemberPortalGcmReceiver.SenderIds);
        }

        public MemberPortalGcmService() : base(MemberPortalGcmReceiver.SenderIds)
        {
        }

        protected override void OnRegistered(Context context, string registrationId)
        {
            try
            {
                var hub = GetHub(context);
                // The id is stored only after hub registration succeeds, and a failure is logged
                // and leaves the previous id in place.
                var reg = hub.Register(registrationId);

                _registrationId = registrationId;

                System.Console.WriteLine("Azure Registered: " + reg.PNSHandle + " -> " + reg.NotificationHubPath);
            }
            catch (System.Exception ex)
            {
                Hudaf.Logger.LogError(ex, "MemberPortalGcmService.OnRegistered");
            }
        }

        protected override void OnUnRegistered(Context context, string registrationId)
        {
            try
            {
                var hub = GetHub(context);
                hub.Unregister();
                // The id is cleared only if the hub unregistration succeeds, so after a failure
                // Register keeps skipping.
                _registrationId = null;
            }
            catch (System.Exception ex)
            {
                Hudaf.Logger.LogError(ex, "MemberPortalGcmService.OnUnRegistered");
            }

        }

        protected override void OnMessage(Context context, Intent intent)
        {
            System.Console.WriteLine("Received Notification");

            var msg = intent.Extras.GetString("msg");
            var title = intent.Extras.GetString("title");
            var type = intent.Extras.GetString("type");
            

            // A message is shown only when both title and text are present, and the type may still
            // be rejected in CreateNotification.
            if (!string.IsNullOrEmpty(title) && !string.IsNullOrEmpty(msg))
                CreateNotification(title, msg, type);

        }

        private void CreateNotification(string title, string desc, string messageType)
        {
            NotificationType notificationType = NotificationTypes.GetNotificationTyp(messageType);
            // Types that GetNotificationTyp maps to Invalid are dropped without showing anything.
            if (notificationType == NotificationType.Invalid)
            {
                // do nothing
                return;
            }

            // Create notification
            var notificationIntent = new Intent(this, typeof(NotificationReceiver));
            // The type is passed to NotificationReceiver as an int extra.
            notificationIntent.PutExtra("notificationTyp", (int) notificationType);

            // The type is the request code, so each type has its own PendingIntent and
            // UpdateCurrent only replaces the extra of a notification of the same type.
            var pendingIntent = PendingIntent.GetBroadcast(this, (int) notificationType, notificationIntent, PendingIntentFlags.UpdateCurrent);
                
            
            // With auto-cancel set, the notification disappears when the user taps it.
            var builder = new Notification.Builder(this)
                .SetSmallIcon(Resource.Drawable.notification_icon)
                .SetContentTitle(title)
                .SetContentText(desc)
                .SetContentIntent(pendingIntent)
                .SetAutoCancel(true);

            // Build the notification:
            var notification = builder.Build();

            // Get the notification manager:
            var notificationManager =
                this.GetSystemService(Context.NotificationService) as NotificationManager;

            // Publish the notification:
            if (notificationManager != null && notificationType != NotificationType.Invalid)
                notificationManager.Notify((int)notificationType, notification);
        }

        protected override bool OnRecoverableError(Context context, string errorId)
        {
            return true;
        }

        protected override void OnError(Context context, string errorId)
        {
            
        }
    }
}
