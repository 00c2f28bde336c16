// Part of the replacement of the application framework Torderel.Framework: the work item, a container of state,
// services, child work items and items, with its life cycle.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.StateModel;

namespace Torderel.Framework.WorkItemModel
{
    // Registers the class as the work item IWorkItemManager creates for the given interface.
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class WorkItemAttribute : Attribute
    {
        public WorkItemAttribute(Type workItemInterface)
        {
            WorkItemInterface = workItemInterface;
        }

        public Type WorkItemInterface { get; }
    }

    public class WorkItem : IDisposable
    {
        // Hands the parent to the base constructor while WorkItemCollection constructs a child.
        [ThreadStatic]
        private static WorkItem constructingParent;

        private readonly EventTopicCollection eventTopics;
        private readonly List<IBuilderStrategy> builderStrategies;
        private SynchronizationContext uiContext;
        private Thread uiThread;
        private bool terminated;

        public WorkItem()
        {
            Parent = constructingParent;
            constructingParent = null;
            Key = Guid.NewGuid().ToString();
            State = new State(this);
            Services = new ServiceCollection(this);
            WorkItems = new WorkItemCollection(this);
            Items = new ItemCollection(this);
            if (Parent == null)
            {
                eventTopics = new EventTopicCollection();
                builderStrategies = new List<IBuilderStrategy>();
                uiContext = SynchronizationContext.Current;
                uiThread = Thread.CurrentThread;
            }
        }

        public WorkItem Parent { get; private set; }

        public WorkItem RootWorkItem => Parent == null ? this : Parent.RootWorkItem;

        public string Key { get; internal set; }

        public State State { get; }

        public ServiceCollection Services { get; }

        public WorkItemCollection WorkItems { get; }

        public ItemCollection Items { get; }

        // Event topics are shared by the whole application (the root work item's broker).
        public EventTopicCollection EventTopics => RootWorkItem.eventTopics;

        // Additional build steps applied to every object built in the application.
        public IList<IBuilderStrategy> BuilderStrategies => RootWorkItem.builderStrategies;

        public bool IsTerminated => terminated;

        public void Run()
        {
            OnRunStarted();
        }

        public void Activate()
        {
            OnActivated();
        }

        public void Terminate()
        {
            if (terminated)
                return;
            terminated = true;
            foreach (WorkItem child in WorkItems.ToArray())
                child.Terminate();
            try
            {
                OnTerminated();
            }
            finally
            {
                Items.TearDownAll();
                Builder.TearDown(this, this);
                foreach (IDisposable service in Services.Instances.OfType<IDisposable>().Where(s => s != this))
                    Release(service);
                if (Parent != null)
                {
                    EventTopics.RemoveAll(this);
                    Parent.WorkItems.Detach(this);
                }
                else
                {
                    builderStrategies.Clear();
                }
            }
        }

        public void Dispose()
        {
            Terminate();
            GC.SuppressFinalize(this);
        }

        protected virtual void OnInitialized()
        {
        }

        protected virtual void OnRunStarted()
        {
        }

        protected virtual void OnActivated()
        {
        }

        protected virtual void OnTerminated()
        {
        }

        internal static T Construct<T>(WorkItem parent, Func<T> construct)
        {
            WorkItem previous = constructingParent;
            constructingParent = parent;
            try
            {
                return construct();
            }
            finally
            {
                constructingParent = previous;
            }
        }

        internal void Initialize(string key)
        {
            if (key != null)
                Key = key;
            Builder.BuildUp(this, this, key);
            OnInitialized();
        }

        // Runs the action on the thread the option asks for: UserInterface and Main go to the thread that created
        // the root work item (through its synchronization context); Publisher runs on the calling thread.
        internal void Dispatch(ThreadOption option, Action action)
        {
            WorkItem root = RootWorkItem;
            if (root.uiContext == null && Thread.CurrentThread == root.uiThread)
                root.uiContext = SynchronizationContext.Current;
            SynchronizationContext context = root.uiContext;
            if (option == ThreadOption.Publisher || context == null || Thread.CurrentThread == root.uiThread)
            {
                action();
                return;
            }
            Exception error = null;
            context.Send(_ =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            }, null);
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        internal static void Release(IDisposable disposable)
        {
            try
            {
                disposable.Dispose();
            }
            catch (Exception ex)
            {
                Tracer.Error("Framework", ex, "Disposing " + disposable.GetType().FullName + " failed.");
            }
        }
    }
}
