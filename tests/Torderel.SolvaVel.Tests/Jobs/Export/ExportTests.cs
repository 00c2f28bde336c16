/*
 * Runs the workbook's export job end to end. A book is built from the template, two bookings are
 * typed into its January sheet, and the export wizard is opened and driven by clicks. The tests
 * then check the written files, the rows' export marks and the wizard's refusals. Export starts
 * the job and hands the open wizard to a callback. Next, Go and Refused press buttons, and Shown
 * and Tick read or set the current page. Exported and MarkExported read or set a row's export
 * columns. Every test runs inside a TestStore, under whose folder the data path lies.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.DataObjects;
using Torderel.SolvaVel.Interface.DataObjects.Export;
using Xunit;

namespace Torderel.SolvaVel.Tests.Jobs.Export
{
    using Excel = Microsoft.Office.Interop.Excel;

    /// <summary>
    /// The workbook's export button: KWEExport.ExportDaten(sheet) with the wizard driven as a user would, on bookings
    /// typed into January of a book made from the shipped template.
    /// </summary>
    public class ExportTests
    {
        /// <summary>
        /// Files are read back in code page 1252, the encoding the format and ASCII exports are
        /// compared in.
        /// </summary>
        private static readonly Encoding Cp1252 = Encoding.GetEncoding(1252);

        /// <summary>A book with an income and an expense typed into the booking columns of January, which is active.</summary>
        internal static Excel.Worksheet January(AnlageTyp typ, out SheetConstants sc)
        {
            // SheetConstants gives the template's column numbers, so the tests name columns rather
            // than numbers.
            sc = new SheetConstants(Books.Kasse(typ));
            var sheet = Books.Sheet(Books.Create(Books.Kasse(typ)), "01.2025");
            // Row 13 is an income of 100 against account 8400, and row 14 below it an expense of
            // 39,90 against 4930.
            Type(sheet, 13, sc.COL_BS_SOLL, 100.0, sc.COL_BS_GEGENKTO, 8400, sc.COL_BS_DATUM, "15.01.", sc.COL_BS_TEXT, "Einnahme", sc.COL_BS_BELEG1, "R1");
            Type(sheet, 14, sc.COL_BS_HABEN, 39.9, sc.COL_BS_GEGENKTO, 4930, sc.COL_BS_DATUM, "20.01.", sc.COL_BS_TEXT, "Bürobedarf");
            // The export starts from the active sheet, so January is activated last.
            sheet.Activate();
            return sheet;
        }

        internal static void Type(Excel.Worksheet sheet, int row, params object[] columnsAndValues)
        {
            // Arguments come in column/value pairs, and each column must be a boxed int for the
            // cast.
            for (int i = 0; i < columnsAndValues.Length; i += 2)
                Cell(sheet, row, (int)columnsAndValues[i]).Value2 = columnsAndValues[i + 1];
        }

        internal static Excel.Range Cell(Excel.Worksheet sheet, int row, int column) => (Excel.Range)sheet.Cells[row, column];

        /// <summary>
        /// Excel gives a date cell's Value2 as an OLE automation double. Anything else, including
        /// an empty cell, counts as not exported.
        /// </summary>
        internal static DateTime? Exported(Excel.Worksheet sheet, SheetConstants sc, int row) =>
            Cell(sheet, row, sc.COL_AW_DAT_EXPORTED).Value2 is double d ? DateTime.FromOADate(d) : (DateTime?)null;

        /// <summary>Runs the macro's call; <paramref name="user"/> gets the wizard once it is open.</summary>
        internal static int Export(Excel.Worksheet sheet, Action<User, Form> user) =>
            Ui.Run(() => new Torderel.SolvaVel.Server.KWEExport().ExportDaten(sheet), u => user(u, u.Wait("Exportieren")));

        internal static void Next(User user, Form wizard, int times = 1)
        {
            // Each press goes through Go, so the next press starts only after the previous click
            // has been handled.
            for (int i = 0; i < times; i++)
                Go(wizard, "Weiter >");
        }

        /// <summary>Presses the button; where it shows a message instead of going on, this fails rather than waiting for an answer.</summary>
        internal static void Go(Form form, string button)
        {
            // The click is posted to the form's thread. done is set only after PerformClick
            // returns, so a click that opens a modal message leaves it unset, and the wait ends
            // after 20 seconds.
            var done = new System.Threading.ManualResetEventSlim();
            form.BeginInvoke((MethodInvoker)(() =>
            {
                // The UI thread takes German culture for both culture settings, matching the test
                // thread under the host.
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("de-DE");
                ((Button)User.Find(form, button)).PerformClick();
                done.Set();
            }));
            // The timeout names the button and lists what is open, so a blocking message shows up
            // in the failure.
            if (!done.Wait(20000))
                throw new TimeoutException(button + " did not go on; open: " + User.Describe());
        }

        /// <summary>The texts of the visible fields on the page in front (a deck shows its last page on top).</summary>
        internal static string Shown(User user, Form wizard) => user.On(wizard, () => string.Join("|",
            User.All(User.All(wizard).OfType<Torderel.Framework.Windows.Forms.DeckWorkspace>().First().Controls[0]).OfType<TextBox>().Where(t => t.Visible).Select(t => t.Text)));

        /// <summary>The text with the active data path (the default export folder, written with or without the closing backslash) as "&lt;Daten&gt;".</summary>
        internal static string Daten(TestStore store, string text) =>
            System.Text.RegularExpressions.Regex.Replace(text, System.Text.RegularExpressions.Regex.Escape(Path.Combine(store.Folder, "Daten", "T0000180")) + @"\\?", "<Daten>");

        /// <summary>Marks the rows as an earlier export left them: its date and the status "exported".</summary>
        internal static void MarkExported(Excel.Worksheet sheet, SheetConstants sc, int row, DateTime date) =>
            Type(sheet, row, sc.COL_AW_DAT_EXPORTED, date, sc.COL_AW_EXPORTSTATUS, (int)ExportStatus.Exported);

        /// <summary>Ticks the entries of the wizard's list (months or earlier exports) whose first column is one of <paramref name="names"/>.</summary>
        internal static void Tick(User user, Form wizard, string list, params string[] names) => user.On(wizard, () =>
        {
            // Every item is set, so entries that are not named are unticked. With no names, as for
            // lvMonate later, all entries end up unticked. A match on the second column or on the
            // item's own text both count.
            foreach (ListViewItem item in User.Find<ListView>(wizard, list).Items)
                item.Checked = names.Contains(item.SubItems[1].Text) || names.Contains(item.Text);
            return 0;
        });

        /// <summary>Presses "Weiter" where the wizard refuses to go on; returns the message's text.</summary>
        internal static string Refused(User user, Form wizard)
        {
            // Unlike Go, Press does not wait for the click to finish, so the refusal message can
            // be answered. Answer returns the message's text.
            user.Press(wizard, "Weiter >");
            return user.Answer();
        }

        /// <summary>
        /// Looks up a message by its Id in Messages.xml in the application folder, so assertions
        /// compare against the program's own wording. Single throws when the Id is missing or
        /// appears twice.
        /// </summary>
        private static string Message(string id) => System.Xml.Linq.XDocument.Load(Path.Combine(Torderel.Framework.ApplicationModel.ApplicationBase<Torderel.Framework.WorkItemModel.WorkItem>.ApplicationFolder, "Messages.xml"))
            .Root.Elements().Single(m => (string)m.Attribute("Id") == id).Value;

        [Fact]
        public void FormatExportWritesTheFileAndMarksTheRows()
        {
            using (var store = new TestStore())
            {
                var sheet = January(AnlageTyp.Kasse, out var sc);
                string summary = null, success = null;
                int result = Export(sheet, (user, wizard) =>
                {
                    user.Click(wizard, "... für Rechnungswesen im TORDEREL-Format");
                    Next(user, wizard, 2); // past the months: January is chosen, it has open bookings
                    user.Click(wizard, "extendedCheckBox1"); // the report goes to the export folder
                    Next(user, wizard);
                    summary = Shown(user, wizard);
                    user.Press(wizard, "Fertig stellen");
                    user.Answer(); // the report's header macro can't run (no VBA)
                    success = user.Answer();
                });
                // Export returns 1 when the job completed. The cancelled runs further down return
                // 0.
                Assert.Equal(1, result);
                // The summary is the visible text boxes joined with "|". The data path appears as
                // <Daten> because it lies inside the store's changing folder.
                Assert.Equal("29098 / 01000|4|01.2025|Verrechnungskonto '1360' wird für Buchungsvorschläge ohne Gegenkonto verwendet. |nein|<Daten>|<Daten>|Ja",
                    Daten(store, summary));
                Assert.Contains("<Daten>", Daten(store, success));

                // Both rows carry the same export time, and that time also names the file.
                DateTime exported = Exported(sheet, sc, 13).Value;
                Assert.Equal(exported, Exported(sheet, sc, 14));
                Assert.Equal((int)ExportStatus.Exported, Convert.ToInt32(Cell(sheet, 13, sc.COL_AW_EXPORTSTATUS).Value2));
                // The file name carries the export time on the 24-hour clock.
                string file = Directory.GetFiles(store.Folder, "DTVF_*.csv", SearchOption.AllDirectories).Single();
                // HH writes the hour on the 24-hour clock, so afternoon exports keep distinct,
                // sortable names.
                Assert.Equal($"DTVF_KB_0029098_01000_2025_01_{exported:yyyy-MM-dd_HHmmss}.csv", Path.GetFileName(file));
                string[] lines = File.ReadAllLines(file, Cp1252);
                Assert.Equal(4, lines.Length);
                // Berater and Mandant appear without leading zeros, and Festschreibung is 0 in
                // this export.
                Assert.Equal("\"DTVF\";29098;1000;20250101;20250131;20250101;4;\"Kasse\";;0;\"EUR\";\"EXKB\"", lines[0]);
                // Only the start of each row is compared, up to the booking text.
                Assert.StartsWith("100,00;\"S\";\"EUR\";8400;1000;;1501;\"R1\";;;\"Einnahme\";", lines[2]);
                Assert.StartsWith("39,90;\"H\";\"EUR\";4930;1000;;2001;;;;\"Bürobedarf\";", lines[3]);
            }
        }

        [Fact]
        public void RedoWithGoBdWritesTheChosenExportsAgainJoinedOrOnePerDate()
        {
            using (var store = new TestStore())
            {
                var sheet = January(AnlageTyp.Kasse, out var sc);
                DateTime first = new DateTime(2025, 2, 3, 14, 5, 9), second = new DateTime(2025, 2, 10, 9, 30, 0);
                // Two earlier exports, each marking one row, so each date stands for one booking.
                MarkExported(sheet, sc, 13, first);
                MarkExported(sheet, sc, 14, second);
                // Runs one redo and returns the summary's chosen exports with its join flag, then
                // each file's name cut after its time stamp together with its amounts. It deletes
                // the files so the next call starts from none.
                string[] Redo(bool join, params DateTime[] dates)
                {
                    string summary = null;
                    Assert.Equal(1, Export(sheet, (user, wizard) =>
                    {
                        user.Click(wizard, "Export wiederholen");
                        user.Click(wizard, "... für Rechnungswesen im TORDEREL-Format");
                        Next(user, wizard);
                        // The exports are listed by time as dd.MM.yyyy HH:mm:ss, so ticking uses
                        // that same format.
                        Tick(user, wizard, "lvExports", dates.Select(d => d.ToString("dd.MM.yyyy HH:mm:ss")).ToArray());
                        if (join) user.Click(wizard, "chkJoin");
                        Next(user, wizard);
                        user.Click(wizard, "extendedCheckBox1");
                        Next(user, wizard);
                        summary = Shown(user, wizard);
                        user.Press(wizard, "Fertig stellen");
                        // One report message is answered per file: one when joined, one per chosen
                        // date otherwise. The last Answer takes the success message.
                        for (int i = join ? 1 : dates.Length; i > 0; i--)
                            user.Answer(); // one report per file; its header macro can't run
                        user.Answer();
                    }));
                    var files = Directory.GetFiles(store.Folder, "DTVF_*.csv", SearchOption.AllDirectories).OrderBy(f => f).ToArray();
                    // Summary fields 2 and 7 hold the chosen exports and the join flag.
                    // Substring(0, 47) keeps DTVF_ (5) + KB_0029098_01000_2025_01_ (25) + the
                    // yyyy-MM-dd_HHmmss stamp (17). Skip(2) passes over the two header lines, and
                    // field 0 of each remaining line is the amount.
                    var result = new[] { summary.Split('|')[2] + "|" + summary.Split('|')[7] }
                        .Concat(files.Select(f => Path.GetFileName(f).Substring(0, 47) + ":" + string.Join("/", File.ReadAllLines(f, Cp1252).Skip(2).Select(l => l.Split(';')[0]))))
                        .ToArray();
                    foreach (var file in files)
                        File.Delete(file);
                    return result;
                }
                // The summary names the chosen exports and whether they are joined; a joined redo writes one file
                // named after the first export, with the rows of both.
                Assert.Equal(new[] { "03.02.2025 14:05:09, 10.02.2025 09:30:00|Ja", "DTVF_KB_0029098_01000_2025_01_2025-02-03_140509" + ":100,00/39,90" },
                    Redo(true, first, second));
                // Without joining, each chosen export gets its own file named after its own time,
                // holding only its own row.
                Assert.Equal(new[] { "03.02.2025 14:05:09, 10.02.2025 09:30:00|Nein",
                    "DTVF_KB_0029098_01000_2025_01_2025-02-03_140509" + ":100,00", "DTVF_KB_0029098_01000_2025_01_2025-02-10_093000" + ":39,90" },
                    Redo(false, first, second));
                // The rows keep the date of their first export.
                Assert.Equal(first, Exported(sheet, sc, 13));
                // A redo leaves each row's original export date in place.
                Assert.Equal(second, Exported(sheet, sc, 14));
            }
        }

        [Fact]
        public void TheWizardGoesOnOnlyWithAMonthToExportOrAnExportToRedo()
        {
            using (new TestStore())
            {
                var sheet = January(AnlageTyp.Kasse, out var sc);
                // Refusal texts are collected in order and compared with the message Ids at the
                // end.
                var refused = new System.Collections.Generic.List<string>();
                // Nothing exported yet: no export to redo; a month must stay chosen.
                Assert.Equal(0, Export(sheet, (user, wizard) =>
                {
                    user.Click(wizard, "Export wiederholen");
                    // Nothing has been exported yet, so the redo path is refused.
                    refused.Add(Refused(user, wizard));
                    user.Click(wizard, "Export von Belegdaten");
                    Next(user, wizard);
                    // Ticking with no names unticks January, so Weiter is refused for lack of a
                    // chosen month.
                    Tick(user, wizard, "lvMonate");
                    refused.Add(Refused(user, wizard));
                    user.Click(wizard, "Abbrechen");
                }));
                // Started from a month without bookings: no export to redo, no month chosen, January to choose.
                var february = Books.Sheet(sheet.Parent, "02.2025");
                february.Activate();
                Assert.Equal(0, Export(february, (user, wizard) =>
                {
                    user.Click(wizard, "Export wiederholen");
                    refused.Add(Refused(user, wizard));
                    user.Click(wizard, "Export von Belegdaten");
                    Next(user, wizard);
                    // No month is ticked yet; once January is ticked, Weiter goes on.
                    refused.Add(Refused(user, wizard));
                    Tick(user, wizard, "lvMonate", "01.2025");
                    Next(user, wizard);
                    user.Click(wizard, "Abbrechen");
                }));
                // January is activated again so the next run starts from it.
                sheet.Activate();
                // All exported: no month to export; a redo needs an export chosen.
                MarkExported(sheet, sc, 13, new DateTime(2025, 2, 3));
                MarkExported(sheet, sc, 14, new DateTime(2025, 2, 3));
                Assert.Equal(0, Export(sheet, (user, wizard) =>
                {
                    // With every row exported, the default choice is refused because no month is
                    // left. Then a redo with no export ticked is refused.
                    refused.Add(Refused(user, wizard));
                    user.Click(wizard, "Export wiederholen");
                    Next(user, wizard);
                    refused.Add(Refused(user, wizard));
                    user.Click(wizard, "Abbrechen");
                }));
                // The six Ids in the order the refusals happened: the redo and month pair twice,
                // then the two refusals of the all-exported book.
                Assert.Equal(new[] { "KB10040", "KB10081", "KB10040", "KB10081", "KB10037", "KB10050" }.Select(Message), refused);
                // None of the cancelled runs wrote a file into the workbook's folder.
                Assert.Empty(Directory.GetFiles(Path.GetDirectoryName(sheet.Parent.FullName), "DTVF_*"));
            }
        }

        [Fact]
        public void RowChecksListWarningsAndErrorsAndLeaveTheFaultyRowsOut()
        {
            using (var store = new TestStore())
            {
                // An EinnahmenAusgaben book receives the same two bookings. The rows below add one
                // case each for the checks.
                var sheet = January(AnlageTyp.EinnahmenAusgaben, out var sc);
                Type(sheet, 13, sc.COL_BS_BELEG1, "R#1");                                                // invalid character: warning
                Type(sheet, 15, sc.COL_BS_GEGENKTO, 8400, sc.COL_BS_DATUM, "21.01.");   // no amount: error
                Type(sheet, 16, sc.COL_BS_SOLL, 5.0, sc.COL_BS_DATUM, "22.01.", sc.COL_BS_BELEG1, "ABCDEFGHIJKLM"); // 13 characters: error
                Type(sheet, 17, sc.COL_BS_SOLL, 6.0, sc.COL_BS_DATUM, "01.02.");         // not in January: error
                Type(sheet, 18, sc.COL_BS_SOLL, 7.0, sc.COL_BS_DATUM, "23.01.", sc.COL_BS_TEXT, new string('x', 70)); // too long: warning
                // Runs the format export up to the check form and reads its list as row number
                // plus the first sentence of each text. Then it continues or cancels.
                string[] Run(bool go)
                {
                    string[] listed = null;
                    Export(sheet, (user, wizard) =>
                    {
                        user.Click(wizard, "... für Rechnungswesen im TORDEREL-Format");
                        Next(user, wizard, 3);
                        user.Press(wizard, "Fertig stellen");
                        var check = user.Wait("ExportMessageForm");
                        listed = user.On(check, () => ((System.Collections.IEnumerable)User.Find<Torderel.Framework.Windows.Controls.ExtendedGrid>(check, "gridMessages").DataSource)
                            .Cast<dynamic>().Select(e => (string)(e.Zeile + " " + e.Text.Split('.')[0])).ToArray());
                        user.Click(check, go ? "Export fortsetzen" : "Abbrechen");
                        user.Answer();
                    });
                    return listed;
                }
                Assert.Equal(new[] { "1 Das Belegfeld 1 enthält ungültige Zeichen", "3 Als Umsatz ist der Betrag 0 eingetragen bzw",
                    "4 Das Belegfeld 1 ist länger als 12 Zeichnen", "5 Datum außerhalb des Gultigkeitsbereichs", "6 Der Buchungstext ist zu lang und wird gekürzt" }, Run(false));
                // Cancelling at the check writes no file and leaves row 13 unmarked.
                Assert.Empty(Directory.GetFiles(store.Folder, "DTVF_*", SearchOption.AllDirectories));
                Assert.Null(Exported(sheet, sc, 13));

                Run(true);
                string[] lines = File.ReadAllLines(Directory.GetFiles(store.Folder, "DTVF_*", SearchOption.AllDirectories).Single(), Cp1252);
                // Only the first 11 fields are compared. Warned rows are exported: R#1 becomes R%1
                // and the 70-character text is cut to 60. Rows 15 to 17, which have errors, are
                // left out. Row 18 has no Gegenkonto and so takes 1360 as its account.
                Assert.Equal(new[] { "100,00;\"S\";\"EUR\";8400;1000;;1501;\"R%1\";;;\"Einnahme\"", "39,90;\"H\";\"EUR\";4930;1000;;2001;;;;\"Bürobedarf\"",
                    "7,00;\"S\";\"EUR\";1360;1000;;2301;;;;\"" + new string('x', 60) + "\"" }, lines.Skip(2).Select(l => string.Join(";", l.Split(';').Take(11))));
                // Export status of rows 13 to 18: 1 for the exported rows 13, 14 and 18, and 2 for
                // rows 15 to 17, which were left out.
                Assert.Equal(new[] { 1, 1, 2, 2, 2, 1 }, Enumerable.Range(13, 6).Select(r => (int)Convert.ToInt32(Cell(sheet, r, sc.COL_AW_EXPORTSTATUS).Value2)));
            }
        }

        [Fact]
        public void ResetWithoutGoBdClearsTheChosenExportOnly()
        {
            using (new TestStore())
            {
                var sheet = January(AnlageTyp.EinnahmenAusgaben, out var sc);
                DateTime first = new DateTime(2025, 2, 3, 14, 5, 9);
                // Only row 13 carries the export that will be reset.
                MarkExported(sheet, sc, 13, first);
                // A workbook of an older tool version (below 38), whose second booking was checked and so locked.
                var settings = Books.Sheet(sheet.Parent, "Eintragungen");
                // Finds the ToolStand label in column B within the first 20 rows and sets the
                // value next to it in column C to 37.
                Cell(settings, Enumerable.Range(1, 20).First(r => Convert.ToString(Cell(settings, r, 2).Value2) == "ToolStand"), 3).Value2 = 37;
                Cell(sheet, 14, sc.COL_BS_GEGENKTO).Locked = true;
                string summary = null;
                int result = Export(sheet, (user, wizard) =>
                {
                    user.Click(wizard, "Export zurücksetzen");
                    Next(user, wizard);
                    Tick(user, wizard, "lvExports", first.ToString("dd.MM.yyyy HH:mm:ss"));
                    Next(user, wizard);
                    summary = Shown(user, wizard);
                    user.Press(wizard, "Fertig stellen");
                });
                Assert.Equal(1, result);
                // The reset summary lists only the chosen export's time.
                Assert.Equal("03.02.2025 14:05:09", summary);
                // The reset clears both the export date and the export status of row 13.
                Assert.Null(Exported(sheet, sc, 13));
                Assert.Null((object)Cell(sheet, 13, sc.COL_AW_EXPORTSTATUS).Value2);
                // The status cell of row 13 ends up in the locked colour that SheetConstants
                // defines.
                Assert.Equal(sc.COLOR_LOCKED, Convert.ToInt32(Cell(sheet, 13, sc.COL_BS_STATUS).Interior.Color));
                // The row after the reset one keeps its lock.
                Assert.True((bool)Cell(sheet, 14, sc.COL_BS_GEGENKTO).Locked);
            }
        }

        [Fact]
        public void AsciiExportWritesTheSheetsLinesAndLeavesTheRowsOpen()
        {
            using (var store = new TestStore())
            {
                var sheet = January(AnlageTyp.Kasse, out var sc);
                // The file path is typed into the wizard with backslashes, and the summary and the
                // attachment show it in that form.
                string file = Path.Combine(store.Folder, "Januar.txt"), summary = null, success = null, attached = null;
                int result = Export(sheet, (user, wizard) =>
                {
                    user.Click(wizard, "... als ASCII-Datei (auch für Kassenbuch-Online)");
                    Next(user, wizard);
                    user.Type(wizard, "txtFilename", file.Replace('/', '\\'));
                    Next(user, wizard);
                    summary = Shown(user, wizard); // the ASCII summary page
                    user.Click(wizard, "chkSendEmail");
                    user.Press(wizard, "Fertig stellen");
                    success = user.Answer();
                    var mail = user.Wait("EmailForm");
                    // The mail form's grid lists the attachments. A data source that is not a list
                    // counts as none.
                    attached = user.On(mail, () => string.Join("|", ((Torderel.Framework.Windows.Controls.ExtendedGrid)User.Find(mail, "extendedGrid1")).DataSource is System.Collections.IEnumerable files ? files.Cast<object>() : new object[0]));
                    user.Click(mail, "Senden");
                });
                Assert.Equal(1, result);
                Assert.Equal("29098 / 01000|" + file.Replace('/', '\\'), summary);
                // The success message reports the two bookings written.
                Assert.Contains("n 2 Buchungssätze", success);
                string[] lines = File.ReadAllLines(file, Cp1252);
                // The header also carries WJBeginn and MName from the book. AB 500,00 + 100 -
                // 39,90 gives EB 560,10.
                Assert.Equal(new[] { "[HEADER]", "Version;1", "BNR;29098", "MNR;1000", "MName;Muster GmbH", "WJBeginn;01.01.2025", "Monat;01.2025",
                    "AB;500,00", "EB;560,10", "LfdNr;0", "[DATA]" }, lines.Take(11));
                Assert.StartsWith("Lfd. Nr.;Einnahmen;Ausgaben;B;U;Gegenkto;Rech.-Nr. (Belegfeld 1);Beleg-Nr. (Belegfeld 2);Belegdatum;", lines[11]);
                // Data-line amounts are written as typed (100 and 39,9), without the format file's
                // two decimals.
                Assert.Equal(new[] { ";100;;;;8400;R1;;15.01.;;;;;Einnahme;;;;;;;;", ";;39,9;;;4930;;;20.01.;;;;;Bürobedarf;;;;;;;;" },
                    lines.Skip(12));
                // The ASCII export leaves the rows unmarked, so they remain open for a later
                // export.
                Assert.Null(Exported(sheet, sc, 13));
                // Sent on through the e-mail provider: the default template, the file attached.
                Assert.Equal(file.Replace('/', '\\'), attached);
                // The sent mail is read back as the single .eml file under Outbox in the store
                // folder.
                string eml = File.ReadAllText(Directory.GetFiles(Path.Combine(store.Folder, "Outbox"), "*.eml").Single());
                Assert.Contains("Subject: Kassenerfassung - Exportdaten vom " + DateTime.Now.ToString("dd.MM.yyyy"), eml);
                Assert.Contains("content-disposition: attachment; filename=Januar.txt", eml);
            }
        }

        [Fact]
        public void ExportFilesOfEarlierRunsAreSentByMail()
        {
            using (var store = new TestStore())
            {
                var sheet = January(AnlageTyp.Kasse, out var sc);
                string file = Path.Combine(store.Folder, "DTVF_KB_0029098_01000_2025_01.csv"), summary = null, refused = null;
                // An earlier export file in the store folder, so the mail has something to attach.
                File.WriteAllText(file, "\"DTVF\"");
                Assert.Equal(1, Export(sheet, (user, wizard) =>
                {
                    user.Click(wizard, "Bereits exportierte Belegstapel per E-Mail versenden");
                    Next(user, wizard);
                    refused = Refused(user, wizard); // no file attached yet
                    // "Hinzufügen": the file chooser (it opens in the folder last used, as the page has no export folder);
                    // its folder typed in and opened, then the file.
                    var add = User.Find(wizard, "extendedLinkLabel1");
                    // OnClick of the link label is protected, so it is invoked through reflection.
                    // BeginInvoke returns at once while the file dialog runs modally on the
                    // wizard's thread.
                    wizard.BeginInvoke((MethodInvoker)(() => typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(add, new object[] { EventArgs.Empty })));
                    var chooser = user.Wait("Open");
                    // The file-name box is the combo box whose text starts as openFileDialog1.
                    var name = user.On(chooser, () => chooser.Controls.OfType<ComboBox>().Single(c => c.Text == "openFileDialog1"));
                    foreach (string typed in new[] { store.Folder, Path.GetFileName(file) })
                    {
                        user.On(chooser, () => name.Text = typed);
                        Go(chooser, "Open");
                    }
                    // The file is listed once the chooser's own loop has ended, as the user sees it before going on.
                    Assert.True(System.Threading.SpinWait.SpinUntil(() => user.On(wizard, () =>
                        ((System.Collections.IEnumerable)User.Find<Torderel.Framework.Windows.Controls.ExtendedGrid>(wizard, "extendedGrid1").DataSource).Cast<object>().Any()), 10000));
                    Next(user, wizard);
                    summary = Shown(user, wizard);
                    user.Press(wizard, "Fertig stellen");
                }));
                // The refusal before any file is added is message KB10051.
                Assert.Equal(Message("KB10051"), refused);
                // The first two summary fields are empty. The third is the default subject with
                // today's date, and the fourth is the attached path.
                Assert.Equal("||Kassenerfassung - Exportdaten vom " + DateTime.Now.ToString("dd.MM.yyyy") + "|" + file, string.Join("|", summary.Split('|').Take(4)));
                string eml = File.ReadAllText(Directory.GetFiles(Path.Combine(store.Folder, "Outbox"), "*.eml").Single());
                Assert.Contains("content-disposition: attachment; filename=DTVF_KB_0029098_01000_2025_01.csv", eml);
            }
        }

        [Fact]
        public void ExcelExportCopiesTheBookingsIntoANewWorkbook()
        {
            using (new TestStore())
            {
                var sheet = January(AnlageTyp.Kasse, out var sc);
                string summary = null, success = null;
                int result = Export(sheet, (user, wizard) =>
                {
                    user.Click(wizard, "... nach Excel");
                    Next(user, wizard);
                    user.Type(wizard, "txtSheetName", "Januar");
                    Next(user, wizard);
                    summary = Shown(user, wizard);
                    user.Press(wizard, "Fertig stellen");
                    success = user.Answer();
                });
                Assert.Equal(1, result);
                Assert.Equal("<Neue Arbeitsmappe>|Januar|01.2025|-", summary);
                Assert.Contains("Buchungssätze exportiert", success);
                // The copy is the one workbook in any running Excel that is not the booking book.
                var copy = Excel.Application.Running.SelectMany(a => a.Workbooks.Cast<Excel.Workbook>()).Single(w => w != sheet.Parent);
                var target = Books.Sheet(copy, "Januar");
                // Line joins the first 19 columns of a row in target. It reads target at call
                // time, so the later reassignment makes it read the other book.
                string Line(int row) => string.Join("|", Enumerable.Range(1, 19).Select(c => Convert.ToString(Cell(target, row, c).Value2)));
                Assert.StartsWith("Lfd. Nr.|Aufteilung|Status|Einnahmen|Ausgaben|Bestand|B|U|Gegenkto|", Line(1));
                Assert.EndsWith("|Text|USt in %|Buchungsdatum", Line(1));
                // The last column, Buchungsdatum, comes out as Value2's numeric form.
                Assert.Equal("|||100|||||8400|R1||15.01.|||||Einnahme||45672", Line(2));
                Assert.Equal("||||39,9||||4930|||20.01.|||||Bürobedarf||45677", Line(3));
                // Row 4 is blank, so only the two bookings were copied.
                Assert.Equal("", Line(4).Trim('|')); // one row per booking, none for the rows below
                Assert.Null(Exported(sheet, sc, 13));

                // Into an open book of the same Excel that has a sheet "Januar": sheet names are the same in any case, so
                // "JANUAR" is that sheet, taken only when it may be overwritten.
                var open = sheet.Application.Workbooks.Add();
                ((Excel.Worksheet)open.Worksheets[1]).Name = "Januar";
                sheet.Activate();
                string refused = null;
                Assert.Equal(1, Export(sheet, (user, wizard) =>
                {
                    user.Click(wizard, "... nach Excel");
                    Next(user, wizard);
                    user.Click(wizard, "In eine geöffnete Arbeitsmappe");
                    var workbooks = User.Find<Torderel.Framework.Windows.Controls.ExtendedComboBox>(wizard, "cobWorkbooks");
                    // The open book is picked in the combo box by matching its Name among the
                    // listed WorkbooksExcelInstance items.
                    user.On(wizard, () => workbooks.SelectedItem = ((System.Collections.IEnumerable)workbooks.DataSource).Cast<WorkbooksExcelInstance>().Single(w => w.Name == open.Name));
                    user.Type(wizard, "txtSheetName", "JANUAR");
                    // Without chkOverwrite the existing sheet blocks Weiter. Ticking it lets the
                    // wizard go on.
                    refused = Refused(user, wizard);
                    user.Click(wizard, "chkOverwrite");
                    Next(user, wizard);
                    user.Press(wizard, "Fertig stellen");
                    user.Answer();
                }));
                Assert.Equal(Message("KB10049"), refused);
                // The book still has only its Januar sheet: that sheet was overwritten rather than
                // a second one being added.
                Assert.Equal(new[] { "Januar" }, Books.SheetNames(open));
                target = Books.Sheet(open, "Januar");
                // Line now reads the overwritten sheet, which holds the same first booking as the
                // new book did.
                Assert.Equal("|||100|||||8400|R1||15.01.|||||Einnahme||45672", Line(2));
            }
        }

        [Fact]
        public void XmlExportPacksTheLedgerIntoTheExportFolder()
        {
            using (var store = new TestStore())
            {
                var sheet = January(AnlageTyp.Kasse, out var sc);
                // start is one second back, so a folder created within the same second still
                // passes the creation-time filter.
                DateTime start = DateTime.Now.AddSeconds(-1);
                int result = Export(sheet, (user, wizard) =>
                {
                    user.Click(wizard, "... für Kassenbuch online (XML-Format)");
                    Next(user, wizard, 2);
                    user.Click(wizard, "extendedCheckBox1");
                    Next(user, wizard);
                    user.Press(wizard, "Fertig stellen");
                    // Two messages are answered, as after the format export.
                    user.Answer();
                    user.Answer();
                });
                Assert.Equal(1, result);
                DateTime exported = Exported(sheet, sc, 14).Value;
                string zip = Directory.GetFiles(store.Folder, "*.zip", SearchOption.AllDirectories).Single();
                // The file name uses row 14's export time, which equals row 13's.
                Assert.Equal($"KB_DVXML_0029098_01000_2025_01_{exported:yyyy-MM-dd_HHmmss}.zip", Path.GetFileName(zip));
                using (var archive = System.IO.Compression.ZipFile.OpenRead(zip))
                using (var stream = archive.Entries.Single().Open())
                {
                    var ledgers = System.Xml.Linq.XDocument.Load(stream).Root.Elements().Where(e => e.Name.LocalName == "cashLedger").ToList();
                    // Amounts here carry their sign, so the expense is -39.90, written with a
                    // decimal point.
                    Assert.Equal(new[] { "15012025|100.00|Einnahme", "20012025|-39.90|Bürobedarf" },
                        ledgers.Select(l => string.Join("|", new[] { "date", "amount", "bookingText" }.Select(n => l.Elements().Single(e => e.Name.LocalName == n).Value))));
                }
                // The package is written in a temporary folder named after the time of day on the 24-hour clock.
                var folder = new DirectoryInfo(Path.GetTempPath()).GetDirectories("KaWa*").Where(d => d.CreationTime >= start).Single();
                // The folder name is KaWa followed by yyyyMMdd_HHmmss. Substring(4) drops the
                // prefix before the time is parsed.
                DateTime made = DateTime.ParseExact(folder.Name.Substring(4), "yyyyMMdd_HHmmss", null);
                Assert.InRange(made, start.AddSeconds(-1), DateTime.Now);
                // The folder lies outside the store, so the test deletes it itself.
                folder.Delete(true);
            }
        }
    }
}
