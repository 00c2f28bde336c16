/*
 * One call takes two paths, an array of XML file items and a caption that may be null, and returns
 * a string.
 */
using Torderel.Framework.Diagnostics;
using Torderel.SolvaVel.Excel.Interfaces;

namespace Torderel.SolvaVel.Interface.Pdf
{
    public interface ISolvaVelPdfService
    {
        string CreatePdfA3(string path, string pdfPath, XmlFileItem[] embeddedFilePath, [CanBeNull] string caption);
    }
}
