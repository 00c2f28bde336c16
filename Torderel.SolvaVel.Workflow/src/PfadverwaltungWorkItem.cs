/*
 * Loads the configured paths into the work item state and shows the Pfadverwaltung smart part in a
 * new SDI workspace owned by this work item.
 */
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.Framework.ServiceModel;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Workflow
{
  public class PfadverwaltungWorkItem : UIWorkItem
  {
    private  IWorkspaceManager workspaceManager;
    private readonly ISmartPartManager smartPartManager;

    public PfadverwaltungWorkItem([ServiceDependency] ISmartPartManager smartPartManager, [ServiceDependency] IWorkspaceManager workspaceManager)
    {
      this.smartPartManager = smartPartManager;
      this.workspaceManager = workspaceManager;
    }

    protected override void OnRunStarted()
    {
      // Stored before the smart part is created, so the view can read Pfade from this work item's
      // state.
      var pfade = (Services.Get<IEnvironmentService>(true).ReadPfade());
      State["Pfade"] = pfade;

      ISmartPart newPart = smartPartManager.AddNewSmartPart("Pfadverwaltung", "Torderel.SolvaVel.Presentation.Pfadverwaltung", this);
      ISdiWorkspace sdiWorkspace =  GetSdiWorkspace();
      sdiWorkspace.Show(newPart);

    }

    /// <summary>
    /// Each call adds a new unnamed workspace; a result that is not an ISdiWorkspace becomes null,
    /// and Show then throws.
    /// </summary>
    protected ISdiWorkspace GetSdiWorkspace() => this.workspaceManager.AddNewWorkspace((string) null,typeof(ISdiWorkspace), (UIWorkItem) this) as ISdiWorkspace;
  }
}
