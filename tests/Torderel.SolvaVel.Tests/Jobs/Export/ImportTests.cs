/*
 * Drives the workbook's import dialog the way a user would. Import runs the manager's ImportDaten
 * on a worksheet on the UI side while a callback acts on the dialog form. Each test checks three
 * things: the bool that ImportDaten returns (false when nothing was imported), the message the
 * user sees, and the booking cells read back through Row. Sources are an ASCII file, another
 * booking workbook, or a plain sheet matched by its headings. ImportFromWorkbook is shared by the
 * workbook cases.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.DataObjects;
using Xunit;
using static Torderel.SolvaVel.Tests.Jobs.Export.ExportTests;

namespace Torderel.SolvaVel.Tests.Jobs.Export
{
    using Excel = Microsoft.Office.Interop.Excel;

    /// <summary>The workbook's import button: Manager.ImportDaten(sheet) with its dialog driven as a user would.</summary>
    public class ImportTests
    {
        /// <summary>
        /// The callback gets the user together with the form that u.Wait returns for
        /// "ImportDatenView". Whatever ImportDaten returns is passed straight back.
        /// </summary>
        internal static bool Import(Excel.Worksheet sheet, Action<User, Form> user) =>
            Ui.Run(() => new Torderel.SolvaVel.Server.Manager().ImportDaten(sheet), u => user(u, u.Wait("ImportDatenView")));

        /// <summary>The values of the booking columns in a row, "|"-separated.</summary>
        internal static string Row(Excel.Worksheet sheet, SheetConstants sc, int row) => string.Join("|",
            new[] { sc.COL_BS_SOLL, sc.COL_BS_HABEN, sc.COL_BS_GEGENKTO, sc.COL_BS_BELEG1, sc.COL_BS_DATUM, sc.COL_BS_TEXT }.Select(c => (string)Convert.ToString(Cell(sheet, row, c).Value2, System.Globalization.CultureInfo.InvariantCulture)));

        /// <summary>Picks the source workbook and sheet of an Excel import and confirms.</summary>
        private static string ImportFromWorkbook(User user, Form dialog, string workbook, string sheet)
        {
            // Switches the dialog to importing from an already open workbook, which fills the two
            // combo boxes set next.
            user.Click(dialog, "Import aus geöffneter Excel-Arbeitsmappe");
            user.On(dialog, () =>
            {
                // The controls are changed inside user.On, which returns the lambda's value; the 0
                // at the end only gives the lambda something to return.
                var workbooks = User.Find<Torderel.Framework.Windows.Controls.ExtendedComboBox>(dialog, "cobWorkbooks");
                // Single throws unless exactly one entry has that name, so a wrong workbook or
                // sheet name fails the test here.
                workbooks.SelectedItem = ((System.Collections.IEnumerable)workbooks.DataSource).Cast<WorkbooksExcelInstance>().Single(w => w.Name == workbook);
                var sheets = User.Find<Torderel.Framework.Windows.Controls.ExtendedComboBox>(dialog, "cobSheets");
                sheets.SelectedItem = ((System.Collections.IEnumerable)sheets.DataSource).Cast<WorkbookSheet>().Single(w => w.Name == sheet);
                return 0;
            });
            user.Press(dialog, "btImport");
            // The message shown after the import is returned so that each test can assert on it.
            return user.Answer();
        }

        [Fact]
        public void AsciiFileIsImported()
        {
            using (var store = new TestStore())
            {
                var sheet = January(AnlageTyp.Kasse, out var sc);
                string file = Path.Combine(store.Folder, "KB_1000_2025_01.txt");
                // The file has a [HEADER] block and a [DATA] block. After the column-heading line
                // come two bookings: a receipt of 250 on account 8400 with invoice R7, and an
                // expense of 12,5 on account 4930. Amounts use decimal commas.
                File.WriteAllLines(file, new[] { "[HEADER]", "Version;1", "BNR;29098", "MNR;1000", "MName;Muster GmbH", "WJBeginn;01.01.2025", "Monat;01.2025",
                    "AB;500,00", "EB;560,10", "LfdNr;0", "[DATA]",
                    "Lfd. Nr.;Einnahmen;Ausgaben;B;U;Gegenkto;Rech.-Nr. (Belegfeld 1);Beleg-Nr. (Belegfeld 2);Belegdatum;Kostenstelle (Kost1);Kost2;Kost-Menge;Skonto;Text;USt in %;Erstellt am;Geändert am;Geprüft am;Exportiert am;Prüfsumme;Original Lfd. Nr.;",
                    ";250;;;;8400;R7;;25.01.2025 00:00:00;;;;;Tageseinnahme;;;;;;;;", ";;12,5;;;4930;;;28.01.2025 00:00:00;;;;;Porto;;;;;;;;" }, Encoding.GetEncoding(1252));
                string message = null;
                bool result = Import(sheet, (user, dialog) =>
                {
                    // Proposed: the file the ASCII export of the month writes.
                    Assert.EndsWith("KB_01000_2025_01.txt", user.On(dialog, () => User.Find(dialog, "txtFilepath").Text));
                    // A cleared or blank box is taken as no file.
                    user.Type(dialog, "txtFilepath", " ");
                    // The blank entry typed just before is replaced by the real path, and only
                    // then is the import started.
                    user.Type(dialog, "txtFilepath", file);
                    user.Press(dialog, "btImport");
                    message = user.Answer();
                });
                Assert.True(result);
                Assert.Equal("In den Importdaten wurden 2 Zeilen gefunden. 2 Zeilen wurden importiert.", message.Trim());
                // Appended below the bookings already there.
                Assert.Equal(new[] { "100||8400|R1|15.01.|Einnahme", "|39.9|4930||20.01.|Bürobedarf", "250||8400|R7|25.01.|Tageseinnahme", "|12.5|4930||28.01.|Porto", "|||||" },
                    Enumerable.Range(13, 5).Select(r => Row(sheet, sc, r)));
            }
        }

        [Fact]
        public void BookingsOfAnotherBookAreImported()
        {
            using (new TestStore())
            {
                var sheet = January(AnlageTyp.Kasse, out var sc);
                // The other book (a Vorerfassung of the same client) with its own January bookings, open beside it.
                var other = Books.Create(Books.Kasse(AnlageTyp.EinnahmenAusgaben));
                var osc = new SheetConstants(Books.Kasse(AnlageTyp.EinnahmenAusgaben));
                Type(Books.Sheet(other, "01.2025"), 13, osc.COL_BS_SOLL, 70.0, osc.COL_BS_GEGENKTO, 8400, osc.COL_BS_DATUM, "30.01.", osc.COL_BS_TEXT, "Nachtrag");
                // Row 13 of February is cleared, so that month has no bookings for the second
                // import.
                Books.Sheet(other, "02.2025").Range["13:13"].ClearContents(); // February: nothing below its headings
                string file = other.FullName;
                // The book is saved, its own Excel instance is closed, and the book is reopened in
                // the sheet's application. There the dialog lists it by its file name.
                other.Save();
                other.Application.Quit();
                sheet.Application.Workbooks.Open(file);
                string message = null;
                Assert.True(Import(sheet, (user, dialog) => message = ImportFromWorkbook(user, dialog, Path.GetFileName(file), "01.2025")));
                Assert.Contains("1 Zeile wurde importiert.", message);
                // The one booking from the other book is appended at row 15 without an invoice
                // number, and row 16 stays empty.
                Assert.Equal(new[] { "100||8400|R1|15.01.|Einnahme", "|39.9|4930||20.01.|Bürobedarf", "70||8400||30.01.|Nachtrag", "|||||" },
                    Enumerable.Range(13, 4).Select(r => Row(sheet, sc, r)));
                // A month of that book with nothing to import.
                Assert.False(Import(sheet, (user, dialog) => message = ImportFromWorkbook(user, dialog, Path.GetFileName(file), "02.2025")));
                Assert.Equal("Es wurden keine Daten importiert.", message.Trim());
            }
        }

        [Fact]
        public void BookingsOfAPlainSheetAreImportedByTheirHeadings()
        {
            using (new TestStore())
            {
                var sheet = January(AnlageTyp.Kasse, out var sc);
                var plain = sheet.Application.Workbooks.Add();
                var list = (Excel.Worksheet)plain.Worksheets[1];
                // Row 1 holds the headings the import matches columns by; the columns' order
                // differs from the booking sheet's.
                Type(list, 1, 1, "Belegdatum", 2, "Text", 3, "Einnahmen", 4, "Ausgaben", 5, "Gegenkonto");
                // The 400 sits under "Ausgaben", so it must arrive in the second (Haben) column.
                // The "Einnahmen" amounts land in the first (Soll) column, as the 250 receipt does
                // in the file test.
                Type(list, 2, 1, "21.01.2025", 2, "Miete", 4, 400.0, 5, 4210);
                // This February row lies outside the January sheet, so it is counted as found but
                // rejected for its date.
                Type(list, 3, 1, "05.02.2025", 2, "Februar", 3, 1.0);
                string message = null;
                Assert.True(Import(sheet, (user, dialog) => message = ImportFromWorkbook(user, dialog, plain.Name, list.Name)));
                // Only rows dated in the sheet's month ("Nur für die gewählte Eingabeseite datierte …", ticked by default).
                Assert.Equal("In den Importdaten wurden 2 Zeilen gefunden. 1 Zeile wurde importiert.\n- 1 Zeile wurde wegen unpassendem Datum nicht importiert.", message.Trim());
                // The January row lands at row 15, below the two existing bookings, and row 16
                // stays empty.
                Assert.Equal(new[] { "|400|4210||21.01.|Miete", "|||||" }, Enumerable.Range(15, 2).Select(r => Row(sheet, sc, r)));
            }
        }

        [Fact]
        public void OverwriteKeepsTheBookingsWhenNoRowFits()
        {
            using (new TestStore())
            {
                var sheet = January(AnlageTyp.Kasse, out var sc);
                var plain = sheet.Application.Workbooks.Add();
                var list = (Excel.Worksheet)plain.Worksheets[1];
                Type(list, 1, 1, "Belegdatum", 2, "Text", 3, "Einnahmen", 4, "Ausgaben", 5, "Gegenkonto");
                Type(list, 2, 1, "05.02.2025", 2, "Februar", 3, 1.0);
                string message = null;
                // Overwrite is ticked, but the only row is dated February, so nothing fits and
                // ImportDaten returns false.
                Assert.False(Import(sheet, (user, dialog) => { user.Click(dialog, "chkOverwrite"); message = ImportFromWorkbook(user, dialog, plain.Name, list.Name); }));
                Assert.Equal("Es wurden keine Daten importiert.", message.Trim());
                // Rows 13 and 14 still hold their original bookings, so overwrite does not clear
                // the sheet when no row is imported.
                Assert.Equal(new[] { "100||8400|R1|15.01.|Einnahme", "|39.9|4930||20.01.|Bürobedarf" }, Enumerable.Range(13, 2).Select(r => Row(sheet, sc, r)));
            }
        }
    }
}
