// Stand-in for Prism's event aggregator (Prism is not served here): one event object per event
// type, with real publish/subscribe. As in Prism's default, a subscriber is held weakly, so a
// collected subscriber drops out; subscribers are called on the publishing thread.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Prism.Events
{
    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> _events = new Dictionary<Type, EventBase>();

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (_events)
            {
                if (!_events.TryGetValue(typeof(TEventType), out var existing))
                {
                    existing = new TEventType();
                    _events[typeof(TEventType)] = existing;
                }
                return (TEventType)existing;
            }
        }
    }

    public abstract class EventBase
    {
    }

    public class PubSubEvent<TPayload> : EventBase
    {
        private readonly List<Subscription> _subscriptions = new List<Subscription>();

        /// <summary>
        /// Unlike Prism's overloads, this returns no token and takes no thread option, filter or
        /// keep-alive flag, so every subscriber is held weakly and runs on the publishing thread.
        /// </summary>
        public void Subscribe(Action<TPayload> action)
        {
            lock (_subscriptions)
                _subscriptions.Add(new Subscription(action));
        }

        public void Unsubscribe(Action<TPayload> subscriber)
        {
            lock (_subscriptions)
                _subscriptions.RemoveAll(s => s.Matches(subscriber));
        }

        public void Publish(TPayload payload)
        {
            List<Action<TPayload>> live;
            lock (_subscriptions)
            {
                _subscriptions.RemoveAll(s => s.GetAction() == null);
                live = _subscriptions.Select(s => s.GetAction()).Where(a => a != null).ToList();
            }
            foreach (var action in live)
                action(payload);
        }

        private sealed class Subscription
        {
            private readonly Action<TPayload> _static;
            private readonly WeakReference _target;
            private readonly MethodInfo _method;

            public Subscription(Action<TPayload> action)
            {
                if (action.Target == null)
                    _static = action;
                else
                {
                    _target = new WeakReference(action.Target);
                    _method = action.Method;
                }
            }

            public Action<TPayload> GetAction()
            {
                if (_static != null)
                    return _static;
                var target = _target.Target;
                return target == null ? null : (Action<TPayload>)Delegate.CreateDelegate(typeof(Action<TPayload>), target, _method);
            }

            public bool Matches(Action<TPayload> action)
            {
                if (_static != null)
                    return _static == action;
                return _method == action.Method && ReferenceEquals(_target.Target, action.Target);
            }
        }
    }
}
