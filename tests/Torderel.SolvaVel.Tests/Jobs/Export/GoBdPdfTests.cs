/*
 * Tests the GoBD PDF/A-3 export in two stages. The first calls the workbook-side PDF manager and
 * checks that the call fails at the workbook's print macro, leaving the user's printer list as it
 * was. The second feeds a ready-made one-page PDF and two files to the PDF service. It then reads
 * the result back with PdfSharp to check the associated files, the page mode and the PDF/A part
 * marker.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.IO;
using Torderel.SolvaVel.Excel.Interfaces;
using Torderel.SolvaVel.Interface.Pdf;
using Torderel.SolvaVel.Tests.Business;
using Xunit;

namespace Torderel.SolvaVel.Tests.Jobs.Export
{
    /// <summary>The GoBD PDF/A-3: the workbook printed to PDF by its macro, then the files embedded.</summary>
    public class GoBdPdfTests
    {
        /// <summary>
        /// Lists the value names under the current user's Devices registry key, or an empty array
        /// when the key is missing. The two snapshots taken around the export must match, so a
        /// printer the export adds has to be removed again.
        /// </summary>
        private static string[] Printers()
        {
            // The using block disposes the registry key, and the ?. operator turns a missing key
            // into an empty list.
            using (var devices = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion\Devices"))
                return devices?.GetValueNames() ?? new string[0];
        }

        [Fact]
        public void MacroCallGetsAsFarAsThePrintMacro()
        {
            using (var store = new TestStore())
            {
                var workbook = Books.Create(Books.Kasse());
                string file = Path.Combine(store.Folder, "Export.csv");
                File.WriteAllText(file, "x");
                // The snapshot is taken before the call so that the comparison afterwards covers
                // everything the export does to printers.
                string[] printers = Printers();
                // The macro hands its Variant array of (name, path) pairs on as object[]; the workbook's own
                // print macro PrintPdfDocument can't run here (no VBA), and that is where the call ends.
                var error = Assert.ThrowsAny<Exception>(() => Ui.Run(() =>
                    new Torderel.SolvaVel.Server.PdfManager().CreatePdfA3Document(workbook, store.Folder, "Bericht", new object[] { "Export", file })));
                // The failure arrives wrapped, so the check is on the inner exception, which must
                // be a COM error naming the macro.
                Assert.IsType<COMException>(error.InnerException);
                Assert.Contains("PrintPdfDocument", error.InnerException.Message);
                // The temporary PDF printer is gone again.
                Assert.Equal(printers, Printers());
            }
        }

        [Fact]
        public void PrintedPdfBecomesPdfA3WithTheFilesEmbedded()
        {
            using (var store = new TestStore())
            using (var host = new ServiceHost())
            {
                string printed = Path.Combine(store.Folder, "printed.pdf"), export = Path.Combine(store.Folder, "DTVF_KB.csv"), xml = Path.Combine(store.Folder, "Beleg.xml");
                // The PdfSharp document with a single blank page stands in for the macro's printed
                // output.
                using (var document = new PdfDocument())
                {
                    document.AddPage();
                    document.Save(printed);
                }
                File.WriteAllText(export, "\"DTVF\";1");
                File.WriteAllText(xml, "<x/>");
                var items = new[]
                {
                    new XmlFileItem { Caption = "Export im TORDEREL-Format", File = export, Valid = true },
                    new XmlFileItem { Caption = "Beleg", File = xml, Valid = true, Deletable = true },
                };
                // The last argument becomes the output file name: the result is
                // "KB_Bericht_01_2025.pdf" in the same folder.
                string pdf = host.Get<ISolvaVelPdfService>().CreatePdfA3(store.Folder, printed, items, "KB_Bericht_01_2025");
                Assert.Equal(Path.Combine(store.Folder, "KB_Bericht_01_2025.pdf"), pdf);
                Assert.False(File.Exists(xml)); // a deletable file is removed once it is embedded
                using (var result = PdfReader.Open(pdf, PdfDocumentOpenMode.Import))
                {
                    // Each entry of the catalog's /AF array is cast to a PdfReference, so a direct
                    // (non-referenced) entry would fail the test here. The list keeps the array's
                    // order, which must match the order of the items passed in.
                    var associated = result.Internals.Catalog.Elements.GetArray("/AF").Elements.Select(e => ((PdfReference)e).Value).Cast<PdfDictionary>().ToList();
                    Assert.Equal(new[] { "DTVF_KB.csv:Export im TORDEREL-Format:/Supplement", "Beleg.xml:Beleg:/Supplement" },
                        associated.Select(f => f.Elements.GetString("/UF") + ":" + f.Elements.GetString("/Desc") + ":" + f.Elements.GetName("/AFRelationship")));
                    // /UseAttachments makes a viewer open with the attachments panel, where the
                    // embedded files are shown.
                    Assert.Equal("/UseAttachments", result.Internals.Catalog.Elements.GetName("/PageMode"));
                }
                // The file's raw bytes are read as text so the XMP part marker can be found by a
                // plain string search.
                Assert.Contains("<pdfaid:part>3</pdfaid:part>", File.ReadAllText(pdf, System.Text.Encoding.GetEncoding(28591)));
            }
        }
    }
}
