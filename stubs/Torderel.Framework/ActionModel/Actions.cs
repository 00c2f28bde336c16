// Part of the replacement of the application framework Torderel.Framework: the contracts and attributes of the
// action model (commands routed to the active action contexts, their status and the controls that raise them).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Torderel.Framework.ObjectBuilder;

namespace Torderel.Framework.ActionModel
{
    // The class's [ActionTarget]/[ActionStatus] methods belong to an action context of this level
    // ("Application", "MainFrame", "View").
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class ActionContextAttribute : Attribute
    {
        public ActionContextAttribute(string level)
        {
            Level = level;
        }

        public string Level { get; }
    }

    // The parameterless method runs when the action is executed while its object is the active context.
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ActionTargetAttribute : Attribute
    {
        public ActionTargetAttribute(string actionId)
        {
            ActionId = actionId;
        }

        public string ActionId { get; }
    }

    // The method (CommandStatusQueryResult status) adjusts the status of the action when it is queried.
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ActionStatusAttribute : Attribute
    {
        public ActionStatusAttribute(string actionId)
        {
            ActionId = actionId;
        }

        public string ActionId { get; }
    }

    // The property returns a control whose event (e.g. "Click") executes the action; Executable names the control
    // property (e.g. "Enabled" or "Visible") that shows whether the action can be executed.
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public sealed class ActionSourceAttribute : Attribute
    {
        public ActionSourceAttribute(string actionId, string eventName)
        {
            ActionId = actionId;
            EventName = eventName;
        }

        public string ActionId { get; }

        public string EventName { get; }

        public string Executable { get; set; }
    }

    public class CommandStatusQueryResult
    {
        public CommandStatusQueryResult(string actionId, bool executable)
        {
            ActionId = actionId;
            Executable = executable;
        }

        public string ActionId { get; }

        public bool Executable { get; set; }

        public bool Visible { get; set; } = true;

        public bool IsChecked { get; set; }
    }

    public class ActionContextEventArgs : EventArgs
    {
        public ActionContextEventArgs(object context)
        {
            Context = context;
        }

        public object Context { get; }
    }

    // Runs an action target; with CanExecuteAsync the method runs on a thread-pool thread.
    public class CommandExecuter
    {
        public object Target { get; private set; }

        public MethodInfo Method { get; private set; }

        public bool CanExecuteAsync { get; set; }

        internal void Initialize(object target, MethodInfo method)
        {
            Target = target;
            Method = method;
        }

        public virtual void Execute()
        {
            if (CanExecuteAsync)
                ThreadPool.QueueUserWorkItem(_ => Builder.Invoke(() => Method.Invoke(Target, null)));
            else
                Builder.Invoke(() => Method.Invoke(Target, null));
        }
    }

    public interface IAction
    {
        string Id { get; }

        void Execute();

        CommandStatusQueryResult QueryStatus();
    }

    public interface IActionContextLevel
    {
        string Name { get; }

        object ActiveContext { get; }
    }

    public interface IActionContext
    {
        IActionContextLevel Level { get; }

        string Name { get; }
    }

    public interface IActionTarget
    {
        object AddNewCommand(object target, string methodName, Type executerType);
    }

    public interface IActionSourceHost
    {
        string Key { get; }

        object Host { get; }

        // The sources of an inactive host are left alone by QueryStatus() (no argument).
        bool IsActive { get; set; }
    }

    public interface IActionSource
    {
        string ActionId { get; }

        IActionSourceHost Host { get; }

        // Executes the action when the control raises the event (by name, e.g. "Click").
        void AddNewActionTargetBinding(object control, string eventName);

        // Sets the control property from the status property ("Executable", "Visible" or "IsChecked") on QueryStatus.
        void AddNewActionStatusBinding(object control, string controlProperty, string statusProperty);

        void RemoveBindings(object control);
    }

    public interface IActionManager
    {
        ICollection<IActionSourceHost> ActionSourceHosts { get; }

        IActionSourceHost AddNewActionSourceHost(string key, object host);

        // The host registered under the key (for this host object, when one is given), or null.
        IActionSourceHost GetActionSourceHost(string key, object host);

        IActionContextLevel AddNewActionContextLevel(string name);

        IActionContextLevel GetActionContextLevel(string name);

        // The action, or null when nothing targets, queries or raises it.
        IAction GetAction(string actionId);

        IActionSource GetActionSource(string actionId, IActionSourceHost host);

        // Makes the object the active context of its level.
        void ActivateActionContext(object context);

        void UpdateActionTargetRoutes();

        void UpdateActionTargetRoutes(object context);

        void UpdateActionStatusRoutes(object context);

        // Re-evaluates the status of every action that has sources and updates those of active hosts.
        void QueryStatus();

        // Re-evaluates one action (an IAction) or the actions of one context object and updates their sources.
        void QueryStatus(object actionOrContext);
    }
}
