// Plain stand-in for the GCM client component (namespace Gcm, as the app imports it): registration makes up
// a local id from the sender ids and hands it to the app's service; the device delivers pushes through
// GcmClient.DeliverMessage, which reach the app only while it is registered. The registration lives as long as the
// device's process, so it outlives an app restart, as on a phone. Nothing reaches a network.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Android.App;
using Android.Content;

namespace Gcm
{
    /// <summary>Names the app's GCM service through its type argument; GcmClient finds the service this way.</summary>
    public abstract class GcmBroadcastReceiverBase<TService> : BroadcastReceiver
        where TService : GcmServiceBase
    {
        /// <summary>A broadcast for the app's GCM service goes on to it.</summary>
        public override void OnReceive(Context context, Intent intent)
        {
            GcmClient.Deliver(intent);
        }
    }

    public abstract class GcmServiceBase : IntentService
    {
        protected GcmServiceBase(params string[] senderIds)
        {
        }

        protected abstract void OnRegistered(Context context, string registrationId);

        protected abstract void OnUnRegistered(Context context, string registrationId);

        protected abstract void OnMessage(Context context, Intent intent);

        protected virtual bool OnRecoverableError(Context context, string errorId)
        {
            return true;
        }

        protected abstract void OnError(Context context, string errorId);

        /// <summary>The stand-in's only intent is a RECEIVE intent with the message in its extras.</summary>
        protected override void OnHandleIntent(Intent intent)
        {
            OnMessage(ApplicationContext, intent);
        }

        internal void HandleRegistered(Context context, string registrationId)
        {
            OnRegistered(context, registrationId);
        }

        internal void HandleUnRegistered(Context context, string registrationId)
        {
            OnUnRegistered(context, registrationId);
        }

        internal void HandleIntent(Intent intent)
        {
            OnHandleIntent(intent);
        }
    }

    public static class GcmClient
    {
        private const string ReceiveAction = "com.google.android.c2dm.intent.RECEIVE";

        private static readonly object Gate = new object();
        private static GcmServiceBase _service;
        private static string _registrationId;

        public static void Register(Context context, params string[] senderIds)
        {
            using (var sha = SHA256.Create())
            {
                var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(string.Join(",", senderIds)));
                _registrationId = "local-" + Convert.ToHexString(hash, 0, 8).ToLowerInvariant();
            }

            GetService().HandleRegistered(context, _registrationId);
        }

        public static void UnRegister(Context context)
        {
            var registrationId = _registrationId;
            _registrationId = null;
            GetService().HandleUnRegistered(context, registrationId);
        }

        /// <summary>
        /// A push message arrives while the app is registered: its extras reach the service's OnMessage in a RECEIVE
        /// intent, with the application context, as GCM delivers them.
        /// </summary>
        public static void DeliverMessage(Context context, IDictionary<string, string> extras)
        {
            if (_registrationId == null)
            {
                return;
            }

            var intent = new Intent(ReceiveAction);
            foreach (var extra in extras)
            {
                intent.PutExtra(extra.Key, extra.Value);
            }

            Deliver(intent);
        }

        internal static void Deliver(Intent intent)
        {
            GetService().HandleIntent(intent);
        }

        /// <summary>One instance of the TService named by the app's GcmBroadcastReceiverBase subclass.</summary>
        private static GcmServiceBase GetService()
        {
            lock (Gate)
            {
                if (_service == null)
                {
                    var serviceType = AppDomain.CurrentDomain.GetAssemblies()
                        .Where(assembly => assembly.GetReferencedAssemblies().Any(name => name.Name == "Gcm"))
                        .SelectMany(assembly => assembly.GetTypes())
                        .Select(type => type.BaseType)
                        .First(type => type != null && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(GcmBroadcastReceiverBase<>))
                        .GetGenericArguments()[0];
                    _service = (GcmServiceBase)Activator.CreateInstance(serviceType);
                }

                return _service;
            }
        }
    }
}
