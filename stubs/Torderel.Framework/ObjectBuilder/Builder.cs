// Part of the replacement of the application framework Torderel.Framework: the reflection-based object builder
// (constructor choice and injection, property injection, wiring of state, event and action attributes).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Torderel.Framework.ActionModel;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.StateModel;
using Torderel.Framework.WorkItemModel;

namespace Torderel.Framework.ObjectBuilder
{
    internal static class Builder
    {
        // Creates an instance of type, resolving its constructor parameters in workItem; a work item is created as a
        // child of workItem.
        public static object Create(WorkItem workItem, Type type)
        {
            ConstructorInfo constructor = TypeMetadata.Get(type).Constructor;
            if (constructor == null)
                throw new InvalidOperationException("The type " + type.FullName + " has no constructor the builder can use.");
            var context = new BuilderContext(workItem);
            object[] arguments = constructor.GetParameters().Select(p => Resolve(context, p)).ToArray();
            if (typeof(WorkItem).IsAssignableFrom(type))
                return WorkItem.Construct(workItem, () => Invoke(() => constructor.Invoke(arguments)));
            return Invoke(() => constructor.Invoke(arguments));
        }

        public static T Invoke<T>(Func<T> call)
        {
            try
            {
                return call();
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }

        private static object Resolve(IBuilderContext context, ParameterInfo parameter)
        {
            var attribute = parameter.GetCustomAttributes(typeof(ParameterAttribute), false).OfType<ParameterAttribute>().FirstOrDefault();
            if (attribute != null)
                return attribute.CreateParameter(parameter.ParameterType).GetValue(context);
            if (parameter.HasDefaultValue)
                return context.WorkItem.Services.Get(parameter.ParameterType, false) ?? parameter.DefaultValue;
            // A parameter without an attribute is a dependency: a service or an item of the work item, else a new one.
            return context.WorkItem.Services.Get(parameter.ParameterType, false)
                ?? ResolveDependency(context.WorkItem, parameter.ParameterType, NotPresentBehavior.CreateNew);
        }

        public static object ResolveDependency(WorkItem workItem, Type type, NotPresentBehavior behavior)
        {
            object existing = workItem.Items.FirstOrDefault(type.IsInstanceOfType) ?? workItem.Services.Get(type, false);
            if (existing != null)
                return existing;
            bool creatable = type.IsClass && !type.IsAbstract && TypeMetadata.Get(type).Constructor != null;
            switch (behavior)
            {
                case NotPresentBehavior.CreateNew:
                    return workItem.Items.AddNew(type);
                case NotPresentBehavior.ThrowException:
                    // "Not present" means it can neither be found nor supplied by the builder.
                    if (creatable)
                        return workItem.Items.AddNew(type);
                    throw new DependencyMissingException("No object of type " + type.FullName + " is present in the work item.");
                default:
                    return null;
            }
        }

        // Injects properties and wires the attributes of item, which lives in workItem.
        public static void BuildUp(WorkItem workItem, object item, string id)
        {
            TypeMetadata metadata = TypeMetadata.Get(item.GetType());
            var context = new BuilderContext(workItem);
            foreach (var injection in metadata.Properties)
            {
                object value = injection.Attribute.CreateParameter(injection.Property.PropertyType).GetValue(context);
                if (value == null && injection.Property.PropertyType.IsValueType && Nullable.GetUnderlyingType(injection.Property.PropertyType) == null)
                    continue;
                Type type = Nullable.GetUnderlyingType(injection.Property.PropertyType) ?? injection.Property.PropertyType;
                // A number kept as another number type (settings come as uint) is injected converted.
                if (value != null && !type.IsInstanceOfType(value) && type.IsPrimitive && value.GetType().IsPrimitive)
                    value = Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
                if (value != null && !injection.Property.PropertyType.IsInstanceOfType(value))
                    continue;
                Invoke(() => injection.Property.GetSetMethod(true).Invoke(item, new[] { value }));
            }
            if (item is Controller controller && controller.WorkItem == null)
                controller.WorkItem = workItem as UIWorkItem;
            foreach (var handler in metadata.StateHandlers)
                workItem.State.Subscribe(item, handler.Method, handler.Attribute.Key, handler.Attribute.ThreadOption);
            foreach (var publication in metadata.Publications)
                workItem.EventTopics[publication.Attribute.Topic].AddPublication(item, publication.Event.Name, workItem, publication.Attribute.Scope);
            foreach (var subscription in metadata.Subscriptions)
                workItem.EventTopics[subscription.Attribute.Topic].AddSubscription(item, subscription.Method, workItem, subscription.Attribute.ThreadOption);
            if (metadata.HasActions)
                (workItem.Services.Get<IActionManager>(false) as ActionManager)?.AddObject(item, workItem);
            RunStrategies(workItem, item, id);
        }

        public static void TearDown(WorkItem workItem, object item)
        {
            RunStrategiesTearDown(workItem, item);
            (workItem.Services.Get<IActionManager>(false) as ActionManager)?.RemoveObject(item);
            workItem.EventTopics.RemoveAll(item);
            workItem.State.Unsubscribe(item);
        }

        public static void RunStrategies(WorkItem workItem, object item, string id)
        {
            foreach (IBuilderStrategy strategy in workItem.BuilderStrategies.ToArray())
                strategy.BuildUp(workItem, item, id);
        }

        public static void RunStrategiesTearDown(WorkItem workItem, object item)
        {
            foreach (IBuilderStrategy strategy in workItem.BuilderStrategies.Reverse().ToArray())
                strategy.TearDown(workItem, item);
        }
    }

    // What the builder needs to know about a type; scanned once per type.
    internal sealed class TypeMetadata
    {
        private static readonly ConcurrentDictionary<Type, TypeMetadata> Cache = new ConcurrentDictionary<Type, TypeMetadata>();
        private const BindingFlags Declared = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly;

        private TypeMetadata(Type type)
        {
            Constructor = ChooseConstructor(type);
            var properties = new List<(PropertyInfo, ParameterAttribute)>();
            var actionSources = new List<(PropertyInfo, ActionSourceAttribute)>();
            var methods = new List<MethodInfo>();
            var seenProperties = new HashSet<string>();
            var seenMethods = new HashSet<MethodInfo>();
            var events = new List<EventInfo>();
            for (Type current = type; current != null && current != typeof(object); current = current.BaseType)
            {
                // Base classes of the .NET Framework (controls, forms) carry no attributes the builder acts on.
                if (current.Namespace != null && current.Namespace.StartsWith("System", StringComparison.Ordinal))
                    break;
                foreach (PropertyInfo property in current.GetProperties(Declared))
                {
                    if (!seenProperties.Add(property.Name))
                        continue;
                    var injection = property.GetCustomAttributes(typeof(ParameterAttribute), true).OfType<ParameterAttribute>().FirstOrDefault();
                    if (injection != null && property.GetSetMethod(true) != null && property.GetIndexParameters().Length == 0)
                        properties.Add((property, injection));
                    var source = property.GetCustomAttributes(typeof(ActionSourceAttribute), true).OfType<ActionSourceAttribute>().FirstOrDefault();
                    if (source != null && property.GetGetMethod(true) != null)
                        actionSources.Add((property, source));
                }
                foreach (MethodInfo method in current.GetMethods(Declared))
                    if (seenMethods.Add(method.GetBaseDefinition()))
                        methods.Add(method);
                events.AddRange(current.GetEvents(Declared));
            }
            Properties = properties.ToArray();
            StateHandlers = Attributed<StateChangedAttribute>(methods);
            Subscriptions = Attributed<EventSubscriptionAttribute>(methods);
            ActionTargets = Attributed<ActionTargetAttribute>(methods);
            ActionStatuses = Attributed<ActionStatusAttribute>(methods);
            ActionSources = actionSources.ToArray();
            Publications = events.SelectMany(e => e.GetCustomAttributes(typeof(EventPublicationAttribute), true).Cast<EventPublicationAttribute>().Select(a => (e, a))).ToArray();
            ActionContext = (ActionContextAttribute)type.GetCustomAttributes(typeof(ActionContextAttribute), true).FirstOrDefault();
            HasActions = ActionContext != null || ActionTargets.Length > 0 || ActionStatuses.Length > 0 || ActionSources.Length > 0;
        }

        public ConstructorInfo Constructor { get; }

        public (PropertyInfo Property, ParameterAttribute Attribute)[] Properties { get; }

        public (MethodInfo Method, StateChangedAttribute Attribute)[] StateHandlers { get; }

        public (EventInfo Event, EventPublicationAttribute Attribute)[] Publications { get; }

        public (MethodInfo Method, EventSubscriptionAttribute Attribute)[] Subscriptions { get; }

        public ActionContextAttribute ActionContext { get; }

        public (MethodInfo Method, ActionTargetAttribute Attribute)[] ActionTargets { get; }

        public (MethodInfo Method, ActionStatusAttribute Attribute)[] ActionStatuses { get; }

        public (PropertyInfo Property, ActionSourceAttribute Attribute)[] ActionSources { get; }

        public bool HasActions { get; }

        public static TypeMetadata Get(Type type) => Cache.GetOrAdd(type, t => new TypeMetadata(t));

        private static (MethodInfo, T)[] Attributed<T>(IEnumerable<MethodInfo> methods) where T : Attribute
        {
            return methods.SelectMany(m => m.GetCustomAttributes(typeof(T), true).Cast<T>().Select(a => (m, a))).ToArray();
        }

        // [InjectionConstructor], else the only public constructor, else the parameterless one, else the longest.
        private static ConstructorInfo ChooseConstructor(Type type)
        {
            if (type.IsAbstract || type.IsInterface)
                return null;
            ConstructorInfo[] constructors = type.GetConstructors(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            ConstructorInfo marked = constructors.FirstOrDefault(c => c.IsDefined(typeof(InjectionConstructorAttribute), false));
            if (marked != null)
                return marked;
            ConstructorInfo[] visible = constructors.Where(c => c.IsPublic).ToArray();
            if (visible.Length == 1)
                return visible[0];
            return visible.FirstOrDefault(c => c.GetParameters().Length == 0) ?? visible.OrderByDescending(c => c.GetParameters().Length).FirstOrDefault();
        }
    }
}
