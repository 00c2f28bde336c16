/*
 * Service entry point for Excel access. RunFunction binds a fresh ExcelUtilities to the given
 * workbook and runs the named macro with the parameters. CreatePdfPrinter hands back a new
 * PdfPrinter, whose disposal removes its virtual printer.
 */
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.WorkItemModel;
using Torderel.SolvaVel.ExcelAccess;
using Torderel.SolvaVel.Interface.Pdf;

namespace Torderel.SolvaVel.Business.Pdf
{
    /// <summary>
    /// SolvaVelExcelService class
    /// </summary>
    [Service(typeof(ISolvaVelExcelService))]
    [UsedImplicitly]
    public sealed class SolvaVelExcelService : ISolvaVelExcelService
    {
        public object RunFunction(object workbook, string name, object[] parameters, WorkItem workItem)
        {
            var excelUtilities = new ExcelUtilities();
            excelUtilities.SetWorkbook(workbook);
            return excelUtilities.RunMacro(name, parameters);
        }

        public IPdfPrinter CreatePdfPrinter(object workbook, string componentId, WorkItem workItem)
        {
            return new PdfPrinter(workbook, componentId, workItem);
        }
    }
}
