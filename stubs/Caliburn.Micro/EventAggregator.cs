// Stand-in for Caliburn.Micro: publishes messages to the subscribers that handle their type, in the order they
// subscribed. Subscribers are held weakly.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Caliburn.Micro
{
    public interface IHandle<TMessage>
    {
        void Handle(TMessage message);
    }

    public interface IEventAggregator
    {
        void Subscribe(object subscriber);

        void Unsubscribe(object subscriber);

        void PublishOnCurrentThread(object message);
    }

    public class EventAggregator : IEventAggregator
    {
        private readonly List<WeakReference> _subscribers = new List<WeakReference>();

        /// <summary>
        /// A null subscriber is not rejected here, unlike Caliburn.Micro, which throws
        /// ArgumentNullException; it matches any dead reference, or is stored as a reference that
        /// is already dead.
        /// </summary>
        public void Subscribe(object subscriber)
        {
            lock (_subscribers)
            {
                if (!_subscribers.Any(reference => reference.Target == subscriber))
                {
                    _subscribers.Add(new WeakReference(subscriber));
                }
            }
        }

        public void Unsubscribe(object subscriber)
        {
            lock (_subscribers)
            {
                _subscribers.RemoveAll(reference => reference.Target == subscriber || !reference.IsAlive);
            }
        }

        /// <summary>
        /// A null message reaches no handler and raises nothing here, unlike Caliburn.Micro, which
        /// throws ArgumentNullException.
        /// </summary>
        public void PublishOnCurrentThread(object message)
        {
            List<WeakReference> subscribers;
            lock (_subscribers)
            {
                _subscribers.RemoveAll(reference => !reference.IsAlive);
                subscribers = _subscribers.ToList();
            }

            // a handler may subscribe or unsubscribe others: the publish goes on over the subscribers it started with
            foreach (var reference in subscribers)
            {
                var subscriber = reference.Target;
                if (subscriber == null || !IsSubscribed(reference))
                {
                    continue;
                }
                var handlers = subscriber.GetType().GetInterfaces().Where(type =>
                    type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IHandle<>) &&
                    type.GetGenericArguments()[0].IsInstanceOfType(message));
                foreach (var handler in handlers)
                {
                    handler.GetMethod("Handle").Invoke(subscriber, new[] { message });
                }
            }
        }

        private bool IsSubscribed(WeakReference reference)
        {
            lock (_subscribers)
            {
                return _subscribers.Contains(reference);
            }
        }
    }
}
