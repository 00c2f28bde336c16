/*
 * Shows the client view for the master data held by the parent work item, using MandantKasseView
 * for Kasse and EinnahmenAusgaben types and MandantView otherwise, and can run a browse work item
 * whose confirmed result it keeps.
 */
using Torderel.Framework.Messages;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.ServiceModel;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Workflow
{
    internal class MandantWorkItem :  UIWorkItem
  {
    private readonly ISmartPartManager smartPartManager;

    public MandantWorkItem([ServiceDependency] ISmartPartManager smartPartManager)
    {
      this.smartPartManager = smartPartManager;
    }

    protected override void OnRunStarted()
    {
      // A missing or differently typed entry yields null, and the Typ access below then throws.
      var stammdaten = Parent.State["Stammdaten"] as Stammdaten;
      State["Stammdaten"] = stammdaten;

      var viewName = ((stammdaten.Typ == AnlageTyp.Kasse) || (stammdaten.Typ == AnlageTyp.EinnahmenAusgaben))
        ? "Torderel.SolvaVel.Presentation.MandantKasseView"
        : "Torderel.SolvaVel.Presentation.MandantView";

      ISmartPart newPart = smartPartManager.AddNewSmartPart("Mandant", viewName, this);

      var services = Services.Get<IShellWorkItem>();
      IShellWorkspace shell = services.Shell;
      shell.Show(newPart);
    }

    public void RwMandantenBrowsing()
    {
        using (RechnungswesenBrowseWorkItem browseWorkItem = WorkItems.AddNew<RechnungswesenBrowseWorkItem>())
        {
            browseWorkItem.Run();

            // Stored under RwStammdatum only when the browse work item produced a result with its
            // Result flag set; the work item is disposed either way.
            if((browseWorkItem.Result != null) && (browseWorkItem.Result.Result))
                State["RwStammdatum"] = browseWorkItem.Result;
        }
    }
  }
}
