/*
 * Creates a report workbook from an Excel template and prepares it. The GoBD template or the plain
 * one is chosen from the source master data and looked up under the environment's template path. A
 * NeuanlageContext for the new workbook is built from the source context's settings, a
 * WriteSettingsWorkItem writes those settings into it, and the workbook is activated.
 * ContextSolvaVel must be set before Run, and ContextBericht is available afterwards.
 */
using System.IO;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Server.Workflow.Base;

namespace Torderel.SolvaVel.Server.Workflow.Steps.Report
{
    internal class OpenBerichtWorkItem : StepWorkItem
    {
        // Vorlagen
        private const string Toolbericht = "DvKaWaBericht.xltm";
        private const string ToolberichtGobd = "DvKaWaBericht2.xltm";

        #region Services 

        private readonly IEnvironmentService environmentService;
        private readonly IExcelAccessService excelAccessService;
        #endregion

        #region properties
        /// <summary>
        /// Für den Bericht
        /// </summary>
        public RunningContext ContextBericht { get; private set; }

        /// <summary>
        /// Für das Save - Workitem
        /// </summary>
        public RunningContext ContextSolvaVel
        {
            private get; set;
        }
        #endregion

        #region Constructor
        /// <summary>
        /// The object builder supplies both services through this marked constructor.
        /// </summary>
        [InjectionConstructor]
        public OpenBerichtWorkItem(
            [ServiceDependency] IEnvironmentService environmentService,
            [ServiceDependency] IExcelAccessService excelAccessService)
        {
            this.environmentService = environmentService;
            this.excelAccessService = excelAccessService;
        }
        #endregion

        #region Überschriebene Methoden

        protected override void OnRunStarted()
        {
            var templatePath = environmentService.TemplatePath;
            var templateName = GetTemplateName();

            var templateFullName = Path.Combine(templatePath, templateName);

            if (!File.Exists(templateFullName))
            {
                Error = string.Format("Vorlage {0} konnte nicht gefunden werden.", templateName);
            }

            var workbook = excelAccessService.CreateDocument(templateFullName, this);
            if (workbook == null)
            {
                // A null document ends the step with an exception rather than with Success false.
                throw new SolvaVelException("Bericht konnte nicht erstellt werden");
            }

            // Master data and settings come from ContextSolvaVel, which has to be set before Run.
            this.ContextBericht = new NeuanlageContext
            {
                MdtStammdaten = new Stammdaten(this.ContextSolvaVel.WorkbookSettings),
                Constants = new Torderel.SolvaVel.Interface.DataObjects.SheetConstants(this.ContextSolvaVel.MdtStammdaten),
                Workbook = workbook,
                ExcelLegacyWrapper = this.excelAccessService.CreateExcelLegacyWrapper(base.Parent),
                WorkbookSettings = this.ContextSolvaVel.WorkbookSettings,
            };

            // The child gets ContextBericht, so it writes the source settings into the new report
            // workbook, and it is disposed right after running.
            using (WriteSettingsWorkItem writeSettings = WorkItems.AddNew<WriteSettingsWorkItem>())
            {
                writeSettings.Context = this.ContextBericht;
                writeSettings.Run();
            }

            workbook.Activate();
            Success = true;
        }

        #endregion
        private string GetTemplateName()
        {
            // The choice follows the SupportGoBd flag of the source mandate, not of the new report
            // context.
            if (this.ContextSolvaVel.MdtStammdaten.SupportGoBd)
            {
                return ToolberichtGobd;
            }
            else
            {
                return Toolbericht;
            }
        }
    }
}
