/*
 * Drives three export writers of the export service directly, with no workbook or wizard: the DTVF
 * format writer, the ASCII writer and the XML ledger writer. Every writer is used in the same
 * order: Open, WriteHeader, one WriteRow per booking, then Close, which returns the output path.
 * Open and Close return 0 on success. Header and row fields arrive as strings keyed by FieldNames,
 * built by two helpers. Each test reads the written file back and compares its text.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Torderel.Framework.PresentationModel;
using Torderel.SolvaVel.Interface.Export;
using Xunit;

namespace Torderel.SolvaVel.Tests.Business
{
    // The writers get their header and rows as DoExportWorkItem fills them: amounts in cents, dates ddMM.
    public class ExportWriterTests
    {
        /// <summary>
        /// A SortedList orders the pairs by FieldNames value, not by the order in which they are
        /// given.
        /// </summary>
        private static SortedList<FieldNames, string> Header(params string[] pairs) => new SortedList<FieldNames, string>(Fields(pairs));

        private static Dictionary<FieldNames, string> Fields(params string[] pairs)
        {
            var row = new Dictionary<FieldNames, string>();
            // Pairs are read two at a time as field name and value. An unknown name makes
            // Enum.Parse throw. A repeated name makes Add throw. An odd count fails with an index
            // past the array's end.
            for (int i = 0; i < pairs.Length; i += 2) row.Add((FieldNames)System.Enum.Parse(typeof(FieldNames), pairs[i]), pairs[i + 1]);
            return row;
        }

        /// <summary>
        /// Writes one format file and returns its lines. Open receives the folder with a closing
        /// backslash, while Close must give back the folder and file name joined by Path.Combine.
        /// </summary>
        private static string[] FormatFile(ServiceHost host, string folder, string name, SortedList<FieldNames, string> header, params Dictionary<FieldNames, string>[] rows)
        {
            var export = host.Get<IExportService>().GetTorderelFormatManager();
            Assert.Equal(0, export.Open(folder + "\\", name));
            Assert.True(export.WriteHeader(header));
            foreach (var row in rows) Assert.True(export.WriteRow(row));
            string file;
            Assert.Equal(0, export.Close(out file));
            // The DTVF_ prefix is added only when the name lacks it, and .csv is always added.
            // "Mai" becomes DTVF_Mai.csv, while a name already starting with DTVF_ only gains
            // .csv.
            Assert.Equal(Path.Combine(folder, name.StartsWith("DTVF_") ? name + ".csv" : "DTVF_" + name + ".csv"), file);
            return File.ReadAllLines(file, Encoding.GetEncoding(1252));
        }

        [Fact]
        public void FormatFileForKasseAndWare()
        {
            using (var store = new TestStore())
            using (var host = new ServiceHost())
            {
                var kasse = FormatFile(host, store.Folder, "DTVF_KE_0001234_00012_2024_01",
                    Header("berater", "0001234", "mandant", "00012", "wjbeginn", "20240101", "sachkontenlaenge", "4", "datumvon", "20240101",
                        "datumbis", "20240131", "beschreibung", "Kasse", "diktatkuerzel", "AB", "festschreibung", "1", "anwendungsinfo", "EXKB", "wkz", "EUR"),
                    Fields("umsatz", "1250,00", "waehrungskennung", "EUR", "konto", "8400", "gegenkonto", "1000", "datum", "1501", "text", "Einnahme",
                        "belegfeld1", "R1", "beleginfoart1", "D_Kasse", "beleginfoinhalt1", "Text \"\"Einnahme\"\" "),
                    Fields("umsatz", "-3990,00", "waehrungskennung", "EUR", "buschluessel", "9", "konto", "4930", "gegenkonto", "1000", "datum", "2001",
                        "text", "Bürobedarf", "skonto", "80", "kost1", "K1"));
                // Four lines: the header record, the line of column names, and one line per row.
                Assert.Equal(4, kasse.Length);
                // Berater 0001234 and mandant 00012 lose their leading zeros (1234, 12). Text
                // fields are quoted and numbers are not.
                Assert.Equal("\"DTVF\";1234;12;20240101;20240131;20240101;4;\"Kasse\";\"AB\";1;\"EUR\";\"EXKB\"", kasse[0]);
                Assert.StartsWith("\"umsatz\";\"sollhaben\";\"waehrungskennung\";\"konto\";\"gegenkonto\";", kasse[1]);
                // Umsatz 1250,00 is in cents and comes out as 12,50 with "S". The doubled quotes
                // of beleginfoinhalt1 stay doubled inside the quoted field. The line ends, after
                // fifteen empty fields, with the Festschreibung flag 1.
                Assert.Equal("12,50;\"S\";\"EUR\";8400;1000;;1501;\"R1\";;;\"Einnahme\";;;;;;;\"D_Kasse\";\"Text \"\"Einnahme\"\" \"" + new string(';', 15) + "1", kasse[2]);
                // Umsatz -3990,00 comes out as 39,90 with "H", so the sign moves into the
                // sollhaben column. Skonto 80 becomes 0,80, and the booking key 9 is quoted.
                Assert.StartsWith("39,90;\"H\";\"EUR\";4930;1000;\"9\";2001;;;0,80;\"Bürobedarf\";\"K1\";", kasse[3]);

                // Ware with pieces and weight (KostAlsStueck), no Festschreibung; a name without prefix gets DTVF_ and .csv.
                var ware = FormatFile(host, store.Folder, "Mai",
                    Header("berater", "1234", "mandant", "12", "sachkontenlaenge", "5", "datumvon", "010524", "datumbis", "20240531",
                        "beschreibung", "Rechnungseingang", "festschreibung", "0", "anwendungsinfo", "EXRE", "wkz", "EUR"),
                    Fields("umsatz", "0,00", "konto", "70000", "gegenkonto", "3400", "datum", "0205", "stueck", "3", "gewicht", "150"));
                // The six-digit ddMMyy datumvon is written in the same eight-digit form as
                // datumbis. The missing wjbeginn and diktatkuerzel leave their fields empty.
                Assert.Equal("\"DTVF\";1234;12;20240501;20240531;;5;\"Rechnungseingang\";;0;\"EUR\";\"EXRE\"", ware[0]);
                // Gewicht 150 comes out as 1,50 and stueck 3 stays unchanged. The zero amount is
                // written with "S", and the last field is the Festschreibung flag 0.
                Assert.Equal("0,00;\"S\";;70000;3400;;0205;;;;;;;;;3;1,50" + new string(';', 17) + "0", ware[2]);
            }
        }

        [Fact]
        public void AsciiFileIsWrittenInCp1252WithHeaderLinesForThePresentKeys()
        {
            using (var store = new TestStore())
            using (var host = new ServiceHost())
            {
                var export = host.Get<IExportService>().GetAsciiExport();
                var target = Path.Combine(store.Folder, "KE_00012_2024_01.txt");
                // The ASCII writer takes the full file path in Open and returns that same path
                // from Close.
                Assert.Equal(0, export.Open(target));
                export.WriteHeader(Header("berater", "1234", "mandant", "12", "mandantenbezeichnung", "Müller", "zeitraum", "01.2024",
                    "ab", "100,00", "eb", "62,60", "lfdNr", "2"));
                // The row's text field is written unchanged as one data line.
                export.WriteRow(Fields("text", "15.01.2024;Einnahme;12,50"));
                string file;
                Assert.Equal(0, export.Close(out file));
                Assert.Equal(target, file);
                // A fixed Version;1 line comes first. Each header key that is present becomes its
                // own label (zeitraum becomes Monat), and absent keys produce no line.
                Assert.Equal(new[] { "[HEADER]", "Version;1", "BNR;1234", "MNR;12", "MName;Müller", "Monat;01.2024", "AB;100,00", "EB;62,60", "LfdNr;2",
                    "[DATA]", "15.01.2024;Einnahme;12,50" }, File.ReadAllLines(file, Encoding.GetEncoding(1252)));
                // The single byte asserted here is the code page 1252 form of the ü in Müller, so
                // the file is not written as UTF-8.
                Assert.Contains((byte)0xFC, File.ReadAllBytes(file));
            }
        }

        [Fact]
        public void XmlLedgerIsWrittenAndPackedThroughTheCompressionPlugIn()
        {
            using (var store = new TestStore())
            using (var host = new ServiceHost())
            {
                // The XML writer needs a UI work item, which is added under the root.
                var export = host.Get<IExportService>().GetTorderelXmlManager(host.Root.WorkItems.AddNew<UIWorkItem>());
                // Open takes the folder and the base name separately. Close must return the .zip
                // of that name, so the ledger ends up packed, not as a loose XML file.
                Assert.Equal(0, export.Open(store.Folder, "KB_DVXML_0001234_00012_2024_01"));
                // The period is given in ddMMyy form. Its bounds decide the year of each row's
                // ddMM date.
                export.WriteHeader(Header("berater", "1234", "mandant", "12", "datumvon", "011223", "datumbis", "310124", "zeitraum", "2024-01"));
                // -1250,00 becomes -12.50 with its sign kept, unlike in the format file. Skonto
                // 1.250 becomes 12.50 and steuersatz 1.900,0000 becomes 19.00. All are written
                // with a decimal point even under German culture.
                export.WriteRow(Fields("umsatz", "-1250,00", "waehrungskennung", "EUR", "konto", "4930", "gegenkonto", "1000", "datum", "1512",
                    "text", "Porto", "belegfeld1", "B7", "skonto", "1.250", "steuersatz", "1.900,0000", "kost1", "K1", "waehrungskennungbw", "EUR"));
                export.WriteRow(Fields("umsatz", "2000,00", "konto", "8400", "gegenkonto", "1000", "datum", "1001", "text", "Einnahme", "waehrungskennungbw", "EUR"));
                string file;
                Assert.Equal(0, export.Close(out file));
                Assert.Equal(Path.Combine(store.Folder, "KB_DVXML_0001234_00012_2024_01.zip"), file);

                XDocument xml;
                // The archive must hold exactly one entry, the ledger document.
                using (var zip = ZipFile.OpenRead(file))
                using (var stream = zip.Entries.Single().Open())
                    xml = XDocument.Load(stream);
                XNamespace ns = "http://xml.vendor.example/bedi/tps/invoice/v030";
                Assert.Equal(ns + "LedgerImport", xml.Root.Name);
                Assert.Equal("3.0", (string)xml.Root.Attribute("version"));
                var ledgers = xml.Root.Elements(ns + "cashLedger").ToList();
                // One cashLedger element per written row.
                Assert.Equal(2, ledgers.Count);
                // Elements come in this fixed order. Neither gegenkonto nor waehrungskennungbw
                // appears as an element. The December row takes the start year of the period.
                Assert.Equal(new[] { "date:15122023", "amount:-12.50", "discountAmount:12.50", "accountNo:4930", "costCategoryId:K1", "tax:19.00",
                    "currencyCode:EUR", "invoiceId:B7", "bookingText:Porto" }, ledgers[0].Elements().Select(e => e.Name.LocalName + ":" + e.Value));
                // The January row takes the end year of the period.
                Assert.Equal("10012024", ledgers[1].Element(ns + "date").Value);
                Assert.Equal("20.00", ledgers[1].Element(ns + "amount").Value);
            }
        }
    }
}
