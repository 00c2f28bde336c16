/*
 * Service entry point that builds a PDF/A-3 with embedded files. It uses a new PdfA3Creator for
 * each call, so no state carries over between calls, and returns the path of the written file.
 */
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PlugInModel;
using Torderel.SolvaVel.Excel.Interfaces;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.Pdf;

namespace Torderel.SolvaVel.Business.Pdf
{
    /// <summary>
    /// SolvaVelPdfService class
    /// </summary>
    [Service(typeof(ISolvaVelPdfService))]
    [UsedImplicitly]
    public sealed class SolvaVelPdfService : ISolvaVelPdfService
    {
        public string CreatePdfA3(string path, string pdfPath, XmlFileItem[] embeddedFilePath, string caption)
        {
            var pdfA3Creator = new PdfA3Creator();
            return pdfA3Creator.Run(path, pdfPath, embeddedFilePath, caption);
        }
    }
}
