// Part of the replacement of the application framework Torderel.Framework: the event broker (topics with publications
// and subscriptions, scopes and thread options).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.WorkItemModel;

namespace Torderel.Framework.EventModel
{
    public enum ThreadOption
    {
        Publisher,
        UserInterface,
        Main
    }

    public enum PublicationScope
    {
        Global,
        WorkItem,
        Descendants
    }

    public class DataEventArgs<TData> : EventArgs
    {
        public DataEventArgs(TData data)
        {
            Data = data;
        }

        public TData Data { get; }
    }

    // Raising the event fires the topic.
    [AttributeUsage(AttributeTargets.Event, AllowMultiple = true)]
    public sealed class EventPublicationAttribute : Attribute
    {
        public EventPublicationAttribute(string topic) : this(topic, PublicationScope.Global)
        {
        }

        public EventPublicationAttribute(string topic, PublicationScope scope)
        {
            Topic = topic;
            Scope = scope;
        }

        public string Topic { get; }

        public PublicationScope Scope { get; }
    }

    // The method (object sender, TEventArgs e) is called whenever the topic fires.
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class EventSubscriptionAttribute : Attribute
    {
        public EventSubscriptionAttribute(string topic) : this(topic, ThreadOption.Publisher)
        {
        }

        public EventSubscriptionAttribute(string topic, ThreadOption threadOption)
        {
            Topic = topic;
            ThreadOption = threadOption;
        }

        public string Topic { get; }

        public ThreadOption ThreadOption { get; set; }
    }

    public class EventTopicCollection
    {
        private readonly Dictionary<string, EventTopic> topics = new Dictionary<string, EventTopic>();

        public EventTopic this[string topic]
        {
            get
            {
                lock (topics)
                {
                    EventTopic eventTopic;
                    if (!topics.TryGetValue(topic, out eventTopic))
                        topics.Add(topic, eventTopic = new EventTopic(topic));
                    return eventTopic;
                }
            }
        }

        public bool Contains(string topic)
        {
            lock (topics)
                return topics.ContainsKey(topic);
        }

        // Removes every publication and subscription of the object, or of every object of the work item.
        internal void RemoveAll(object publisherOrSubscriberOrWorkItem)
        {
            EventTopic[] all;
            lock (topics)
                all = topics.Values.ToArray();
            foreach (EventTopic topic in all)
                topic.RemoveAll(publisherOrSubscriberOrWorkItem);
        }
    }

    public class EventTopic
    {
        private static readonly MethodInfo FireMethod = typeof(Publication).GetMethod(nameof(Publication.Fire));
        private readonly List<Publication> publications = new List<Publication>();
        private readonly List<Subscription> subscriptions = new List<Subscription>();

        internal EventTopic(string name)
        {
            Name = name;
        }

        public string Name { get; }

        // Hooks the broker to the publisher's event: raising it fires this topic in the given scope.
        public void AddPublication(object publisher, string eventName, WorkItem workItem, PublicationScope scope)
        {
            EventInfo eventInfo = publisher.GetType().GetEvent(eventName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (eventInfo == null)
                throw new ArgumentException("The publisher has no event " + eventName + ".", nameof(eventName));
            var publication = new Publication { Topic = this, Publisher = publisher, Event = eventInfo, WorkItem = workItem, Scope = scope };
            publication.Handler = Delegate.CreateDelegate(eventInfo.EventHandlerType, publication, FireMethod);
            eventInfo.GetAddMethod(true).Invoke(publisher, new object[] { publication.Handler });
            lock (publications)
                publications.Add(publication);
        }

        public void RemovePublication(object publisher, string eventName)
        {
            Publication[] removed;
            lock (publications)
            {
                removed = publications.Where(p => ReferenceEquals(p.Publisher, publisher) && p.Event.Name == eventName).ToArray();
                publications.RemoveAll(removed.Contains);
            }
            foreach (Publication publication in removed)
                publication.Event.GetRemoveMethod(true).Invoke(publisher, new object[] { publication.Handler });
        }

        public void AddSubscription(object subscriber, string handlerMethodName, WorkItem workItem, ThreadOption threadOption)
        {
            MethodInfo method = subscriber.GetType().GetMethod(handlerMethodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (method == null)
                throw new ArgumentException("The subscriber has no method " + handlerMethodName + ".", nameof(handlerMethodName));
            AddSubscription(subscriber, method, workItem, threadOption);
        }

        internal void AddSubscription(object subscriber, MethodInfo method, WorkItem workItem, ThreadOption threadOption)
        {
            lock (subscriptions)
                subscriptions.Add(new Subscription { Subscriber = subscriber, Method = method, WorkItem = workItem, ThreadOption = threadOption });
        }

        public void RemoveSubscription(object subscriber, string handlerMethodName)
        {
            lock (subscriptions)
                subscriptions.RemoveAll(s => ReferenceEquals(s.Subscriber, subscriber) && s.Method.Name == handlerMethodName);
        }

        // Calls the subscribers the scope reaches: all (Global), those of the work item (WorkItem), or those of the
        // work item and its descendants (Descendants).
        public void Fire(object sender, EventArgs e, WorkItem workItem, PublicationScope scope)
        {
            Subscription[] targets;
            lock (subscriptions)
                targets = subscriptions.Where(s => Reaches(s.WorkItem, workItem, scope)).ToArray();
            foreach (Subscription subscription in targets)
            {
                object[] arguments = subscription.Method.GetParameters().Length == 0 ? new object[0] : new[] { sender, e };
                Action call = () => Builder.Invoke(() => subscription.Method.Invoke(subscription.Subscriber, arguments));
                (subscription.WorkItem ?? workItem)?.Dispatch(subscription.ThreadOption, call);
            }
        }

        internal void RemoveAll(object owner)
        {
            Publication[] removed;
            lock (publications)
                removed = publications.Where(p => ReferenceEquals(p.Publisher, owner) || ReferenceEquals(p.WorkItem, owner)).ToArray();
            foreach (Publication publication in removed)
                RemovePublication(publication.Publisher, publication.Event.Name);
            lock (subscriptions)
                subscriptions.RemoveAll(s => ReferenceEquals(s.Subscriber, owner) || ReferenceEquals(s.WorkItem, owner));
        }

        private static bool Reaches(WorkItem subscriber, WorkItem publisher, PublicationScope scope)
        {
            if (scope == PublicationScope.Global || publisher == null)
                return true;
            if (scope == PublicationScope.WorkItem)
                return subscriber == publisher;
            for (WorkItem current = subscriber; current != null; current = current.Parent)
                if (current == publisher)
                    return true;
            return false;
        }

        private sealed class Publication
        {
            public EventTopic Topic;
            public object Publisher;
            public EventInfo Event;
            public WorkItem WorkItem;
            public PublicationScope Scope;
            public Delegate Handler;

            public void Fire(object sender, EventArgs e) => Topic.Fire(sender, e, WorkItem, Scope);
        }

        private sealed class Subscription
        {
            public object Subscriber;
            public MethodInfo Method;
            public WorkItem WorkItem;
            public ThreadOption ThreadOption;
        }
    }
}
