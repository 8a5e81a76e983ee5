// Stand-in for MvvmCross 3's Messenger plugin (Cirrious.MvvmCross.Plugins.Messenger), written from its callers: typed publish/subscribe.
using System;
using System.Collections.Generic;
using System.Linq;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Plugins;

namespace Cirrious.MvvmCross.Plugins.Messenger
{
    public abstract class MvxMessage
    {
        protected MvxMessage(object sender)
        {
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }
            Sender = sender;
        }

        public object Sender { get; private set; }
    }

    public enum MvxReference
    {
        Weak,
        Strong
    }

    /// <summary>
    /// Disposing unsubscribes. For a weak subscription the token holds the only strong reference to the action,
    /// so the subscription lives exactly as long as the token.
    /// </summary>
    public sealed class MvxSubscriptionToken : IDisposable
    {
        private readonly Action _unsubscribe;
        private readonly object _keptAlive;

        public MvxSubscriptionToken(Guid id, Action unsubscribe, object keptAlive)
        {
            Id = id;
            _unsubscribe = unsubscribe;
            _keptAlive = keptAlive;
        }

        public Guid Id { get; private set; }

        public void Dispose()
        {
            _unsubscribe();
        }
    }

    public interface IMvxMessenger
    {
        MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null)
            where TMessage : MvxMessage;

        void Unsubscribe<TMessage>(MvxSubscriptionToken subscriptionToken) where TMessage : MvxMessage;

        void Publish<TMessage>(TMessage message) where TMessage : MvxMessage;
    }

    /// <summary>
    /// Delivers synchronously on the publishing thread to the subscribers of exactly TMessage;
    /// weak subscriptions whose action was collected are dropped.
    /// </summary>
    public class MvxMessengerHub : IMvxMessenger
    {
        private readonly Dictionary<Type, Dictionary<Guid, Subscription>> _subscriptions = new Dictionary<Type, Dictionary<Guid, Subscription>>();

        public MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null)
            where TMessage : MvxMessage
        {
            if (deliveryAction == null)
            {
                throw new ArgumentNullException("deliveryAction");
            }
            var id = Guid.NewGuid();
            // The tag argument is ignored in this stub, and nothing is stored for it. MvvmCross 3
            // keeps the tag with the subscription so that subscriptions can be counted or checked
            // by tag.
            var subscription = new Subscription(deliveryAction, reference);
            lock (_subscriptions)
            {
                Dictionary<Guid, Subscription> ofType;
                if (!_subscriptions.TryGetValue(typeof(TMessage), out ofType))
                {
                    ofType = new Dictionary<Guid, Subscription>();
                    _subscriptions[typeof(TMessage)] = ofType;
                }
                ofType[id] = subscription;
            }
            return new MvxSubscriptionToken(id, () => Unsubscribe<TMessage>(id), deliveryAction);
        }

        public void Unsubscribe<TMessage>(MvxSubscriptionToken subscriptionToken) where TMessage : MvxMessage
        {
            Unsubscribe<TMessage>(subscriptionToken.Id);
        }

        public void Publish<TMessage>(TMessage message) where TMessage : MvxMessage
        {
            var actions = new List<Action<TMessage>>();
            lock (_subscriptions)
            {
                Dictionary<Guid, Subscription> ofType;
                if (!_subscriptions.TryGetValue(typeof(TMessage), out ofType))
                {
                    return;
                }
                foreach (var subscription in ofType.ToList())
                {
                    var action = (Action<TMessage>)subscription.Value.Action;
                    if (action == null)
                    {
                        ofType.Remove(subscription.Key);
                    }
                    else
                    {
                        actions.Add(action);
                    }
                }
            }
            foreach (var action in actions)
            {
                action(message);
            }
        }

        /// <summary>
        /// Holds the action strongly, or only weakly (then the token keeps it alive).
        /// </summary>
        private sealed class Subscription
        {
            private readonly Delegate _strong;
            private readonly WeakReference _weak;

            public Subscription(Delegate action, MvxReference reference)
            {
                if (reference == MvxReference.Weak)
                {
                    _weak = new WeakReference(action);
                }
                else
                {
                    _strong = action;
                }
            }

            public Delegate Action
            {
                get { return _strong ?? (Delegate)_weak.Target; }
            }
        }

        private void Unsubscribe<TMessage>(Guid id)
        {
            lock (_subscriptions)
            {
                Dictionary<Guid, Subscription> ofType;
                if (_subscriptions.TryGetValue(typeof(TMessage), out ofType))
                {
                    ofType.Remove(id);
                }
            }
        }
    }

    public class PluginLoader : IMvxPluginLoader
    {
        public static readonly PluginLoader Instance = new PluginLoader();

        public void EnsureLoaded()
        {
            if (!Mvx.CanResolve<IMvxMessenger>())
            {
                Mvx.RegisterSingleton<IMvxMessenger>(new MvxMessengerHub());
            }
        }
    }
}
