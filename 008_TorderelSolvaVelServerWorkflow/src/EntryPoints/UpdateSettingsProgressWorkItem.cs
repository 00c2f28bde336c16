using Torderel.Framework.Diagnostics;
using Torderel.Framework.WorkItemModel.Attributes;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.NonPoco;
using Torderel.SolvaVel.Server.Workflow.Base;
using Torderel.SolvaVel.Server.Workflow.Steps;
using Torderel.SolvaVel.Cache;
using Torderel.Framework.ExcelDocumentStorage;
using Torderel.Framework.Messages;
using Torderel.Framework.MicroKernel;
using Torderel.Framework.Progress;
using Torderel.Framework.WorkItemModel;

namespace Torderel.SolvaVel.Server.Workflow.EntryPoints
{
  /// <summary>
  /// Workflow item with progress support; the shown code holds only the releaseApplication flag and
  /// does nothing else with it.
  /// </summary>
  internal class UpdateSettingsProgressWorkItem : ProgressServerWorkflowWorkItem
  {
    /// <summary>
    /// Defaults to false and is never assigned in the code shown here.
    /// </summary>
    private bool releaseApplication;
  }
}
