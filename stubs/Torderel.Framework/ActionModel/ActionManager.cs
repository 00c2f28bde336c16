// Part of the replacement of the application framework Torderel.Framework: the action manager. Actions are routed to
// the active context of the most specific level that has a target for them; [ActionStatus] methods of the active
// contexts decide their status; sources are controls bound by reflection (event name, property names).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Torderel.Framework.EventModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.WorkItemModel;

namespace Torderel.Framework.ActionModel
{
    internal sealed class ActionManager : IActionManager
    {
        public const string ActivateActionContextTopic = "topic://IActionManager/ActivateActionContext";
        private readonly List<ActionContextLevel> levels = new List<ActionContextLevel>();
        private readonly List<Registration> registrations = new List<Registration>();
        private readonly List<ActionSource> sources = new List<ActionSource>();
        private readonly List<IActionSourceHost> hosts = new List<IActionSourceHost>();
        private readonly Dictionary<string, ActionItem> actions = new Dictionary<string, ActionItem>();

        public ActionManager(WorkItem root)
        {
            foreach (string level in new[] { "Application", "MainFrame", "View" })
                AddNewActionContextLevel(level);
            root.EventTopics[ActivateActionContextTopic].AddSubscription(this, GetType().GetMethod(nameof(OnActivateActionContext)), root, ThreadOption.Publisher);
        }

        public ICollection<IActionSourceHost> ActionSourceHosts => hosts.AsReadOnly();

        public IActionSourceHost AddNewActionSourceHost(string key, object host)
        {
            var sourceHost = new ActionSourceHost(key, host);
            hosts.Add(sourceHost);
            return sourceHost;
        }

        public IActionSourceHost GetActionSourceHost(string key, object host) => hosts.LastOrDefault(h => h.Key == key && (host == null || ReferenceEquals(h.Host, host)));

        public IActionContextLevel AddNewActionContextLevel(string name)
        {
            var level = (ActionContextLevel)GetActionContextLevel(name);
            if (level == null)
                levels.Add(level = new ActionContextLevel(this, name));
            return level;
        }

        public IActionContextLevel GetActionContextLevel(string name) => levels.FirstOrDefault(l => l.Name == name);

        public IAction GetAction(string actionId)
        {
            bool known = registrations.Any(r => r.Targets.ContainsKey(actionId) || r.Statuses.ContainsKey(actionId)) || sources.Any(s => s.ActionId == actionId);
            return known ? Action(actionId) : null;
        }

        public IActionSource GetActionSource(string actionId, IActionSourceHost host)
        {
            ActionSource source = sources.FirstOrDefault(s => s.ActionId == actionId && s.Host == host);
            if (source == null)
                sources.Add(source = new ActionSource(this, actionId, host));
            return source;
        }

        public void ActivateActionContext(object context)
        {
            Registration registration = Find(context);
            if (registration?.Level != null)
                registration.Level.Active = context;
        }

        public void OnActivateActionContext(object sender, EventArgs e) => ActivateActionContext((e as ActionContextEventArgs)?.Context ?? sender);

        // Routes are worked out when an action runs; here contexts that are gone are dropped from their levels.
        public void UpdateActionTargetRoutes()
        {
            foreach (ActionContextLevel level in levels)
                if (level.Active != null && Find(level.Active) == null)
                    level.Active = null;
        }

        public void UpdateActionTargetRoutes(object context) => ActivateActionContext(context);

        public void UpdateActionStatusRoutes(object context) => ActivateActionContext(context);

        public void QueryStatus()
        {
            foreach (var group in sources.Where(s => s.Host == null || s.Host.IsActive).ToArray().GroupBy(s => s.ActionId))
            {
                CommandStatusQueryResult status = Status(group.Key);
                foreach (ActionSource source in group)
                    source.Apply(status);
            }
        }

        public void QueryStatus(object actionOrContext)
        {
            if (actionOrContext == null)
            {
                QueryStatus();
                return;
            }
            IEnumerable<string> ids = actionOrContext is IAction action
                ? new[] { action.Id }
                : Find(actionOrContext)?.Targets.Keys.Concat(Find(actionOrContext).Statuses.Keys).Distinct() ?? Enumerable.Empty<string>();
            foreach (string id in ids.ToArray())
            {
                CommandStatusQueryResult status = Status(id);
                foreach (ActionSource source in sources.Where(s => s.ActionId == id).ToArray())
                    source.Apply(status);
            }
        }

        // The object's [ActionContext] level, [ActionTarget], [ActionStatus] and [ActionSource] members.
        internal void AddObject(object target, WorkItem workItem)
        {
            TypeMetadata metadata = TypeMetadata.Get(target.GetType());
            ActionContextLevel level = metadata.ActionContext != null || metadata.ActionTargets.Length > 0 || metadata.ActionStatuses.Length > 0
                ? (ActionContextLevel)AddNewActionContextLevel(metadata.ActionContext?.Level ?? "Application")
                : null;
            Registration registration = Register(target, level);
            foreach (var actionTarget in metadata.ActionTargets)
                AddTarget(target, level, actionTarget.Attribute.ActionId, actionTarget.Method, typeof(CommandExecuter));
            foreach (var status in metadata.ActionStatuses)
                AddStatus(target, level, status.Attribute.ActionId, status.Method);
            IActionSourceHost host = HostFor(workItem);
            foreach (var actionSource in metadata.ActionSources)
            {
                object control = actionSource.Property.GetValue(target);
                if (control == null)
                    continue;
                IActionSource source = GetActionSource(actionSource.Attribute.ActionId, host);
                source.AddNewActionTargetBinding(control, actionSource.Attribute.EventName);
                if (actionSource.Attribute.Executable != null)
                    source.AddNewActionStatusBinding(control, actionSource.Attribute.Executable, nameof(CommandStatusQueryResult.Executable));
                registration.Controls.Add(control);
            }
        }

        internal void RemoveObject(object target)
        {
            Registration registration = Find(target);
            if (registration != null)
            {
                registrations.Remove(registration);
                foreach (object control in registration.Controls)
                    foreach (ActionSource source in sources.ToArray())
                        source.RemoveBindings(control);
                if (registration.Level != null && ReferenceEquals(registration.Level.Active, target))
                    registration.Level.Active = null;
            }
            hosts.RemoveAll(h => ReferenceEquals(h.Host, target));
        }

        internal CommandExecuter AddTarget(object target, IActionContextLevel level, string actionId, MethodInfo method, Type executerType)
        {
            var executer = (CommandExecuter)Activator.CreateInstance(executerType ?? typeof(CommandExecuter));
            executer.Initialize(target, method);
            Register(target, level as ActionContextLevel).Targets[actionId] = executer;
            return executer;
        }

        internal void AddStatus(object target, IActionContextLevel level, string actionId, MethodInfo method)
        {
            Registration registration = Register(target, level as ActionContextLevel);
            List<MethodInfo> methods;
            if (!registration.Statuses.TryGetValue(actionId, out methods))
                registration.Statuses[actionId] = methods = new List<MethodInfo>();
            if (!methods.Contains(method))
                methods.Add(method);
        }

        // The host of the work item or its nearest parent, else the first active host.
        internal IActionSourceHost HostFor(WorkItem workItem)
        {
            for (WorkItem current = workItem; current != null; current = current.Parent)
            {
                IActionSourceHost host = hosts.LastOrDefault(h => ReferenceEquals(h.Host, current));
                if (host != null)
                    return host;
            }
            return hosts.FirstOrDefault(h => h.IsActive) ?? hosts.FirstOrDefault();
        }

        internal object ActiveContext(ActionContextLevel level)
        {
            if (level.Active != null && Find(level.Active) != null)
                return level.Active;
            return registrations.LastOrDefault(r => r.Level == level)?.Target;
        }

        internal void Execute(string actionId) => Route(actionId)?.Execute();

        internal CommandStatusQueryResult Status(string actionId)
        {
            var status = new CommandStatusQueryResult(actionId, Route(actionId) != null);
            foreach (ActionContextLevel level in levels.ToArray())
            {
                Registration registration = Find(ActiveContext(level));
                List<MethodInfo> methods;
                if (registration != null && registration.Statuses.TryGetValue(actionId, out methods))
                    foreach (MethodInfo method in methods.ToArray())
                        Builder.Invoke(() => method.Invoke(registration.Target, new object[] { status }));
            }
            return status;
        }

        private CommandExecuter Route(string actionId)
        {
            for (int i = levels.Count - 1; i >= 0; i--)
            {
                Registration registration = Find(ActiveContext(levels[i]));
                CommandExecuter executer;
                if (registration != null && registration.Targets.TryGetValue(actionId, out executer))
                    return executer;
            }
            return null;
        }

        private ActionItem Action(string actionId)
        {
            ActionItem action;
            if (!actions.TryGetValue(actionId, out action))
                actions.Add(actionId, action = new ActionItem(this, actionId));
            return action;
        }

        private Registration Find(object target) => target == null ? null : registrations.FirstOrDefault(r => ReferenceEquals(r.Target, target));

        private Registration Register(object target, ActionContextLevel level)
        {
            Registration registration = Find(target);
            if (registration == null)
                registrations.Add(registration = new Registration { Target = target });
            if (registration.Level == null)
                registration.Level = level;
            return registration;
        }

        private sealed class Registration
        {
            public object Target;
            public ActionContextLevel Level;
            public readonly Dictionary<string, CommandExecuter> Targets = new Dictionary<string, CommandExecuter>();
            public readonly Dictionary<string, List<MethodInfo>> Statuses = new Dictionary<string, List<MethodInfo>>();
            public readonly List<object> Controls = new List<object>();
        }

        private sealed class ActionItem : IAction
        {
            private readonly ActionManager manager;

            public ActionItem(ActionManager manager, string id)
            {
                this.manager = manager;
                Id = id;
            }

            public string Id { get; }

            public void Execute() => manager.Execute(Id);

            public CommandStatusQueryResult QueryStatus() => manager.Status(Id);
        }

        private sealed class ActionSourceHost : IActionSourceHost
        {
            public ActionSourceHost(string key, object host)
            {
                Key = key;
                Host = host;
            }

            public string Key { get; }

            public object Host { get; }

            public bool IsActive { get; set; } = true;
        }
    }

    internal sealed class ActionContextLevel : IActionContextLevel
    {
        public ActionContextLevel(ActionManager manager, string name)
        {
            Manager = manager;
            Name = name;
        }

        public ActionManager Manager { get; }

        public string Name { get; }

        public object Active { get; set; }

        public object ActiveContext => Manager.ActiveContext(this);
    }

    internal sealed class ActionContext : IActionContext
    {
        public ActionContext(IActionContextLevel level, string name)
        {
            Level = level;
            Name = name;
        }

        public IActionContextLevel Level { get; }

        public string Name { get; }
    }

    internal sealed class ActionTarget : IActionTarget
    {
        private readonly ActionManager manager;
        private readonly IActionContextLevel level;
        private readonly string actionId;

        public ActionTarget(ActionManager manager, IActionContextLevel level, string actionId)
        {
            this.manager = manager;
            this.level = level;
            this.actionId = actionId;
        }

        public object AddNewCommand(object target, string methodName, Type executerType)
        {
            MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
            return manager?.AddTarget(target, level, actionId, method, executerType);
        }
    }

    internal sealed class ActionSource : IActionSource
    {
        private static readonly MethodInfo RaiseMethod = typeof(TargetBinding).GetMethod(nameof(TargetBinding.Raise));
        private readonly ActionManager manager;
        private readonly List<TargetBinding> targetBindings = new List<TargetBinding>();
        private readonly List<StatusBinding> statusBindings = new List<StatusBinding>();

        public ActionSource(ActionManager manager, string actionId, IActionSourceHost host)
        {
            this.manager = manager;
            ActionId = actionId;
            Host = host;
        }

        public string ActionId { get; }

        public IActionSourceHost Host { get; }

        public void AddNewActionTargetBinding(object control, string eventName)
        {
            EventInfo eventInfo = control.GetType().GetEvent(eventName);
            if (eventInfo == null)
                throw new ArgumentException(control.GetType().FullName + " has no event " + eventName + ".", nameof(eventName));
            var binding = new TargetBinding { Source = this, Control = control, Event = eventInfo };
            binding.Handler = Delegate.CreateDelegate(eventInfo.EventHandlerType, binding, RaiseMethod);
            eventInfo.AddEventHandler(control, binding.Handler);
            targetBindings.Add(binding);
        }

        public void AddNewActionStatusBinding(object control, string controlProperty, string statusProperty)
        {
            PropertyInfo property = control.GetType().GetProperty(controlProperty);
            if (property == null)
                throw new ArgumentException(control.GetType().FullName + " has no property " + controlProperty + ".", nameof(controlProperty));
            statusBindings.Add(new StatusBinding { Control = control, Property = property, StatusProperty = statusProperty });
        }

        public void RemoveBindings(object control)
        {
            foreach (TargetBinding binding in targetBindings.Where(b => ReferenceEquals(b.Control, control)).ToArray())
            {
                binding.Event.RemoveEventHandler(control, binding.Handler);
                targetBindings.Remove(binding);
            }
            statusBindings.RemoveAll(b => ReferenceEquals(b.Control, control));
        }

        internal void Apply(CommandStatusQueryResult status)
        {
            foreach (StatusBinding binding in statusBindings.ToArray())
            {
                object value;
                switch (binding.StatusProperty)
                {
                    case "Visible": value = status.Visible; break;
                    case "IsChecked":
                    case "Checked": value = status.IsChecked; break;
                    default: value = status.Executable; break;
                }
                if (!Equals(binding.Property.GetValue(binding.Control), value))
                    binding.Property.SetValue(binding.Control, value);
            }
        }

        private sealed class TargetBinding
        {
            public ActionSource Source;
            public object Control;
            public EventInfo Event;
            public Delegate Handler;

            // A control of an inactive host (e.g. the shell behind a modal window) raises nothing.
            public void Raise(object sender, EventArgs e)
            {
                if (Source.Host == null || Source.Host.IsActive)
                    Source.manager.Execute(Source.ActionId);
            }
        }

        private sealed class StatusBinding
        {
            public object Control;
            public PropertyInfo Property;
            public string StatusProperty;
        }
    }
}
