/*
 * Turns an existing PDF into a PDF/A-3 file with attachments. The source is saved as PDF/A level
 * 3U to a scratch file in the system temp folder, and that file is reopened. Each valid item is
 * embedded as a supplement, the viewer is set to open on the attachments tab, and the result is
 * written to TempPath under Caption plus ".pdf". Run stores its arguments in the private
 * properties the later steps read, and the deletable items are removed only after the output is
 * saved.
 */
using System.IO;
using System.Linq;
using Torderel.Framework.Diagnostics;
using Torderel.SolvaVel.Excel.Interfaces;
using Torderel.PDFToolsSDK.PDFDocument;

namespace Torderel.SolvaVel.Business.Pdf
{
    /// <summary>
    /// PDF A3 erzeugen
    /// Klasse ist Public, für andere Assemblies
    /// </summary>
    public sealed class PdfA3Creator
    {
        private string PdfFilePath { get; set; }
        private XmlFileItem[] EmbeddedFilePath { get; set; }
        private string TempPath { get; set; }
        [CanBeNull]
        private string Caption { get; set; }
        private string Filename { get; set; }

        /// <summary>
        /// The arguments stay in instance properties, so another Run on the same instance
        /// overwrites them. path is the output folder and pdfPath the source PDF; the returned
        /// value is the written file's path.
        /// </summary>
        public string Run(string path, string pdfPath, XmlFileItem[] embeddedFilePath, [CanBeNull] string caption)
        {
            TempPath = path;
            PdfFilePath = pdfPath;
            EmbeddedFilePath = embeddedFilePath;
            Caption = caption;
            Start();
            return Filename;
        }

        /// <summary>
        /// Ruft das erzeugen der PDF Datei auf
        /// </summary>
        private void Start()
        {
            Filename = Step2CreateZugferdDocument(PdfFilePath, EmbeddedFilePath.ToArray());
            // This runs only after the output was saved, so an exception while building it leaves
            // every attachment on disk. Deletable files are removed whether or not they were Valid
            // and embedded.
            foreach (var xmlFileItem in EmbeddedFilePath.Where(xmlFileItem => xmlFileItem.Deletable))
            {
                DeleteFile(xmlFileItem.File);
            }
        }

        /// <summary>
        /// Erzeugt eine PDFA Datei zu Grunde liegt die PDFA Schnittstelle
        /// </summary>
        /// <param name="filename">Pfad der PDF Datei</param>
        /// <param name="filepathContents">Pfad der einzubettenden Zusatzdataien</param>
        private string Step2CreateZugferdDocument(string filename, XmlFileItem[] filepathContents)
        {
            // A null caption falls back to "pdfA3", giving for example TempPath\pdfA3.pdf and the
            // scratch file pdfA3_tmp.pdf. The property itself is overwritten.
            if (Caption == null)
            {
                Caption = "pdfA3";
            }
            var newFilename = Path.Combine(TempPath, Caption + ".pdf");
            using (var pdfAWriter = Factory.Get<ITorderelPDFDocument>())
            {
                pdfAWriter.Open(filename);
                var tempArchiveFile = Path.Combine(Path.GetTempPath(), Caption + "_tmp.pdf");
                // A scratch file left by an earlier run with the same caption is removed before
                // the PDF/A copy is written to that path.
                DeleteFile(tempArchiveFile);
                pdfAWriter.SaveAsPDFA(tempArchiveFile, PDFAConvertOption.PDFAConvert, PDFAConvertLevel.Level3U, OutputIntent.Coordinated);
                pdfAWriter.Close();

                pdfAWriter.Open(tempArchiveFile);
                // Only items marked Valid are attached, each under its own Caption.
                foreach (var filepathContent in filepathContents.Where(filepathContent => filepathContent.Valid))
                {
                    pdfAWriter.EmbeddedFiles.AddEmbeddedFile(filepathContent.File, filepathContent.Caption, 0, AfRelationship.afrSupplement);
                }
                pdfAWriter.InitialView.NavigationTab = NavigationTab.AttachmentsSet;
                // An existing output file with the same name is removed first; if removal fails,
                // the error is swallowed and SaveAs meets the old file.
                DeleteFile(newFilename);
                pdfAWriter.SaveAs(newFilename, SaveOption.NoIncrementalUpdates);
                pdfAWriter.Close();
                return newFilename;
            }
        }

        /// <summary>
        /// Lösch die angebennen Dateien
        /// </summary>
        /// <param name="filesToDelete">Pfad zu den Dateien</param>
        private static void DeleteFile(params string[] filesToDelete)
        {
            foreach (var pathToDelete in filesToDelete)
            {
                try
                {
                    if (File.Exists(pathToDelete))
                    {
                        // Attributes are reset to Normal first because File.Delete refuses
                        // read-only files. Any failure is swallowed so the remaining paths are
                        // still tried.
                        File.SetAttributes(pathToDelete, FileAttributes.Normal);
                        File.Delete(pathToDelete);
                    }
                }
                catch
                {
                }
            }
        }
    }
}
