// Part of the replacement of the application framework Torderel.Framework: builder context and the helpers the generated
// zero-reflection providers call (the replacement itself builds every type by reflection).
using System;
using Torderel.Framework.ActionModel;
using Torderel.Framework.WorkItemModel;

namespace Torderel.Framework.ObjectBuilder
{
    public enum SearchMode
    {
        Local,
        Up
    }

    public interface IReadWriteLocator
    {
        bool Contains(object key, SearchMode mode);

        object Get(object key);

        void Add(object key, object value);
    }

    public interface IBuilderContext
    {
        WorkItem WorkItem { get; }

        IReadWriteLocator Locator { get; }
    }

    public interface IZeroReflectionProvider
    {
        object BuildUp(IBuilderContext context, Type typeToBuild, object alreadyExisting, string idToBuild);

        object TearDown(IBuilderContext context, object item, Type type);
    }

    // A hook for build steps of other assemblies (e.g. the UI registering workspaces of a smart part). Classes
    // implementing it in the type catalogue are created when the application starts or the plug-in is activated.
    public interface IBuilderStrategy
    {
        void BuildUp(WorkItem workItem, object item, string id);

        void TearDown(WorkItem workItem, object item);
    }

    public sealed class DependencyResolutionLocatorKey
    {
        public DependencyResolutionLocatorKey(Type type, string id)
        {
            Type = type;
            Id = id;
        }

        public Type Type { get; }

        public string Id { get; }

        public override bool Equals(object obj) => obj is DependencyResolutionLocatorKey other && other.Type == Type && other.Id == Id;

        public override int GetHashCode() => (Type?.GetHashCode() ?? 0) ^ (Id?.GetHashCode() ?? 0);
    }

    // The build context of a work item: its locator holds the work item's items under (type, id).
    public sealed class BuilderContext : IBuilderContext, IReadWriteLocator
    {
        public BuilderContext(WorkItem workItem)
        {
            WorkItem = workItem;
        }

        public WorkItem WorkItem { get; }

        public IReadWriteLocator Locator => this;

        public bool Contains(object key, SearchMode mode) => Get(key, mode) != null;

        public object Get(object key) => Get(key, SearchMode.Local);

        public void Add(object key, object value)
        {
            var locatorKey = key as DependencyResolutionLocatorKey;
            WorkItem.Items.AddExisting(value, locatorKey?.Id);
        }

        private object Get(object key, SearchMode mode)
        {
            var locatorKey = key as DependencyResolutionLocatorKey;
            if (locatorKey == null)
                return null;
            for (WorkItem current = WorkItem; current != null; current = mode == SearchMode.Up ? current.Parent : null)
            {
                object item = locatorKey.Id == null ? null : current.Items.Get(locatorKey.Id);
                if (item != null && (locatorKey.Type == null || locatorKey.Type.IsInstanceOfType(item)))
                    return item;
            }
            return null;
        }
    }

    public static class ZeroReflectionHelper
    {
        public static T GetItem<T>(IBuilderContext context, string id)
        {
            WorkItem workItem = context.WorkItem;
            if (id != null && workItem.Items.Get(id) is T item)
                return item;
            if (typeof(WorkItem).IsAssignableFrom(typeof(T)))
                return workItem is T self ? self : default(T);
            if (typeof(T) == typeof(IActionSourceHost))
                return (T)(workItem.Services.Get<IActionManager>(false) as ActionManager)?.HostFor(workItem);
            return (T)workItem.Services.Get(typeof(T), false);
        }

        // Objects built under an id are kept in the work item's locator and handed out again for the same id.
        public static bool IsSingleton(IBuilderContext context, Type typeToBuild, string idToBuild) => idToBuild != null;

        // There are no remote services in this replacement, so the caller always creates the object itself.
        public static object HandleRemoteServiceCreation(IBuilderContext context, Type typeToBuild, string idToBuild) => null;

        public static void RegisterObject(IBuilderContext context, Type typeToBuild, object item, string idToBuild)
        {
            context.Locator.Add(new DependencyResolutionLocatorKey(typeToBuild, idToBuild), item);
        }

        public static void HandleObjectBuiltNotification(IBuilderContext context, object item, bool tearDown)
        {
            if (tearDown)
                Builder.RunStrategiesTearDown(context.WorkItem, item);
            else
                Builder.RunStrategies(context.WorkItem, item, null);
        }
    }

    public static class ExtendedZeroReflectionHelper
    {
        public static void HandleSmartPart(IBuilderContext context, Type typeToBuild, object item, string idToBuild, bool tearDown)
        {
            if (tearDown)
                context.WorkItem.Items.RemoveExisting(item);
            else if (!context.WorkItem.Items.Contains(item))
                context.WorkItem.Items.AddExisting(item, idToBuild);
        }

        public static IActionContext BuildActionContext(IActionManager actionManager, string level, bool isDefault, string name)
        {
            if (actionManager == null)
                return null;
            return new ActionContext(actionManager.GetActionContextLevel(level) ?? actionManager.AddNewActionContextLevel(level), name);
        }

        public static void BuildActionStatus(IActionManager actionManager, IActionSourceHost host, IActionContext context, string actionId, object target, string methodName)
        {
            (actionManager as ActionManager)?.AddStatus(target, context.Level, actionId, target.GetType().GetMethod(methodName));
        }

        public static IActionTarget BuildActionTarget(IActionManager actionManager, IActionSourceHost host, IActionContext context, string actionId, object target)
        {
            return new ActionTarget(actionManager as ActionManager, context.Level, actionId);
        }

        public static IActionSource BuildActionSource(IActionManager actionManager, IActionSourceHost host, string actionId)
        {
            return actionManager.GetActionSource(actionId, host);
        }

        public static void RemoveActionContext(IActionContextLevel level, object target)
        {
            (level as ActionContextLevel)?.Manager.RemoveObject(target);
        }

        public static void RemoveActionSourceBindings(IActionSource source, object control)
        {
            source?.RemoveBindings(control);
        }
    }
}
