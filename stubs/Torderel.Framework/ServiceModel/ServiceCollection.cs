// Part of the replacement of the application framework Torderel.Framework: the services of a work item, looked up
// through its parents up to the root work item.
using System;
using System.Collections.Generic;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.WorkItemModel;

namespace Torderel.Framework.ServiceModel
{
    // A constructor parameter (or property) that receives the service of its type; a WorkItem/UIWorkItem
    // parameter receives the work item the object is built in.
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property)]
    public sealed class ServiceDependencyAttribute : ParameterAttribute
    {
        public bool Required { get; set; } = true;

        public override IParameter CreateParameter(Type memberType) => new Parameter(c => c.WorkItem.Services.Get(memberType, Required));
    }

    public class ServiceMissingException : Exception
    {
        public ServiceMissingException(Type serviceType)
            : base("The service " + serviceType.FullName + " is not available.")
        {
            ServiceType = serviceType;
        }

        public Type ServiceType { get; }
    }

    public class ServiceCollection
    {
        private readonly WorkItem owner;
        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();
        private readonly Dictionary<Type, Type> onDemand = new Dictionary<Type, Type>();
        private readonly HashSet<Type> creating = new HashSet<Type>();

        internal ServiceCollection(WorkItem owner)
        {
            this.owner = owner;
        }

        private ServiceCollection Parent => owner.Parent?.Services;

        public T Get<T>() => (T)Get(typeof(T), false);

        public T Get<T>(bool ensureExists) => (T)Get(typeof(T), ensureExists);

        public object Get(Type serviceType) => Get(serviceType, false);

        public object Get(Type serviceType, bool ensureExists)
        {
            if (typeof(WorkItem).IsAssignableFrom(serviceType) && serviceType.IsInstanceOfType(owner))
                return owner;
            object service = GetLocal(serviceType) ?? Parent?.Get(serviceType, false);
            if (service == null && ensureExists)
                throw new ServiceMissingException(serviceType);
            return service;
        }

        public bool Contains(Type serviceType) => Get(serviceType, false) != null;

        public void Add<T>(T service) => Add(typeof(T), service);

        public void Add(Type serviceType, object service)
        {
            if (!serviceType.IsInstanceOfType(service))
                throw new ArgumentException("The service does not implement " + serviceType.FullName + ".", nameof(service));
            lock (services)
            {
                onDemand.Remove(serviceType);
                services[serviceType] = service;
            }
        }

        public TService AddNew<TImplementation, TService>() where TImplementation : TService => (TService)AddNew(typeof(TImplementation), typeof(TService));

        public object AddNew(Type implementationType, Type serviceType)
        {
            object service = Builder.Create(owner, implementationType);
            Builder.BuildUp(owner, service, null);
            Add(serviceType, service);
            return service;
        }

        // The implementation is created (with its own dependencies) when the service is first asked for.
        public void AddOnDemand(Type implementationType, Type serviceType)
        {
            lock (services)
            {
                services.Remove(serviceType);
                onDemand[serviceType] = implementationType;
            }
        }

        internal IEnumerable<object> Instances
        {
            get
            {
                lock (services)
                    return new List<object>(services.Values);
            }
        }

        private object GetLocal(Type serviceType)
        {
            lock (services)
            {
                object service;
                if (services.TryGetValue(serviceType, out service))
                    return service;
                Type implementation;
                if (!onDemand.TryGetValue(serviceType, out implementation))
                    return null;
                if (!creating.Add(serviceType))
                    throw new InvalidOperationException("The service " + serviceType.FullName + " depends on itself.");
                try
                {
                    service = Builder.Create(owner, implementation);
                    Builder.BuildUp(owner, service, null);
                }
                finally
                {
                    creating.Remove(serviceType);
                }
                onDemand.Remove(serviceType);
                services[serviceType] = service;
                return service;
            }
        }
    }
}
