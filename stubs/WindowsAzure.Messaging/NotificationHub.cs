// Plain stand-in for Azure Notification Hubs for Android (WindowsAzure.Messaging): registrations are kept in
// memory, in the hub and in the static list Registrations; nothing reaches a network.
using System.Collections.Generic;
using Android.Content;

namespace WindowsAzure.Messaging
{
    public class NotificationHub
    {
        private static readonly List<Registration> AllRegistrations = new List<Registration>();

        private readonly string _notificationHubPath;
        private Registration _registration;

        /// <summary>
        /// The connectionString and context are ignored and never checked; the library's hub uses
        /// the connection string to reach the service.
        /// </summary>
        public NotificationHub(string notificationHubPath, string connectionString, Context context)
        {
            _notificationHubPath = notificationHubPath;
        }

        /// <summary>The registrations of all hubs in this process, for the device to show.</summary>
        public static IReadOnlyList<Registration> Registrations
        {
            get
            {
                lock (AllRegistrations)
                {
                    return AllRegistrations.ToArray();
                }
            }
        }

        /// <summary>
        /// The tags are dropped here, whereas the library sends them to the service along with the
        /// handle.
        /// </summary>
        public Registration Register(string pnsHandle, params string[] tags)
        {
            lock (AllRegistrations)
            {
                AllRegistrations.Remove(_registration);
                _registration = new Registration(pnsHandle, _notificationHubPath);
                AllRegistrations.Add(_registration);
                return _registration;
            }
        }

        public void Unregister()
        {
            lock (AllRegistrations)
            {
                AllRegistrations.Remove(_registration);
                _registration = null;
            }
        }
    }

    public class Registration
    {
        internal Registration(string pnsHandle, string notificationHubPath)
        {
            PNSHandle = pnsHandle;
            NotificationHubPath = notificationHubPath;
        }

        public string PNSHandle { get; }

        public string NotificationHubPath { get; }
    }

    public static class ConnectionString
    {
        public static string CreateUsingSharedAccessKeyWithListenAccess(Java.Net.URI endPoint, string listenAccessSecret)
        {
            return "Endpoint=" + endPoint + ";SharedAccessKeyName=DefaultListenSharedAccessSignature;SharedAccessKey=" + listenAccessSecret;
        }
    }
}
