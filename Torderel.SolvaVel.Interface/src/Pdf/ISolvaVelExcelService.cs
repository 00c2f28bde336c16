/*
 * Runs named functions on a workbook passed as a plain object and creates PDF printers for it,
 * with each call given a work item.
 */
using Torderel.Framework.WorkItemModel;

namespace Torderel.SolvaVel.Interface.Pdf
{
    public interface ISolvaVelExcelService
    {
        object RunFunction(object workbook, string name, object[] parameters, WorkItem workItem);

        IPdfPrinter CreatePdfPrinter(object workbook, string componentId, WorkItem workItem);
    }
}
