using System;
using System.Runtime.InteropServices;
using Torderel.Framework.Diagnostics;

namespace Torderel.SolvaVel.Server
{
    [ComVisible(true)]
    [Guid("C9FB1CD7-C655-40B2-808B-2333982DA684")]
    [ProgId("Torderel.SolvaVel.PdfA3Creator")]
    [UsedImplicitly]
    public sealed class PdfManager
    {
        [UsedImplicitly()]
        public string CreatePdfA3Document(object workbook, string pdfPath, string pdffilename, object extensions)
        {
            // Any extensions value that is not a string[] becomes null, and that null is passed on
            // to PrintPdf.
            string[] exts = extensions as string[];
            using (var conn = new Connector())
            {
                return conn.PrintPdf(workbook, pdfPath, pdffilename, exts);
            }
        }

    }


}
