/*
 * Backs the step that lists earlier exports to redo, binding the list, the selection and the GoBD
 * flag, exposed as CheckboxVisible, to state. Join and GobdReport read and write the state
 * dictionary directly instead of a field, so they keep values only once State is attached.
 */
using System.Collections.Generic;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.StateModel;
using Torderel.SolvaVel.Interface.DataObjects.Export;

namespace Torderel.SolvaVel.Presentation.Export
{
    public class ExportRedoExportsController : Controller
    {
        [State("Gobd")]
        public bool CheckboxVisible { get; set; }

        [State("Exports")]
        [UsedImplicitly]
        public List<RedoExport> Exports { get; set; }

        public bool JoinEnabled
        {
            get
            {
                // Joining is offered only when at least one export exists; a null list counts as
                // none.
                return Exports != null && Exports.Count > 0;
            }
        }

        [State("JoinExports")]
        [UsedImplicitly]
        public bool Join
        {
            get
            {
                if (State?["JoinExports"] == null)
                    return false;
                return (bool) State["JoinExports"];
            }
            set
            {
                if (State != null)
                    State["JoinExports"] = value;
            }
        }

        [State("GobdReport")]
        [UsedImplicitly]
        public bool GobdReport
        {
            get
            {
                // An unset report flag defaults to true, while an unset join defaults to false.
                if (State?["GobdReport"] == null)
                    return true;
                return (bool) State["GobdReport"];
            }
            set
            {
                if (State != null)
                    State["GobdReport"] = value;
            }
        }


        [State("SelectedExports")]
        public List<RedoExport> SelectedExports { get; set; }
    }
}
