// Stands in for TinyMessenger: ITinyMessengerHub/TinyMessengerHub, ITinyMessage/TinyMessageBase and
// TinyMessageSubscriptionToken, with real publish/subscribe (delivery to every subscription whose
// message type the published message is, in subscription order, on the publishing thread).
using System;
using System.Collections.Generic;
using System.Linq;

namespace TinyMessenger
{
    public interface ITinyMessage
    {
        object Sender { get; }
    }

    public abstract class TinyMessageBase : ITinyMessage
    {
        protected TinyMessageBase(object sender)
        {
            // This stub keeps a strong reference to the sender, so Sender never turns null.
            // TinyMessenger holds the sender through a WeakReference, so its Sender can become
            // null once the sender is collected.
            Sender = sender ?? throw new ArgumentNullException(nameof(sender));
        }

        public object Sender { get; }
    }

    public sealed class TinyMessageSubscriptionToken : IDisposable
    {
        readonly WeakReference hub;

        public TinyMessageSubscriptionToken(ITinyMessengerHub hub, Type messageType)
        {
            if (hub == null)
                throw new ArgumentNullException(nameof(hub));
            if (!typeof(ITinyMessage).IsAssignableFrom(messageType))
                throw new ArgumentOutOfRangeException(nameof(messageType));
            this.hub = new WeakReference(hub);
            MessageType = messageType;
        }

        public Type MessageType { get; }

        public void Dispose()
        {
            (hub.Target as ITinyMessengerHub)?.Unsubscribe(this);
        }
    }

    public interface ITinyMessengerHub
    {
        TinyMessageSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction) where TMessage : class, ITinyMessage;
        void Unsubscribe(TinyMessageSubscriptionToken subscriptionToken);
        void Publish<TMessage>(TMessage message) where TMessage : class, ITinyMessage;
    }

    public sealed class TinyMessengerHub : ITinyMessengerHub
    {
        sealed class Subscription
        {
            public TinyMessageSubscriptionToken Token;
            public Func<ITinyMessage, bool> Accepts;
            public Action<ITinyMessage> Deliver;
        }

        readonly object gate = new object();
        readonly List<Subscription> subscriptions = new List<Subscription>();

        public TinyMessageSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction) where TMessage : class, ITinyMessage
        {
            if (deliveryAction == null)
                throw new ArgumentNullException(nameof(deliveryAction));
            var token = new TinyMessageSubscriptionToken(this, typeof(TMessage));
            lock (gate)
            {
                subscriptions.Add(new Subscription
                {
                    Token = token,
                    Accepts = m => m is TMessage,
                    Deliver = m => deliveryAction((TMessage)m)
                });
            }
            return token;
        }

        public void Unsubscribe(TinyMessageSubscriptionToken subscriptionToken)
        {
            if (subscriptionToken == null)
                throw new ArgumentNullException(nameof(subscriptionToken));
            lock (gate)
                subscriptions.RemoveAll(s => ReferenceEquals(s.Token, subscriptionToken));
        }

        public void Publish<TMessage>(TMessage message) where TMessage : class, ITinyMessage
        {
            if (message == null)
                throw new ArgumentNullException(nameof(message));
            List<Subscription> targets;
            lock (gate)
                targets = subscriptions.Where(s => s.Accepts(message)).ToList();
            foreach (var target in targets)
            {
                // A subscription removed by an earlier delivery of this message is not delivered to.
                bool stillSubscribed;
                lock (gate)
                    stillSubscribed = subscriptions.Any(s => ReferenceEquals(s, target));
                if (stillSubscribed)
                    target.Deliver(message);
            }
        }
    }
}
