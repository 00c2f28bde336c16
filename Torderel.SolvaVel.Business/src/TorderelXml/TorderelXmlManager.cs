/*
 * Builds a LedgerImport from rows handed over one at a time and writes it as XML packed into a
 * zip. Open must come first, because it sets the target folder and file name and starts an empty
 * ledger. WriteHeader then stores the period that gives booking dates their year, so it has to run
 * before WriteRow. Each WriteRow adds one booking, and Close serializes the ledger to the .xml
 * file, compresses it to the .zip and hands back that path.
 */
namespace Torderel.SolvaVel.Business.TorderelXml
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Xml;
    using System.Xml.Serialization;
    using Torderel.Framework.Compression;
    using Torderel.Framework.Diagnostics;
    using Torderel.SolvaVel.Interface.Export;

    /// <summary>
    /// Export in das TORDEREL-XML-Format: die Buchungen als LedgerImport in &lt;Datei&gt;.xml im Zielordner, gepackt zu
    /// &lt;Datei&gt;.zip, das Close zurückgibt.
    /// </summary>
    internal sealed class TorderelXmlManager : ITorderelXmlExport
    {
        private readonly ICompressionService compressionService;
        /// <summary>
        /// Created fresh by each Open, so a second Open drops the bookings not yet closed.
        /// </summary>
        private LedgerImport ledger;
        private string folder;
        private string file;
        /// <summary>
        /// Set by WriteHeader; each one stays DateTime.MinValue when the header lacks datumvon or
        /// datumbis.
        /// </summary>
        private DateTime dtAnfang;
        private DateTime dtEnde;

        public TorderelXmlManager(ICompressionService compressionService)
        {
            this.compressionService = compressionService;
        }

        public short Open(string destinationPath, string destinationFile)
        {
            this.folder = destinationPath;
            this.file = destinationFile;
            // Extension.None leaves the Kassen-GUID out of this export.
            this.ledger = new LedgerImport(Extension.None);
            return 0;
        }

        /// <summary>
        /// Der Zeitraum (datumvon/datumbis, ddMMyy) gibt den Buchungsdaten (ddMM) das Jahr.
        /// </summary>
        public bool WriteHeader(SortedList<FieldNames, string> itemHeaderInfo)
        {
            string wert;
            // Each bound is optional; a value that does not match ddMMyy makes ParseExact throw a
            // FormatException.
            if (itemHeaderInfo.TryGetValue(FieldNames.datumvon, out wert))
            {
                this.dtAnfang = DateTime.ParseExact(wert, "ddMMyy", CultureInfo.InvariantCulture);
            }

            if (itemHeaderInfo.TryGetValue(FieldNames.datumbis, out wert))
            {
                this.dtEnde = DateTime.ParseExact(wert, "ddMMyy", CultureInfo.InvariantCulture);
            }

            return true;
        }

        /// <summary>
        /// Beträge kommen in Cent (Umsatz mit Vorzeichen), der Steuersatz mal 100; geschrieben mit Punkt und zwei Stellen.
        /// </summary>
        public bool WriteRow(Dictionary<FieldNames, string> row)
        {
            // The booking is added to the ledger before its fields are filled. Fields whose key is
            // missing from the row are set to null.
            var buchung = this.ledger.AddBuchung();
            buchung.Date = this.GetDate(Get(row, FieldNames.datum));
            // The amount is given in cents with its sign, for example "-12345" becomes "-123.45".
            buchung.Amount = Betrag(Get(row, FieldNames.umsatz));
            buchung.DiscountAmount = Betrag(Get(row, FieldNames.skonto));
            buchung.AccountNo = Get(row, FieldNames.konto);
            buchung.BuCode = Get(row, FieldNames.buschluessel);
            buchung.CostAmount = Betrag(Get(row, FieldNames.kostmenge));
            buchung.CostCategoryId = Get(row, FieldNames.kost1);
            buchung.CostCategoryId2 = Get(row, FieldNames.kost2);
            buchung.Tax = Betrag(Get(row, FieldNames.steuersatz));
            buchung.CurrencyCode = Get(row, FieldNames.waehrungskennungbw);
            buchung.InvoiceId = Get(row, FieldNames.belegfeld1);
            buchung.BookingText = Get(row, FieldNames.text);
            return true;
        }

        public short Close(out string filename)
        {
            filename = null;
            try
            {
                // The using block finishes and closes the XML file before CompressFiles reads it.
                // The XML file is not deleted after packing.
                var xmlFile = Path.Combine(this.folder, this.file + ".xml");
                var namespaces = new XmlSerializerNamespaces();
                // Only the xsi prefix is declared for the serializer.
                namespaces.Add("xsi", "http://www.w3.org/2001/XMLSchema-instance");
                using (var writer = XmlWriter.Create(xmlFile, new XmlWriterSettings { Indent = true }))
                {
                    new XmlSerializer(typeof(LedgerImport)).Serialize(writer, this.ledger, namespaces);
                }

                var zipFile = Path.Combine(this.folder, this.file + ".zip");
                this.compressionService.CompressFiles(new[] { xmlFile }, zipFile);
                filename = zipFile;
                return 0;
            }
            catch (IOException ex)
            {
                // Only IOException yields SELF_WRITE_IO_ERROR, with filename left null; errors
                // from the serializer reach the caller.
                Tracer.Error("SolvaVel", ex);
                return (short)ExportReturnValues.SELF_WRITE_IO_ERROR;
            }
        }

        private static string Get(Dictionary<FieldNames, string> row, FieldNames name)
        {
            string wert;
            // A missing key yields null, which Betrag and GetDate pass on as null.
            return row.TryGetValue(name, out wert) ? wert : null;
        }

        private static string Betrag(string cent)
        {
            // The input is parsed with the current culture's separators, divided by 100 and
            // printed with a point and two decimals: "1900" becomes "19.00".
            return cent == null ? null
                : (decimal.Parse(cent, NumberStyles.Number, CultureInfo.CurrentCulture) / 100).ToString("F2", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// ddMM mit dem Jahr des Zeitraumendes, oder des Zeitraumanfangs, wenn das Datum sonst nach dem Ende läge; als TTMMJJJJ.
        /// </summary>
        private string GetDate(string ddMM)
        {
            if (ddMM == null)
            {
                return null;
            }

            // Example for a period from December of year Y to January of Y+1: "1512" first becomes
            // 15.12 of Y+1. That lies after the end, so the year of the start, Y, is used instead.
            // "1001" stays 10.01 of Y+1.
            var datum = DateTime.ParseExact(ddMM + this.dtEnde.ToString("yyyy"), "ddMMyyyy", CultureInfo.InvariantCulture);
            if (datum > this.dtEnde)
            {
                datum = DateTime.ParseExact(ddMM + this.dtAnfang.ToString("yyyy"), "ddMMyyyy", CultureInfo.InvariantCulture);
            }

            return datum.ToString("d", new CustomDateFormat());
        }
    }
}
