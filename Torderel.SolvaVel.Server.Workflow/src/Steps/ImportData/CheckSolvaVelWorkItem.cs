/*
 * Builds a RunningContext for a source workbook. It wraps the assigned Workbook and runs a child
 * ReadSettingsWorkItem against that context. On success it fills in the settings, then the master
 * data (built from those settings), then the sheet constants (built from that master data); each
 * step needs the one before it. Workbook must be set before Run.
 */
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.DataObjects;
using Torderel.SolvaVel.Server.Workflow.Base;

namespace Torderel.SolvaVel.Server.Workflow.Steps.ImportData
{
    internal class CheckSolvaVelWorkItem : StepWorkItem
    {
        public object Workbook { get; set; }

        public RunningContext SourceContext { get; set; }
        
        protected override void OnRunStarted()
        {
            this.SourceContext = new RunningContext { Workbook = this.Workbook };
            
            using (var rw = WorkItems.AddNew<ReadSettingsWorkItem>())
            {
                rw.Context = this.SourceContext;
                rw.Run();
                // The step's Success mirrors the child's; on failure SourceContext holds only the
                // Workbook.
                this.Success = rw.Success;

                if (this.Success)
                {
                    this.SourceContext.WorkbookSettings = rw.SheetSettings;

                    this.SourceContext.MdtStammdaten = new Stammdaten(this.SourceContext.WorkbookSettings);

                    this.SourceContext.Constants = new SheetConstants(this.SourceContext.MdtStammdaten);
                }
            }
        }
    }
}
