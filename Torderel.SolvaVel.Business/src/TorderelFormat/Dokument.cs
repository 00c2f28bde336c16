/*
 * Collects ContentDocument parts and writes them as one semicolon-separated cp1252 file. The
 * header line comes from this object's properties plus the period of the content passed to Save.
 * The column-name line follows, then one line per booking of every part in the order the parts
 * were added. AddContent and Save share the list of parts, so parts added before Save are written
 * along with the one passed in.
 */
namespace Torderel.SolvaVel.Business.TorderelFormat
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using Torderel.Framework.Diagnostics;
    using Torderel.SolvaVel.Interface.Export;

    /// <summary>
    /// TORDEREL-Dokument, geschrieben als CSV-Datei (cp1252, Trenner ";", Texte in Anführungszeichen): eine Kopfzeile
    /// mit Art (DTVF/EXTF), Berater, Mandant, Zeitraum von/bis, WJ-Beginn, Sachkontenlänge, Bezeichnung, Diktatkürzel,
    /// Festschreibung, WKZ und Anwendungsinfo, dann die Spaltennamen und eine Zeile je Buchung.
    /// </summary>
    internal sealed class Dokument
    {
        /// <summary>
        /// Column names of the second line. The values joined for each booking in Save must stay in
        /// this order, since nothing else ties a value to its column.
        /// </summary>
        private static readonly string[] Spalten =
        {
            "umsatz", "sollhaben", "waehrungskennung", "konto", "gegenkonto", "buschluessel", "datum", "belegfeld1",
            "belegfeld2", "skonto", "text", "kost1", "kost2", "kostmenge", "steuersatz", "stueck", "gewicht",
            "beleginfoart1", "beleginfoinhalt1", "beleginfoart2", "beleginfoinhalt2", "beleginfoart3", "beleginfoinhalt3",
            "beleginfoart4", "beleginfoinhalt4", "beleginfoart5", "beleginfoinhalt5", "beleginfoart6", "beleginfoinhalt6",
            "beleginfoart7", "beleginfoinhalt7", "beleginfoart8", "beleginfoinhalt8", "festschreibung"
        };

        /// <summary>
        /// Parts whose bookings are written, in the order they were added by AddContent or Save.
        /// </summary>
        private readonly List<ContentDocument> contents = new List<ContentDocument>();

        public string ExportPath { get; set; }

        public string ExportFile { get; set; }

        public string Description { get; set; }

        public string Namenskuerzel { get; set; }

        public string ConsultantNumber { get; set; }

        public string ClientNumber { get; set; }

        public string WjBeginn { get; set; }

        public string Sachkontenlaenge { get; set; }

        public string Anwendungsinfo { get; set; }

        public string Wkz { get; set; }

        public string Festschreibung { get; set; }

        public void AddContent(ContentDocument content)
        {
            this.contents.Add(content);
        }

        /// <summary>
        /// Schreibt die Datei ExportPath\ExportFile; der Zeitraum der Kopfzeile kommt aus dem übergebenen Inhalt.
        /// </summary>
        /// <returns>0 oder SELF_WRITE_IO_ERROR</returns>
        public short Save(ContentDocument content)
        {
            // A content already in the list is not added again, so its bookings appear once. A
            // null content adds nothing and leaves the period fields of the header empty.
            if (content != null && !this.contents.Contains(content))
            {
                this.contents.Add(content);
            }

            var sb = new StringBuilder();
            // The kind is EXTF only when the file name starts with "EXTF_", otherwise DTVF; for
            // example "EXTF_Kasse.csv" gives EXTF. string.Join writes null values as empty fields.
            sb.AppendLine(string.Join(";", Text(this.ExportFile.StartsWith("EXTF_") ? "EXTF" : "DTVF"), this.ConsultantNumber,
                this.ClientNumber, content?.ZeitraumVon, content?.ZeitraumBis, this.WjBeginn, this.Sachkontenlaenge, Text(this.Description),
                Text(this.Namenskuerzel), this.Festschreibung, Text(this.Wkz), Text(this.Anwendungsinfo)));
            // The column names also go through Text, so each one is quoted.
            sb.AppendLine(string.Join(";", Spalten.Select(Text)));
            foreach (var inhalt in this.contents)
            {
                foreach (var b in inhalt.Buchungen)
                {
                    // The booking's own Konto wins; only when it is null does the part's Konto
                    // from SetKonto fill the konto column. Non-text values are written by their
                    // ToString, unquoted.
                    sb.AppendLine(string.Join(";", b.Amount, Text(b.SollHaben), Text(b.CurrencyCode), b.Konto ?? inhalt.Konto, b.AccountNo,
                        Text(b.BuCode), b.Date, Text(b.InvoiceId), Text(b.InvoiceId2), b.DiscountAmount, Text(b.BookingText),
                        Text(b.CostCategoryId), Text(b.CostCategoryId2), b.CostAmount, b.Tax, b.Stueck, b.Gewicht,
                        Text(b.BeleginfoArt1), Text(b.BeleginfoInhalt1), Text(b.BeleginfoArt2), Text(b.BeleginfoInhalt2),
                        Text(b.BeleginfoArt3), Text(b.BeleginfoInhalt3), Text(b.BeleginfoArt4), Text(b.BeleginfoInhalt4),
                        Text(b.BeleginfoArt5), Text(b.BeleginfoInhalt5), Text(b.BeleginfoArt6), Text(b.BeleginfoInhalt6),
                        Text(b.BeleginfoArt7), Text(b.BeleginfoInhalt7), Text(b.BeleginfoArt8), Text(b.BeleginfoInhalt8), b.Festschreibung));
                }
            }

            try
            {
                // The whole text is written at once, replacing an existing file of that name.
                // Characters that code page 1252 cannot hold are replaced by the encoder's
                // fallback character.
                File.WriteAllText(Path.Combine(this.ExportPath, this.ExportFile), sb.ToString(), Encoding.GetEncoding(1252));
                return 0;
            }
            catch (IOException ex)
            {
                // Only IOException becomes the return code; other exceptions, such as denied
                // access, reach the caller.
                Tracer.Error("SolvaVel", ex);
                return (short)ExportReturnValues.SELF_WRITE_IO_ERROR;
            }
        }

        /// <summary>
        /// Text field in quotes; the values come with their quotes already doubled (SetField, BelegInfo).
        /// </summary>
        private static string Text(string value)
        {
            // A null value gives an empty field, so a missing text differs from an empty one: null
            // gives nothing, "" gives two quote marks, and Kasse gives Kasse in quotes.
            return value == null ? string.Empty : "\"" + value + "\"";
        }
    }
}
