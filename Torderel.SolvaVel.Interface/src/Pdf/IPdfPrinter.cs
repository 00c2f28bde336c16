/*
 * A disposable handle whose only member is a read-only printer name.
 */
using System;

namespace Torderel.SolvaVel.Interface.Pdf
{
    public interface IPdfPrinter : IDisposable
    {
        string PdfPrinterName { get; }
    }
}
