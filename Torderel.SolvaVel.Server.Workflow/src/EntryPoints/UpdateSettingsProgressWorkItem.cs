using Torderel.Framework.Diagnostics;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Server.Workflow.Base;
using Torderel.SolvaVel.Server.Workflow.Steps;
using Torderel.Framework.Messages;
using Torderel.Framework.WorkItemModel;

namespace Torderel.SolvaVel.Server.Workflow.EntryPoints
{
  /// <summary>
  /// Workflow item with progress support; applies the changed columns to the month sheets through
  /// UpdateStatusColumnWorkItem.
  /// </summary>
  internal class UpdateSettingsProgressWorkItem : ProgressServerWorkflowWorkItem
  {
    /// <summary>
    /// Defaults to false and is never assigned in the code shown here.
    /// </summary>
    private bool releaseApplication;

    protected override void DoWork()
    {
      using (Tracer.TraceMethod("SolvaVel", this))
      using (var item = WorkItems.AddNew<UpdateStatusColumnWorkItem>())
      {
        item.Context = Context;
        item.Progress = this;
        item.Run();
      }
    }
  }
}
