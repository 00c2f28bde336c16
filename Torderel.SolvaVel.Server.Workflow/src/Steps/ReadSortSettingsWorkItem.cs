/*
 * Reads a SortSettings object from the workbook held in the shared NeuanlageContext and stores it
 * back on that context, where later steps can use it.
 */
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ServiceModel;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.DataObjects;
using Torderel.SolvaVel.Server.Workflow.Base;

namespace Torderel.SolvaVel.Server.Workflow.Steps
{
    internal class ReadSortSettingsWorkItem : StepWorkItem
    {
        private readonly IExcelAccessService excelAccessService;

        public ReadSortSettingsWorkItem([ServiceDependency] IExcelAccessService excelAccessService)
        {
            this.excelAccessService = excelAccessService;
        }

        public NeuanlageContext Context { get; set; }

        protected override void OnRunStarted()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                Context.SortSettings =
                    excelAccessService.ReadExcelBusinessObject(typeof(SortSettings), Context.Workbook, this);

                // Success is set whatever the read returned, so a null SortSettings does not stop
                // the workflow at this step.
                Success = true;
                base.OnRunStarted();
            }
        }
    }
}
