/*
 * Acts as the shell work item. Once the shell hands over its workspace through IShellWorkItem.Run,
 * it starts the app launcher, logging, a main action context and a content work item, then
 * activates itself so the action context is published. Workspace events switch the IsActive flag
 * of a shell workspace's action source host on and off. The application idle service is switched
 * on when the shell is shown and off when this shell closes. Idle heartbeats run the news work
 * item once and then ask the action manager to refresh action status, until the shell closes and
 * the manager reference is dropped.
 */
using System;
using System.Globalization;
using System.Reflection;
using Torderel.Framework.ActionModel;
using Torderel.Framework.AppLauncher;
using Torderel.Framework.Collections;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.Events.PresentationModel.ApplicationIdleTimer;
using Torderel.Framework.Events.PresentationModel.ShellWorkspace;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Workflow
{
  [WorkItem(typeof (IShellWorkItem))]
  public sealed class MainWorkItem : UIWorkItem, IShellWorkItem
  {
    private readonly IEnvironmentService environmentService;
    private readonly IPresentationManager presentationManager;
    private MainActionContext actionContext;
    private IActionManager actionManager;
    private IAppLauncherWorkItem appLauncherWorkItem;
    private IShellWorkspace shellWorkspace;
    /// <summary>
    /// Cleared by the first heartbeat, so the news work item is created and run only once per
    /// instance.
    /// </summary>
    private bool firstTime = true;

    [InjectionConstructor]
    public MainWorkItem([ServiceDependency] IPresentationManager presentationManager, [ServiceDependency] IActionManager actionManager, [ServiceDependency] IEnvironmentService environmentService)
    {
      this.presentationManager = presentationManager;
      this.actionManager = actionManager;
      this.environmentService = environmentService;
      // Registers this work item as an action source host under a fresh GUID key only when the
      // action manager has no hosts yet; later instances leave the existing registration alone.
      if (actionManager.ActionSourceHosts.Count != 0)
        return;
      actionManager.AddNewActionSourceHost(Guid.NewGuid().ToString(), this);
    }

    IShellWorkspace IShellWorkItem.Shell
    {
      get
      {
        return this.shellWorkspace;
      }
    }

    [UsedImplicitly]
    [EventPublication("topic://IActionManager/ActivateActionContext")]
    public event EventHandler<ActionContextEventArgs> ActivateActionContext;

    [OnHeartbeat(ThreadOption.UserInterface)]
    [UsedImplicitly]
    public void OnApplicationHeartbeat(object sender, IdleTimerEventArgs e)
    {
      if (this.firstTime)
      {
        this.WorkItems.AddNew<NeuerungenWorkItem>().Run();
        this.firstTime = false;
      }
      // Null once OnShellWorkspaceClosed has seen this shell close, which stops status queries
      // from later heartbeats.
      if (this.actionManager == null)
        return;
      this.actionManager.QueryStatus();
    }

    [OnActivated]
    [UsedImplicitly]
    public void OnShellWorkspaceActivated(object sender, WorkspaceEventArgs e)
    {
      IShellWorkspace shellWorkspace = sender as IShellWorkspace;
      if (shellWorkspace == null || shellWorkspace.ActionSourceHost == null)
        return;
      shellWorkspace.ActionSourceHost.IsActive = true;
    }

    [OnClosed]
    [UsedImplicitly]
    public void OnShellWorkspaceClosed(object sender, WorkspaceEventArgs e)
    {
      // Events from other workspaces are ignored; only the workspace passed to IShellWorkItem.Run
      // ends the status polling and the idle timer.
      if (sender != this.shellWorkspace)
        return;
      this.actionManager = (IActionManager) null;
      IApplicationIdleService applicationIdleService = this.Services.Get<IApplicationIdleService>(false);
      if (applicationIdleService == null || !applicationIdleService.Enabled)
        return;
      applicationIdleService.Enabled = false;
    }

    [OnClosing]
    [UsedImplicitly]
    public void OnShellWorkspaceClosing(object sender, WorkspaceCancelEventArgs e)
    {
    }

    [OnCreated]
    [UsedImplicitly]
    public void OnShellWorkspaceCreated(object sender, WorkspaceEventArgs e)
    {
    }

    [UsedImplicitly]
    [OnDeactivated]
    public void OnShellWorkspaceDeactivated(object sender, WorkspaceEventArgs e)
    {
      IShellWorkspace shellWorkspace = sender as IShellWorkspace;
      if (shellWorkspace == null || shellWorkspace.ActionSourceHost == null)
        return;
      shellWorkspace.ActionSourceHost.IsActive = false;
    }

    [OnShown]
    [UsedImplicitly]
    public void OnShellWorkspaceShown(object sender, WorkspaceEventArgs e)
    {
      IApplicationIdleService applicationIdleService = this.Services.Get<IApplicationIdleService>(false);
      if (applicationIdleService == null || applicationIdleService.Enabled)
        return;
      // Set only when the service exists and is off, so a running timer keeps its interval; the
      // heartbeat handler above is driven by this timer.
      applicationIdleService.IdleInterval = 250;
      applicationIdleService.Enabled = true;
    }

    void IShellWorkItem.Run(IShellWorkspace shell)
    {
      // Stored before Run so the Shell property and the close check refer to this workspace from
      // the start of the run.
      this.shellWorkspace = shell;
      this.Run();
    }

    protected override void OnActivated()
    {
      base.OnActivated();
      // Copied to a local before the null check so the call uses the subscribers seen at the
      // check. The payload is the context created in OnRunStarted, or null if activation happens
      // before that.
      EventHandler<ActionContextEventArgs> contextEventHandler = this.ActivateActionContext;
      if (contextEventHandler == null)
        return;
      contextEventHandler((object) this, new ActionContextEventArgs((object) this.actionContext));
    }

    protected override void OnRunStarted()
    {
      try
      {
        var commandLineArgs = Environment.GetCommandLineArgs();
        // The -applauncher test needs exactly two arguments after the program path and compares
        // the lower-cased first of them.
        if (commandLineArgs.Length == 3 && commandLineArgs[1].ToLower(CultureInfo.CurrentCulture).Equals("-applauncher", StringComparison.CurrentCulture))
        {
          this.GetAppLauncherWorkItem();
          if (this.appLauncherWorkItem != null)
            (this.appLauncherWorkItem as WorkItem)?.Run();
        }
        else
        {
          this.GetAppLauncherWorkItem();
          (this.appLauncherWorkItem as WorkItem)?.Run();
        }
        base.OnRunStarted();
        this.SetLogging();
        // Created before the content work item and before Activate, because OnActivated sends this
        // context to subscribers.
        this.actionContext = this.Items.AddNew<MainActionContext>();
        // An entry assembly whose full name contains Verwaltung gets the Verwaltung content
        // variant; both variants are registered under the same ContentWorkItem key.
        if (Assembly.GetEntryAssembly().FullName.Contains("Verwaltung"))
          this.WorkItems.AddNew<ContentWorkItemVerwaltung>("ContentWorkItem").Run();
        else
          this.WorkItems.AddNew<ContentWorkItem>("ContentWorkItem").Run();
        this.presentationManager.UpdatePresentations();
        this.Activate();
      }
      catch (Exception ex)
      {
        // Any startup failure is shown in a dialog with this caption and swallowed, so every step
        // after the failing one is skipped.
        ExceptionInfo.ShowException("Kassen- und Warenerfassung für Excel", ex);
      }
    }

    private void GetAppLauncherWorkItem()
    {
      ITypeCatalog typeCatalog = this.RootWorkItem.Services.Get<ITypeCatalog>();
      if (typeCatalog == null)
        return;
      // Resolves the launcher type by its full name from the root work item's type catalog. It is
      // created once, as a child of the root work item rather than of this one, and stays null if
      // the type is not registered.
      Type registeredType = typeCatalog.GetRegisteredType("Torderel.Framework.AppLauncher.Utilities.AppLauncherWorkItem");
      if (!(registeredType != (Type) null) || this.appLauncherWorkItem != null)
        return;
      this.appLauncherWorkItem = this.RootWorkItem.WorkItems.AddNew(registeredType, "Torderel.Framework.AppLauncher.Utilities.AppLauncherWorkItem") as IAppLauncherWorkItem;
    }

    private void SetLogging()
    {
      // Raises tracing to Data only when a trace manager exists, the environment reports logging
      // as active and Data is not already traced; once raised, later calls return here without
      // writing the notice again.
      if (Tracer.TraceManager == null || (!this.environmentService.IsLoggingActive() || Tracer.TraceManager.ShouldTrace(Level.Data)))
        return;
      Tracer.TraceManager.TraceLevel = Level.Data;
      Tracer.Verbose("SolvaVel", "Logging ist aktiv!");
    }

    void IShellWorkItem.Activate()
    {
      this.Activate();
    }
  }
}
