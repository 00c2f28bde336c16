/*
 * Reads a WorkbookSettings object from the running context's workbook through the Excel access
 * service and exposes it as SheetSettings. The step succeeds only when settings were read and
 * ToolStand has a value.
 */
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ServiceModel;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.DataObjects;
using Torderel.SolvaVel.Server.Workflow.Base;

namespace Torderel.SolvaVel.Server.Workflow.Steps
{
    internal class ReadSettingsWorkItem : StepWorkItem
    {
        private readonly IExcelAccessService excelAccessService;

        public ReadSettingsWorkItem([ServiceDependency] IExcelAccessService excelAccessService)
        {
            this.excelAccessService = excelAccessService;
        }

        public RunningContext Context { private get; set; }

        public WorkbookSettings SheetSettings { get; private set; }

        protected override void OnRunStarted()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                SheetSettings =
                    excelAccessService.ReadExcelBusinessObject(typeof(WorkbookSettings), Context.Workbook, this);

                Success = SheetSettings != null && SheetSettings.ToolStand.HasValue;

                // A StandardTextLen of zero is replaced by 60 even when Success is false, so later
                // readers of SheetSettings get a nonzero text length.
                if (SheetSettings != null && SheetSettings.StandardTextLen == 0)
                    SheetSettings.StandardTextLen = 60;

                base.OnRunStarted();
            }
        }
    }
}
