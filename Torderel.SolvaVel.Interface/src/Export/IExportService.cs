/*
 * Hands out three export managers; only the XML manager needs the caller's UI work item.
 */
using Torderel.Framework.PresentationModel;

namespace Torderel.SolvaVel.Interface.Export
{
    public interface IExportService
    {
        ITorderelFormatExport GetTorderelFormatManager();
        ITorderelXmlExport GetTorderelXmlManager(UIWorkItem workItem);
        IAsciiExport GetAsciiExport();
    }
}
