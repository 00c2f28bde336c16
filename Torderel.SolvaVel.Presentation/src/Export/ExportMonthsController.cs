/*
 * Exposes the exportable months and the selected month names through the state keys "Monate" and
 * "SelectedMonate", plus a GoBD flag bound to "IsGobd". The selection starts as an empty list, so
 * it is never null before state binding.
 */
using System.Collections.Generic;
using Torderel.Framework.Messages;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.StateModel;
using Torderel.Framework.WorkItemModel;
using Torderel.SolvaVel.Interface.DataObjects.Export;

namespace Torderel.SolvaVel.Presentation.Export
{
    public sealed class ExportMonthsController : Controller
    {
        public ExportMonthsController()
        {
            SelectedMonate = new List<string>();
        }

        [State("Monate")]
        public List<ExportMonth> Monate { get; set; }

        [State("SelectedMonate")]
        public List<string> SelectedMonate { get; set; }

        [State("IsGobd")]
        public bool SupportsGobD { get; set; }

        public void ShowMessage(string msg)
        {
            // The second text points the user back to the redo action, using the same wording
            // ExportActionItem gives that action for the same flag.
            WorkItem.Services.Get<IMessageManager>(true).Show<MessageResult>(msg, SupportsGobD
                                                                       ? "wählen im vorherigen Schritt die Option 'Export wiederholen' aus"
                                                                       : "wählen im vorherigen Schritt die Option 'Export zurücksetzen' aus");
        }
    }
}
