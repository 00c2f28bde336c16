// Part of the replacement of the application framework Torderel.Framework: the state of a work item, with change
// notification to [StateChanged] methods.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Torderel.Framework.EventModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.WorkItemModel;

namespace Torderel.Framework.StateModel
{
    // Injects the value stored under the key in the work item's state.
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter)]
    public sealed class StateAttribute : ParameterAttribute
    {
        public StateAttribute(string key)
        {
            Key = key;
        }

        public string Key { get; }

        public override IParameter CreateParameter(Type memberType) => new Parameter(c => c.WorkItem.State[Key]);
    }

    // Calls the method (object sender, StateChangedEventArgs e) whenever the key is set in the work item's state.
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class StateChangedAttribute : Attribute
    {
        public StateChangedAttribute(string key) : this(key, ThreadOption.Publisher)
        {
        }

        public StateChangedAttribute(string key, ThreadOption threadOption)
        {
            Key = key;
            ThreadOption = threadOption;
        }

        public string Key { get; }

        public ThreadOption ThreadOption { get; set; }
    }

    public class StateChangedEventArgs : EventArgs
    {
        public StateChangedEventArgs(string key, object newValue, object oldValue)
        {
            Key = key;
            NewValue = newValue;
            OldValue = oldValue;
        }

        public string Key { get; }

        public object NewValue { get; }

        public object OldValue { get; }
    }

    public class State
    {
        private readonly WorkItem owner;
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private readonly List<Subscription> subscriptions = new List<Subscription>();

        public State()
        {
        }

        internal State(WorkItem owner)
        {
            this.owner = owner;
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        public object this[string key]
        {
            get
            {
                lock (values)
                {
                    object value;
                    return values.TryGetValue(key, out value) ? value : null;
                }
            }
            set
            {
                object oldValue;
                lock (values)
                {
                    values.TryGetValue(key, out oldValue);
                    values[key] = value;
                }
                RaiseStateChanged(key, value, oldValue);
            }
        }

        public bool Contains(string key)
        {
            lock (values)
                return values.ContainsKey(key);
        }

        internal void Subscribe(object subscriber, MethodInfo method, string key, ThreadOption threadOption)
        {
            lock (subscriptions)
                subscriptions.Add(new Subscription { Subscriber = subscriber, Method = method, Key = key, ThreadOption = threadOption });
        }

        internal void Unsubscribe(object subscriber)
        {
            lock (subscriptions)
                subscriptions.RemoveAll(s => ReferenceEquals(s.Subscriber, subscriber));
        }

        private void RaiseStateChanged(string key, object newValue, object oldValue)
        {
            var args = new StateChangedEventArgs(key, newValue, oldValue);
            StateChanged?.Invoke(this, args);
            Subscription[] matching;
            lock (subscriptions)
                matching = subscriptions.Where(s => s.Key == key).ToArray();
            foreach (Subscription subscription in matching)
            {
                Action call = () => Builder.Invoke(() => subscription.Method.Invoke(subscription.Subscriber, new object[] { this, args }));
                if (owner == null)
                    call();
                else
                    owner.Dispatch(subscription.ThreadOption, call);
            }
        }

        private sealed class Subscription
        {
            public object Subscriber;
            public MethodInfo Method;
            public string Key;
            public ThreadOption ThreadOption;
        }
    }
}
