/*
 * Collects an export in a memory buffer and writes it to one text file. Open creates an empty
 * buffer and picks the target, WriteHeader and WriteRow append lines to it, and Close writes the
 * whole buffer at once and drops it. Open must come first, because the other calls use the buffer
 * it creates.
 */
namespace Torderel.SolvaVel.Business.Ascii
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using Torderel.Framework.Diagnostics;
    using Torderel.SolvaVel.Interface.Export;

    /// <summary>
    /// Export von Elementen in eine ASCII-Datei
    /// </summary>
    internal sealed class AsciiExport : IAsciiExport
    {
        private StringBuilder sb;

        private string ExportFile { get; set; }

        #region Converter

        public short Close(out string filename)
        {
            filename = null;

            try
            {
                // The file is overwritten rather than appended to, and is encoded in code page
                // 1252. On an IOException the buffer is kept.
                using (StreamWriter sw = new StreamWriter(this.ExportFile,false,Encoding.GetEncoding(1252)))
                { sw.Write(this.sb.ToString()); }

                filename = this.ExportFile;
                // Once the buffer is dropped, any later write fails until Open is called again.
                this.sb = null;
            }
            catch (IOException ex)
            {
                Tracer.Error("SolvaVel", ex);
                return -1;
            }

            return 0;
        }

        public short Open(string destinationPath, string destinationFile)
        {
            this.sb = new StringBuilder();
            // A non-null path wins and is used as the whole file name. destinationFile is used
            // only when destinationPath is null, not when it is empty.
            this.ExportFile = destinationPath ?? destinationFile;
            return 0;
        }

        public bool WriteRow(Dictionary<FieldNames, string> row)
        {
            // Only the text field is written and all other fields are ignored. The indexer throws
            // if the row has no text entry.
            string content = row[FieldNames.text];
            sb.AppendLine(content);
            return true;
        }

        public bool WriteHeader(SortedList<FieldNames, string> itemHeaderInfo)
        {
            // The block opens with [HEADER] and a fixed version line and closes with [DATA], and
            // WriteRow lines follow it. For example, berater 123 gives BNR;123.
            sb.AppendLine("[HEADER]");
            sb.AppendLine("Version;1");

            // Header lines appear only for the keys that are present, always in this fixed order.
            if (itemHeaderInfo.ContainsKey(FieldNames.berater))
            {
                sb.AppendLine("BNR;" + itemHeaderInfo[FieldNames.berater]);
            }

            if (itemHeaderInfo.ContainsKey(FieldNames.mandant))
            {
                sb.AppendLine("MNR;" + itemHeaderInfo[FieldNames.mandant]);
            }

            if (itemHeaderInfo.ContainsKey(FieldNames.mandantenbezeichnung))
            {
                sb.AppendLine("MName;" + itemHeaderInfo[FieldNames.mandantenbezeichnung]);
            }

            if (itemHeaderInfo.ContainsKey(FieldNames.wjbeginn))
            {
                sb.AppendLine("WJBeginn;" + itemHeaderInfo[FieldNames.wjbeginn]);
            }

            if (itemHeaderInfo.ContainsKey(FieldNames.zeitraum))
            {
                sb.AppendLine("Monat;" + itemHeaderInfo[FieldNames.zeitraum]);
            }

            if (itemHeaderInfo.ContainsKey(FieldNames.ab))
            {
                sb.AppendLine("AB;" + itemHeaderInfo[FieldNames.ab]);
            }

            if (itemHeaderInfo.ContainsKey(FieldNames.eb))
            {
                sb.AppendLine("EB;" + itemHeaderInfo[FieldNames.eb]);
            }

            if (itemHeaderInfo.ContainsKey(FieldNames.lfdNr))
            {
                sb.AppendLine("LfdNr;" + itemHeaderInfo[FieldNames.lfdNr]);
            }

            sb.AppendLine("[DATA]");
            
            return true;
        }

        #endregion
    }
}
