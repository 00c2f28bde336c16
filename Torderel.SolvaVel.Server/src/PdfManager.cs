/*
 * Creates a PDF/A-3 document for COM callers. The extensions argument is narrowed to an object
 * array, then passed with the workbook, path and file name to a new Connector, which is disposed
 * once PrintPdf returns.
 */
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
            // A macro's Variant array arrives as object[]; a string[] is one as well.
            object[] exts = extensions as object[];
            using (var conn = new Connector())
            {
                // exts is null when extensions was null or was not an object array, because the as
                // cast yields null instead of throwing.
                return conn.PrintPdf(workbook, pdfPath, pdffilename, exts);
            }
        }

    }


}
