/*
 * Prints a workbook to a temporary PDF by calling its PrintPdfDocument function through
 * ISolvaVelExcelService with a PDF printer created for the run. Init must supply the workbook
 * before Run, and afterwards PdfPath names the target file.
 */
using System.IO;

using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;
using Torderel.SolvaVel.Interface.Pdf;

namespace Torderel.SolvaVel.Server.Workflow
{
    [UsedImplicitly]
    internal sealed class PdfPrintWorkItem : UIWorkItem
    {
        private readonly ISolvaVelExcelService solvaVelExcelService;

        private object workbook;

        public string PdfPath { get; private set; }

        public PdfPrintWorkItem([Torderel.Framework.ServiceModel.ServiceDependency] ISolvaVelExcelService solvaVelExcelService)
        { 
            this.solvaVelExcelService = solvaVelExcelService;
        }

        public void Init(object activeWorkbook)
        {
            this.workbook = activeWorkbook;
        }

        protected override void OnRunStarted()
        {
            using (var pdfPrinter = solvaVelExcelService.CreatePdfPrinter(workbook, "T0000180", this))
            {
                // GetTempFileName creates an empty file, and appending .pdf yields a separate, new
                // path.
                this.PdfPath = Path.GetTempFileName() + ".pdf";

                solvaVelExcelService.RunFunction(workbook, "PrintPdfDocument", new object[] { pdfPrinter.PdfPrinterName, this.PdfPath }, this);
            }
        }
    }
}
