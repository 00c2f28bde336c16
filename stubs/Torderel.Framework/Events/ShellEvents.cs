// Part of the replacement of the application framework Torderel.Framework: subscriptions to the shell workspace's life
// cycle and to the idle heartbeat. They are event topics: the UI fires them with
// workItem.EventTopics[XxxAttribute.Topic].Fire(shellWorkspace, args, workItem, PublicationScope.Global).
using System;
using Torderel.Framework.EventModel;

namespace Torderel.Framework.Events.PresentationModel.ShellWorkspace
{
    // void M(object sender, WorkspaceEventArgs e); sender is the shell workspace.
    public sealed class OnCreatedAttribute : EventSubscriptionAttribute
    {
        public const string Topic = "topic://Torderel.Framework/ShellWorkspace/Created";

        public OnCreatedAttribute() : base(Topic, ThreadOption.UserInterface)
        {
        }
    }

    public sealed class OnShownAttribute : EventSubscriptionAttribute
    {
        public const string Topic = "topic://Torderel.Framework/ShellWorkspace/Shown";

        public OnShownAttribute() : base(Topic, ThreadOption.UserInterface)
        {
        }
    }

    public sealed class OnActivatedAttribute : EventSubscriptionAttribute
    {
        public const string Topic = "topic://Torderel.Framework/ShellWorkspace/Activated";

        public OnActivatedAttribute() : base(Topic, ThreadOption.UserInterface)
        {
        }
    }

    public sealed class OnDeactivatedAttribute : EventSubscriptionAttribute
    {
        public const string Topic = "topic://Torderel.Framework/ShellWorkspace/Deactivated";

        public OnDeactivatedAttribute() : base(Topic, ThreadOption.UserInterface)
        {
        }
    }

    // void M(object sender, WorkspaceCancelEventArgs e); setting Cancel keeps the shell open.
    public sealed class OnClosingAttribute : EventSubscriptionAttribute
    {
        public const string Topic = "topic://Torderel.Framework/ShellWorkspace/Closing";

        public OnClosingAttribute() : base(Topic, ThreadOption.UserInterface)
        {
        }
    }

    public sealed class OnClosedAttribute : EventSubscriptionAttribute
    {
        public const string Topic = "topic://Torderel.Framework/ShellWorkspace/Closed";

        public OnClosedAttribute() : base(Topic, ThreadOption.UserInterface)
        {
        }
    }
}

namespace Torderel.Framework.Events.PresentationModel.ApplicationIdleTimer
{
    // void M(object sender, IdleTimerEventArgs e), called on every heartbeat of IApplicationIdleService.
    public sealed class OnHeartbeatAttribute : EventSubscriptionAttribute
    {
        public const string Topic = "topic://Torderel.Framework/ApplicationIdleTimer/Heartbeat";

        public OnHeartbeatAttribute(ThreadOption threadOption) : base(Topic, threadOption)
        {
        }
    }

    public class IdleTimerEventArgs : EventArgs
    {
    }

    public interface IApplicationIdleService
    {
        bool Enabled { get; set; }

        // Milliseconds between heartbeats.
        int IdleInterval { get; set; }
    }
}
