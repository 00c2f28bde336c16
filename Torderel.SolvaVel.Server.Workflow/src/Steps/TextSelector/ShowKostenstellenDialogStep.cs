/*
 * Shows a dialog for picking a Kostenstelle from a list built from two workbook sources.
 * OnRunStarted puts the preselected text and the list into State under fixed keys and opens
 * "SelectorKostenstellenView" through DialogHelper. On confirmation it reads the chosen value back
 * from State into SelectedObject. ReadKostenstellen runs ReadTextvorlagenWorkItem twice. The first
 * run, with Textvorlagen false, yields code and description pairs. The second, with Textvorlagen
 * true, yields two code columns whose new, non-empty codes are appended without a description.
 */
using System.Collections.Generic;

using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.DataObjects;
using Torderel.SolvaVel.Server.Workflow.Steps.HeaderFooter;

using Torderel.Framework.Collections;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.WorkItemModel;

namespace Torderel.SolvaVel.Server.Workflow.Steps.TextSelector
{
  [WorkItem(typeof(IKostenstellenSelectorDialog))]
  [UsedImplicitly]
  public sealed class ShowKostenstellenDialogStep : BaseShowSelectorDialog, IKostenstellenSelectorDialog
  {
    protected override void OnRunStarted()
    {
      // The value under "SelectedKostenstelle" after the dialog is taken as the choice, so the key
      // names must match the view. If the view leaves that key unchanged, the result is this
      // initial text.
      base.State["SelectedKostenstelle"] = SelectedText;

      var kostenstellenListe = ReadKostenstellen();
      
      base.State["Kostenstellen"] = kostenstellenListe;

      DialogHelper dialogHelper = Items.AddNew<DialogHelper>();
      bool isOK = dialogHelper.ShowForm("SelectorKostenstellenView");
      
      // Cancel gives null; OK with a null State value gives an empty string.
      SelectedObject = isOK ? (base.State["SelectedKostenstelle"] ?? "").ToString() : null;
    }

    private List<KostenstellenObject> ReadKostenstellen()
    {
      var kostenstellenListe = new List<KostenstellenObject>();

      object[,] values1;
      using (var workItem = base.WorkItems.AddNew<ReadTextvorlagenWorkItem>())
      {
        workItem.Context = this.Context;
        workItem.Textvorlagen = false;
        workItem.Run();
        values1 = workItem.Result;
      }

      if ((values1 != null) && (values1.Length > 0))
      {
        // Umwandeln des zweidimensionalen Arrays für Excel-Interop in Objektliste
        int firstDim1 = values1.GetLowerBound(1);
        // Each array row becomes one entry, and this source is added without empty or duplicate
        // checks. The column index turns a sheet column into an array index. If COL_KOST_START
        // were 2 and COL_KOST_KOST 3, with a lower bound of 1 the code would be read from index 2.
        for (int row = values1.GetLowerBound(0); row <= values1.GetUpperBound(0); row++)
        {
          KostenstellenObject kst = new KostenstellenObject { 
            Kostenstelle = (values1[row, Context.Constants.COL_KOST_KOST - Context.Constants.COL_KOST_START + firstDim1] ?? "").ToString(), 
            Beschreibung = (values1[row, Context.Constants.COL_KOST_TEXT - Context.Constants.COL_KOST_START + firstDim1] ?? "").ToString(),
          };
          
          kostenstellenListe.Add(kst);
        }
      }

      var values2 = ReadTextvorlagenSheet();

      if ((values2 != null) && (values2.Length > 0))
      {
        // Umwandeln des zweidimensionalen Arrays für Excel-Interop in Objektliste
        int firstDim2 = values2.GetLowerBound(1);
        for (int row = values2.GetLowerBound(0); row <= values2.GetUpperBound(0); row++)
        {
          var kostenstelle = new KostenstellenObject
                               {
                                 Kostenstelle = (values2[row, Context.Constants.COL_TXT_KOST1 - Context.Constants.COL_TXT_START + firstDim2] ?? "").ToString(),
                                 Beschreibung = ""
                               };

          // Nur hinzufügen, wenn nicht schon vorhanden
          if (!string.IsNullOrEmpty(kostenstelle.Kostenstelle))
            if (kostenstellenListe.Find(item => item.Kostenstelle.Equals(kostenstelle.Kostenstelle)) == null)
              kostenstellenListe.Add(kostenstelle);

          // The second code column of the same row goes through the same check, so a code found in
          // both columns is added once.
          kostenstelle = new KostenstellenObject
                               {
                                 Kostenstelle = (values2[row, Context.Constants.COL_TXT_KOST2 - Context.Constants.COL_TXT_START + firstDim2] ?? "").ToString(),
                                 Beschreibung = ""
                               };
          
          // Nur hinzufügen, wenn nicht schon vorhanden
          if (!string.IsNullOrEmpty(kostenstelle.Kostenstelle))
            if (kostenstellenListe.Find(item => item.Kostenstelle.Equals(kostenstelle.Kostenstelle)) == null)
              kostenstellenListe.Add(kostenstelle);
        }
      }

      return kostenstellenListe;
    }

    /// <summary>
    /// Runs the same work item as the first read, with Textvorlagen set to true; the using disposes
    /// it after Result has been taken.
    /// </summary>
    private object[,] ReadTextvorlagenSheet()
    {
      object[,] result;

      using (var workItem = base.WorkItems.AddNew<ReadTextvorlagenWorkItem>())
      {
        workItem.Context = Context;
        workItem.Textvorlagen = true;
        workItem.Run();
        result = workItem.Result;
      }

      return result;
    }
  }
}
