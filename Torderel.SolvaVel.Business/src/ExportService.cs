/*
 * Hands out a new exporter for each of three formats on every call. Only the XML exporter needs
 * setup: the compression plug-in must be loaded and active in the work item's services before the
 * compression service handed to it is resolved.
 */
namespace Torderel.SolvaVel.Business
{
    using Torderel.Framework.Compression;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.PresentationModel;
    using Torderel.Framework.WorkItemModel;
    using Torderel.SolvaVel.Business.Ascii;
    using Torderel.SolvaVel.Business.TorderelFormat;
    using Torderel.SolvaVel.Business.TorderelXml;
    using Torderel.SolvaVel.Interface.Export;

    [Service(typeof(IExportService))]
    public class ExportService : IExportService
    {
        public ITorderelFormatExport GetTorderelFormatManager()
        {
            return new TorderelFormatManager();
        }

        public ITorderelXmlExport GetTorderelXmlManager(UIWorkItem workItem)
        {
            IPlugInManager manager = ((WorkItem) workItem).Services.Get<IPlugInManager>(true);
            // Loading and activating only when the plug-in is absent avoids a second load on
            // repeated calls, and the compression service is looked up only after this.
            if (!manager.IsPlugInLoaded("Torderel.Framework.Compression"))
            {
                manager.LoadPlugIn("Torderel.Framework.Compression");
                manager.ActivatePlugIns();
            }
            return new TorderelXmlManager(((WorkItem) workItem).Services.Get<ICompressionService>(true));
        }

        public IAsciiExport GetAsciiExport()
        {
            return new AsciiExport();
        }
    }
}
