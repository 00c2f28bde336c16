/*
 * Sets up a temporary virtual PDF printer for an Excel workbook. The constructor loads the PDF
 * plug-in if needed, creates the printer from profile 105 of the global profile collection, and
 * reads Excel's current ActivePrinter. It then converts the new printer's name into the form Excel
 * expects for that property and exposes it as PdfPrinterName, and Dispose deletes the created
 * printer.
 */
using System;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.WorkItemModel;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.ExcelAccess;
using Torderel.SolvaVel.Interface.Pdf;
using Torderel.PDFIntegration.DflService.Interface;

namespace Torderel.SolvaVel.Business.Pdf
{
    /// <summary>
    /// PdfPrinter
    /// </summary>
    internal sealed class PdfPrinter : IPdfPrinter
    {
        private readonly string componentId;
        private readonly WorkItem workItem;
        private readonly string oldPrinter;
        private IPDFPrinter printer;

        public string PdfPrinterName { get; }

        private readonly string printerPdf;

        public PdfPrinter(object workbook, string componentId, WorkItem workItem)
        {
            this.componentId = componentId;
            this.workItem = workItem;
            var excelUtilities = new ExcelUtilities();
            excelUtilities.SetWorkbook(workbook);
            // The printer is created before the active printer is read, so it already exists in
            // the registry when TransformPrinter looks it up below.
            printerPdf = CreatePdfPrinter();
            var member = excelUtilities.GetApplicationMember("ActivePrinter");
            if (member != null)
            {
                oldPrinter = member.ToString();
            }
            if (oldPrinter == null)
            {
                throw new SolvaVelException("Der aktive Drucker in Excel konnte nicht ermittelt werden.");
            }
            var transformedPrinter = excelUtilities.TransformPrinter(oldPrinter, printerPdf);
            // This is null when the new printer is not listed under the user's Devices registry
            // key.
            PdfPrinterName = transformedPrinter;
        }

        public void Dispose()
        {
            // Removes the virtual printer by the name created in CreatePdfPrinter, and does
            // nothing if printer was never assigned.
            printer?.DeletePDFPrinter(printerPdf);
        }

        /// <summary>
        /// Erstellt einen PDF Drucker
        /// </summary>
        /// <returns>Name des virtuellen Druckers</returns>
        private string CreatePdfPrinter()
        {
            var manager = workItem.Services.Get<IPlugInManager>(true);
            // The plug-in is loaded and activated only when it is not loaded yet, so later
            // printers reuse it.
            if (!manager.IsPlugInLoaded("Torderel.PDFIntegration.DflService.Dfl2010"))
            {
                manager.LoadPlugIn("Torderel.PDFIntegration.DflService.Dfl2010");
                manager.ActivatePlugIns();
            }

            var profileManager = workItem.Services.Get<IPDFProfileManager>(true);
            profileManager.InitAllReload(componentId, string.Empty);
            var collection = profileManager.CreateProfileCollection(OwnerType.Global, PDFTool.VersionDependent, ExtendedType.None, SortOrder.Undefined);
            var profile = collection.GetProfileFromID(105);
            printer = profile.PDFPrinter;

            string printerName;

            printer.MakeUniquePrinterName(out printerName);

            // The local time is appended as hours, minutes and seconds: a unique name X becomes
            // X093015 at 09:30:15.
            printerName += DateTime.Now.ToString("hhmmss");

            printer.CreatePDFPrinter(printerName);

            return printerName;
        }
    }
}
