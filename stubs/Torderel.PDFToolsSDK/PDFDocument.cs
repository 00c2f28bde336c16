// Replacement of the PDF tools Torderel.PDFToolsSDK.PDFDocument: opens a PDF, saves it marked as PDF/A, embeds files
// as associated files (AFRelationship) with the attachments panel open; hands on to PDFsharp 6.2.4.
using System;
using System.IO;
using System.Linq;
using System.Text;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.IO;

namespace Torderel.PDFToolsSDK.PDFDocument
{
    public enum PDFAConvertOption { PDFAConvert }
    public enum PDFAConvertLevel { Level3U }
    public enum OutputIntent { Coordinated }
    public enum AfRelationship { afrSupplement }
    public enum NavigationTab { AttachmentsSet }
    public enum SaveOption { NoIncrementalUpdates }

    public interface ITorderelPDFDocument : IDisposable
    {
        IEmbeddedFiles EmbeddedFiles { get; }
        IInitialView InitialView { get; }
        void Open(string path);
        void SaveAsPDFA(string path, PDFAConvertOption option, PDFAConvertLevel level, OutputIntent outputIntent);
        void SaveAs(string path, SaveOption option);
        void Close();
    }

    public interface IEmbeddedFiles
    {
        void AddEmbeddedFile(string path, string caption, int page, AfRelationship relationship);
    }

    public interface IInitialView
    {
        NavigationTab NavigationTab { get; set; }
    }

    public static class Factory
    {
        public static T Get<T>() where T : class
        {
            if (typeof(T) != typeof(ITorderelPDFDocument))
            {
                throw new ArgumentException("Kein PDF-Werkzeug für " + typeof(T));
            }
            return (T)(object)new TorderelPDFDocument();
        }
    }

    internal sealed class TorderelPDFDocument : ITorderelPDFDocument, IEmbeddedFiles, IInitialView
    {
        private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
        private PdfDocument document;
        private bool pdfA;

        public IEmbeddedFiles EmbeddedFiles => this;
        public IInitialView InitialView => this;

        public NavigationTab NavigationTab
        {
            get => NavigationTab.AttachmentsSet;
            set => document.PageMode = PdfPageMode.UseAttachments;
        }

        public void Open(string path)
        {
            document = PdfReader.Open(path, PdfDocumentOpenMode.Modify);
            pdfA = document.Internals.Catalog.Elements.ContainsKey("/OutputIntents");
        }

        public void SaveAsPDFA(string path, PDFAConvertOption option, PDFAConvertLevel level, OutputIntent outputIntent)
        {
            pdfA = true;
            Save(path);
        }

        public void SaveAs(string path, SaveOption option) => Save(path);

        // PDF/A as far as PDFsharp goes: it writes XMP metadata with the PDF/A identification (PDF/A-1a, set here to
        // PDF/A-3u in the written bytes; same length, so the offsets hold) and an sRGB output intent. Fonts, colours
        // and content of the opened file are taken as they are, not converted or checked.
        private void Save(string path)
        {
            if (pdfA)
            {
                // PDFsharp can mark only a file that it has not marked before: what it wrote last time goes first.
                document.Internals.Catalog.Elements.Remove("/ViewerPreferences");
                document.Internals.Catalog.Elements.Remove("/OutputIntents");
                document.SetPdfA();
            }
            var stream = new MemoryStream();
            document.Save(stream, false);
            string pdf = Latin1.GetString(stream.ToArray());
            if (pdfA)
            {
                pdf = pdf.Replace("<pdfaid:part>1</pdfaid:part>", "<pdfaid:part>3</pdfaid:part>")
                    .Replace("<pdfaid:conformance>A</pdfaid:conformance>", "<pdfaid:conformance>U</pdfaid:conformance>");
            }
            File.WriteAllBytes(path, Latin1.GetBytes(pdf));
        }

        public void Close()
        {
            document?.Close();
            document = null;
        }

        public void Dispose() => Close();

        public void AddEmbeddedFile(string path, string caption, int page, AfRelationship relationship)
        {
            if (page != 0)
            {
                throw new NotSupportedException("Dateien werden nur dem Dokument, nicht einer Seite angehängt.");
            }
            string name = Path.GetFileName(path);
            document.AddEmbeddedFile(name, path);
            // The file specification PDFsharp put into the EmbeddedFiles name tree becomes an associated file (/AF).
            PdfArray names = document.Internals.Catalog.Elements.GetDictionary("/Names").Elements.GetDictionary("/EmbeddedFiles").Elements.GetArray("/Names");
            int index = Enumerable.Range(0, names.Elements.Count / 2).Last(i => names.Elements.GetString(2 * i) == name);
            var fileSpec = (PdfDictionary)names.Elements.GetReference(2 * index + 1).Value;
            fileSpec.Elements.SetName("/AFRelationship", "/Supplement");
            fileSpec.Elements.SetString("/UF", name);
            fileSpec.Elements.SetString("/Desc", caption ?? name);
            PdfDictionary stream = fileSpec.Elements.GetDictionary("/EF").Elements.GetDictionary("/F");
            stream.Elements.SetName("/Subtype", MimeType(name));
            PdfDictionary parameters = stream.Elements.GetDictionary("/Params") ?? new PdfDictionary(document);
            parameters.Elements.SetDateTime("/ModDate", File.GetLastWriteTime(path));
            stream.Elements["/Params"] = parameters;
            PdfArray af = document.Internals.Catalog.Elements.GetArray("/AF") ?? new PdfArray(document);
            af.Elements.Add(fileSpec.Reference);
            document.Internals.Catalog.Elements["/AF"] = af;
        }

        private static string MimeType(string name)
        {
            switch (Path.GetExtension(name).ToLowerInvariant())
            {
                case ".xml": return "/text/xml";
                case ".csv": return "/text/csv";
                case ".txt": return "/text/plain";
                default: return "/application/octet-stream";
            }
        }
    }
}
