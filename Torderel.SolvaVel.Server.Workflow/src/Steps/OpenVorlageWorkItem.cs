/*
 * Picks a workbook template file by the Anlage type, checks that it exists under the environment's
 * template path, and opens a document from it through the Excel access service. The opened
 * workbook is stored on the shared NeuanlageContext for later steps, so Anlage and Context must be
 * set before the run starts. On an unknown type or a missing file the step sets Error and Success
 * to false and leaves Context.Workbook unchanged.
 */
using System;
using System.IO;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Server.Workflow.Base;

namespace Torderel.SolvaVel.Server.Workflow.Steps
{
    internal class OpenVorlageWorkItem : StepWorkItem
    {
        private readonly IEnvironmentService environmentService;
        private readonly IExcelAccessService excelAccessService;

        [InjectionConstructor]
        public OpenVorlageWorkItem([ServiceDependency] IEnvironmentService environmentService,
            [ServiceDependency] IExcelAccessService excelAccessService)
        {
            this.environmentService = environmentService;
            this.excelAccessService = excelAccessService;
        }

        public AnlageTyp Anlage { private get; set; }

        public NeuanlageContext Context { private get; set; }

        protected override void OnRunStarted()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                string templatePath = environmentService.TemplatePath;

                string templateName = GetTemplateName();

                // An empty name means GetTemplateName has no case for Anlage, so the message names
                // the type rather than a file.
                if (String.IsNullOrEmpty(templateName))
                {
                    this.Error = string.Format("Keine passende Vorlage für Typ '{0}' gefunden.", Anlage);
                    this.Success = false;
                    return;
                }

                var vorlage = Path.Combine(templatePath, templateName);
                // Checking first keeps CreateDocument from being called with a path that does not
                // exist.
                if (!File.Exists(vorlage))
                {
                    this.Error = String.Format("Vorlage {0} konnte nicht gefunden werden.", templateName);
                    this.Success = false;
                    return;
                }

                var setupWorkbook = excelAccessService.CreateDocument(vorlage, this);
                Context.Workbook = setupWorkbook;
                this.Success = true;
            }
        }

        /// <summary>
        /// Maps each handled AnlageTyp to a template file name. EinnahmenAusgaben and
        /// Kassenerfassung share dvkasse.xltm, Rechnung and Warenerfassung share dvware.xltm, and
        /// any other value falls through to String.Empty.
        /// </summary>
        private string GetTemplateName()
        {
            switch (Anlage)
            {
                case AnlageTyp.Kasse:
                    return "dvkabuch.xltm";
                case AnlageTyp.Ware:
                    return "dvWaBuch.xltm";
                case AnlageTyp.EinnahmenAusgaben:
                    return "dvkasse.xltm";
                case AnlageTyp.Kassenerfassung:
                    return "dvkasse.xltm";

                case AnlageTyp.Rechnung:
                case AnlageTyp.Warenerfassung:
                    return "dvware.xltm";
            }
            return String.Empty;
        }
    }
}
