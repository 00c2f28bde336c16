// Part of the replacement of the application framework Torderel.Framework: the type catalogue of an application. Adding
// an assembly makes its types known and registers its [Service] classes, [WorkItem] classes and builder strategies.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.WorkItemModel;

namespace Torderel.Framework.Collections
{
    public interface ITypeCatalog
    {
        IEnumerable<Assembly> Assemblies { get; }

        // The types for which filter(full name, type) is true.
        IEnumerable<Type> FindAll(Func<string, Type, bool> filter);

        // The type with this full name, or null.
        Type GetRegisteredType(string fullName);
    }

    internal sealed class TypeCatalog : ITypeCatalog
    {
        private static readonly ConcurrentDictionary<Assembly, Registrations> Scanned = new ConcurrentDictionary<Assembly, Registrations>();
        private readonly WorkItem root;
        private readonly WorkItemManager workItemManager;
        private readonly List<Assembly> assemblies = new List<Assembly>();
        private readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        public TypeCatalog(WorkItem root, WorkItemManager workItemManager)
        {
            this.root = root;
            this.workItemManager = workItemManager;
        }

        public IEnumerable<Assembly> Assemblies
        {
            get
            {
                lock (types)
                    return assemblies.ToList();
            }
        }

        public IEnumerable<Type> FindAll(Func<string, Type, bool> filter)
        {
            KeyValuePair<string, Type>[] all;
            lock (types)
                all = types.ToArray();
            return all.Where(t => filter(t.Key, t.Value)).Select(t => t.Value).ToList();
        }

        public Type GetRegisteredType(string fullName)
        {
            lock (types)
            {
                Type type;
                return fullName != null && types.TryGetValue(fullName, out type) ? type : null;
            }
        }

        public bool Contains(Assembly assembly)
        {
            lock (types)
                return assemblies.Contains(assembly);
        }

        public void Add(Assembly assembly)
        {
            Registrations registrations = Scanned.GetOrAdd(assembly, a => new Registrations(a));
            lock (types)
            {
                if (assemblies.Contains(assembly))
                    return;
                assemblies.Add(assembly);
                foreach (Type type in registrations.Types)
                    if (!types.ContainsKey(type.FullName))
                        types.Add(type.FullName, type);
            }
            foreach (var service in registrations.Services)
                root.Services.AddOnDemand(service.Implementation, service.Interface);
            foreach (var workItem in registrations.WorkItems)
                workItemManager.Register(workItem.Interface, workItem.Implementation);
            foreach (Type strategy in registrations.Strategies)
                root.BuilderStrategies.Add((IBuilderStrategy)Activator.CreateInstance(strategy));
            Tracer.Verbose("Framework", "Catalogue: {0} ({1} services, {2} work items)", assembly.GetName().Name, registrations.Services.Length, registrations.WorkItems.Length);
        }

        // What an assembly contributes; scanned once per process.
        private sealed class Registrations
        {
            public Registrations(Assembly assembly)
            {
                Type[] all;
                try
                {
                    all = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException ex)
                {
                    all = ex.Types.Where(t => t != null).ToArray();
                    Tracer.Error("Framework", "Some types of {0} could not be loaded: {1}", assembly.GetName().Name, ex.LoaderExceptions.FirstOrDefault()?.Message);
                }
                Types = all.Where(t => t.FullName != null && !t.FullName.Contains("<")).ToArray();
                Type[] concrete = Types.Where(t => t.IsClass && !t.IsAbstract).ToArray();
                Services = concrete.SelectMany(t => Attributes<ServiceAttribute>(t).Select(a => (a.ServiceType, t))).ToArray();
                WorkItems = concrete.SelectMany(t => Attributes<WorkItemAttribute>(t).Select(a => (a.WorkItemInterface, t))).ToArray();
                Strategies = concrete.Where(t => typeof(IBuilderStrategy).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null).OrderBy(t => t.FullName).ToArray();
            }

            public Type[] Types { get; }

            public (Type Interface, Type Implementation)[] Services { get; }

            public (Type Interface, Type Implementation)[] WorkItems { get; }

            public Type[] Strategies { get; }

            private static IEnumerable<T> Attributes<T>(Type type) where T : Attribute
            {
                try
                {
                    return type.GetCustomAttributes(typeof(T), false).Cast<T>();
                }
                catch (Exception)
                {
                    return Enumerable.Empty<T>();
                }
            }
        }
    }
}
