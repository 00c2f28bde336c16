/*
 * Drives the export, import and selection of Textvorlagen and Kostenstellen through the program's
 * own dialogs. Each test runs the program's call on the UI thread through Ui.Run, while the
 * callback plays the user: it waits for the named view, fills or clicks its controls, presses a
 * button and reads the message that follows. A TestStore gives every test a fresh settings folder,
 * so files and remembered dialog values from one test never reach another. WithTemplates fills the
 * two template sheets that most tests start from, and Export and Select wrap the export dialog and
 * the two selector dialogs.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Torderel.SolvaVel.Server;
using Xunit;

namespace Torderel.SolvaVel.Tests.Jobs.Texts
{
    using Excel = Microsoft.Office.Interop.Excel;
    using static AusgabeTests;

    /// <summary>
    /// Textvorlagen and Kostenstellen: export and import (J26, J27) and the selections into a booking row (J28, J29),
    /// as the cash book's macros call them. The cash book's "Textvorlagen" hold Gegenkonto, Buchungstext, Kost1,
    /// Kost2 in B–E, its "Kostenstellen" Kostenstelle and Beschreibung in B–C, both from row 6.
    /// </summary>
    public class VorlagenTests
    {
        [Fact]
        public void ExportTexteWritesTheTextFileOrANewWorkbook()
        {
            using (var store = new TestStore())
            {
                Excel.Workbook book = WithTemplates(Books.Create(Books.Kasse()));
                Assert.Equal("Es wurden 2 Datensätze exportiert.", Export(() => new KWEVorlagen().ExportTexte(29098, 1000, 2025, Books.Sheet(book, "Textvorlagen")), "Textdatei"));
                // The folder is new for this test, so exactly one export file is found; Single
                // fails if the file is missing or written twice.
                string file = Directory.GetFiles(store.Folder, "KBTextvorlagen_1000.txt", SearchOption.AllDirectories).Single();
                // One header line, then one line per template in sheet order; an empty Kost cell
                // stays an empty field. The file is read as code page 1252 so the umlauts compare.
                Assert.Equal(new[] { "Konto;Text;Kost1;Kost2", "8400;Erlöse 19%;100;", "4930;Bürobedarf;;7" }, File.ReadAllLines(file, Encoding.GetEncoding(1252)));

                // The message counts the exported cost centres (three), not the two header names.
                Assert.Equal("Es wurden 3 Datensätze exportiert.", Export(() => new Manager().ExportTexte3(Books.Sheet(book, "Kostenstellen")), "Neue Excel-Arbeitsmappe"));
                Excel.Worksheet exported = (Excel.Worksheet)Opened().Last().Worksheets[1];
                // Row 1 holds the header and rows 2 to 4 hold the three cost centres in sheet
                // order; only the first and third are checked.
                Assert.Equal(new[] { "Kostenstelle", "Beschreibung", "100", "Filiale Nord", "300", "Lager" },
                    new[] { 1, 2, 4 }.SelectMany(r => Books.Cells(exported, r, 1, 2)));
            }
        }

        [Fact]
        public void ImportTexteMergesATextFileAndStartsTheNextImportInItsFolder()
        {
            using (var store = new TestStore())
            {
                Excel.Workbook book = WithTemplates(Books.Create(Books.Kasse()));
                Excel.Worksheet sheet = Books.Sheet(book, "Textvorlagen");
                string file = Path.Combine(store.Folder, "Import", "Texte.txt");
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                // 8400 already stands in row 6 of the sheet and 4910 does not, so the file has one
                // new record and one duplicate.
                File.WriteAllText(file, "Konto;Text;Kost1;Kost2\r\n8400;Erlöse 19%;100;\r\n4910;Porto;;\r\n", Encoding.GetEncoding(1252));

                string message = null;
                // The local function is reused for a second sheet and file, and it keeps the last
                // message in the captured variable; it returns the program's own result.
                bool ImportFile(Excel.Worksheet into) => Ui.Run(() => new Manager().ImportTexte3(into), user =>
                {
                    Form form = user.Wait("ImportKostenstellenTextvorlagenView");
                    user.Click(form, "Import aus Textdatei");
                    user.Type(form, "txtFilepath", file);
                    // Press goes on at once because btImport opens a message box; Answer then
                    // waits for that box.
                    user.Press(form, "btImport");
                    message = user.Answer();
                });
                Assert.True(ImportFile(sheet));

                Assert.EndsWith("Es wurden 1 Datensätze importiert\n - 1 Datensätze waren bereits vorhanden", message);
                // The new record is appended after the two existing rows, in row 8; row 6 is not
                // written twice.
                Assert.Equal(new[] { "8400", "Erlöse 19%", "4930", "Bürobedarf", "4910", "Porto" }, new[] { 6, 7, 8 }.SelectMany(r => Books.Cells(sheet, r, 2, 3)));
                // The next import offers its file in the folder used last.
                Ui.Run(() => new KWEVorlagen().ImportTexte(29098, 1000, 2025, "", 4, sheet), user =>
                {
                    Form form = user.Wait("ImportKostenstellenTextvorlagenView");
                    // The proposed path keeps the folder of the file imported last but uses the
                    // export file's name.
                    Assert.Equal(Path.Combine(Path.GetDirectoryName(file), "KBTextvorlagen_1000.txt"), user.On(form, () => User.Find(form, "txtFilepath").Text));
                    user.Click(form, "btCancel");
                });

                // In a goods-in book an account that is no number refuses the file with its reason.
                Interface.Stammdaten wareneingang = Books.Kasse(Interface.AnlageTyp.Ware);
                wareneingang.Eingang = true;
                Excel.Worksheet waren = Books.Sheet(Books.Create(wareneingang), "Textvorlagen");
                // An account such as K-12 is not a number, so the import returns false.
                File.WriteAllText(file, "Konto;Name;Warenart\r\nK-12;Mühle Bergmann;Mehl\r\n", Encoding.GetEncoding(1252));
                Assert.False(ImportFile(waren));
                Assert.Contains("Fehler beim Lesen der Datei", message);
            }
        }

        [Fact]
        public void ImportTexteTakesCostCentresFromAnOpenWorkbookAndKeepsItsColumns()
        {
            using (new TestStore())
            {
                Excel.Workbook book = Books.Create(Books.Kasse());
                Excel.Worksheet sheet = Books.Sheet(book, "Kostenstellen");
                // The source is a second workbook in the same Excel instance, with its header in
                // row 3 and data from row 4; the text is in column A and the cost centre in column
                // B.
                Excel.Worksheet source = (Excel.Worksheet)book.Application.Workbooks.Add().Worksheets[1];
                source.Range["A3"].Value2 = "Bezeichnung";
                source.Range["B3"].Value2 = "KST";
                source.Range["A4"].Value2 = "Filiale Nord";
                source.Range["B4"].Value2 = 100;
                source.Range["A5"].Value2 = "Filiale Süd";
                source.Range["B5"].Value2 = 200;
                // The cash book is made the active workbook again before the dialog opens.
                book.Activate();

                Assert.True(Ui.Run(() => new Manager().ImportTexte3(sheet), user =>
                {
                    Form form = user.Wait("ImportKostenstellenTextvorlagenView");
                    user.Click(form, "Import aus geöffneter Excel-Arbeitsmappe");
                    user.On(form, () => User.Find(form, "cobWorkbooks").Controls.OfType<ComboBox>().Single().SelectedIndex = 0);
                    // Ticked and handed on to the dialog, as leaving the box does (its binding waits for the validation).
                    user.On(form, () => { var writeBack = (CheckBox)User.Find(form, "chkWriteBack"); writeBack.Checked = true; writeBack.DataBindings["Checked"].WriteValue(); return 0; });
                    user.Type(form, "txtSpalteKonto", "2");
                    user.Type(form, "txtText", "1");
                    // With account column 2, text column 1 and start row 4, rows 4 and 5 of the
                    // source are read, giving two records.
                    user.Type(form, "txtRowStart", "4");
                    user.Press(form, "btImport");
                    Assert.EndsWith("Es wurden 2 Datensätze importiert", user.Answer());
                }));

                // The cost-centre sheet was empty, so the two records fill rows 6 and 7 with the
                // number in B and the description in C.
                Assert.Equal(new[] { "100", "Filiale Nord", "200", "Filiale Süd" }, new[] { 6, 7 }.SelectMany(r => Books.Cells(sheet, r, 2, 3)));
                // The columns and the first row were kept apart and come back.
                Ui.Run(() => new Manager().ImportTexte3(sheet), user =>
                {
                    Form form = user.Wait("ImportKostenstellenTextvorlagenView");
                    // The values typed in the first run show up again because chkWriteBack was
                    // ticked.
                    Assert.Equal(new[] { "2", "1", "4" }, new[] { "txtSpalteKonto", "txtText", "txtRowStart" }.Select(c => user.On(form, () => User.Find(form, c).Text)));
                    user.Click(form, "btCancel");
                });
            }
        }

        [Fact]
        public void ImportTexteTakesTheChartOfAccountsAndBusinessPartnersFromTheAccounting()
        {
            using (new TestStore())
            {
                Excel.Workbook book = Books.Create(Books.Kasse());
                Books.Sheet(book, "Eintragungen").Range["C12"].Value2 = 10001; // a client the accounting knows (MNR)
                Excel.Worksheet sheet = Books.Sheet(book, "Textvorlagen");
                Assert.True(Ui.Run(() => new Manager().ImportTexte3(sheet), user =>
                {
                    Form form = user.Wait("ImportKostenstellenTextvorlagenView");
                    user.Click(form, "Import aus dem Rechnungswesen");
                    user.Click(form, "Alle Konten");
                    user.Press(form, "btImport");
                    // All 24 records are written from row 6, filling rows 6 to 29; row 6 and rows
                    // 26 and 27 are sampled below.
                    Assert.EndsWith("Es wurden 24 Datensätze importiert", user.Answer());
                }));

                Assert.Equal(new[] { "1000", "Kasse", "8400", "Erlöse 19 % USt", "70001", "Mühle Bergmann" }, new[] { 6, 26, 27 }.SelectMany(r => Books.Cells(sheet, r, 2, 3)));

                // The ledger accounts alone, in the range the dialog proposes for them.
                Assert.True(Ui.Run(() => new Manager().ImportTexte3(sheet), user =>
                {
                    Form form = user.Wait("ImportKostenstellenTextvorlagenView");
                    user.Click(form, "Import aus dem Rechnungswesen");
                    user.Click(form, "Sachkonten");
                    user.Press(form, "btImport");
                    // Only the message is checked here, not a count, because the count depends on
                    // the range the dialog proposes.
                    Assert.Contains("Datensätze importiert", user.Answer());
                }));
            }
        }

        [Fact]
        public void AuswahlWritesTheChosenTemplateOrCostCentreIntoTheBookingRow()
        {
            using (new TestStore())
            {
                Excel.Workbook book = WithTemplates(Books.Create(Books.Kasse()));
                Excel.Worksheet sheet = Books.Sheet(book, "01.2025");
                // From the text column: the whole template, chosen among those sorted by Buchungstext.
                Assert.True(Select(() => new KWEVorlagen().AuswahlText(sheet.Range["R13"]), "SelectorTextvorlagenView", "gridTextvorlagen", "Erlöse 19%"));
                // Columns 10, 14, 15 and 18 are J, N, O and R. The template in row 6 gives
                // Gegenkonto 8400 in J, Kost1 100 in N, an empty Kost2 in O and its text in R.
                Assert.Equal(new[] { "8400", "100", "", "Erlöse 19%" }, Books.Cells(sheet, 13, 10, 14, 15, 18));
                // From a Kost1 cell: the cost centre alone.
                Assert.True(Select(() => new KWEVorlagen().AuswahlKost(sheet.Range["N14"]), "SelectorKostenstellenView", "gridKostenstellen", "300"));
                // Only N14 is written; the Gegenkonto and text cells of that row stay empty.
                Assert.Equal(new[] { "", "300", "" }, Books.Cells(sheet, 14, 10, 14, 18));

                // In a goods-in book, from the Name/Ort column (E): the template's text alone goes into that column.
                Interface.Stammdaten wareneingang = Books.Kasse(Interface.AnlageTyp.Ware);
                wareneingang.Eingang = true;
                Excel.Workbook ware = Books.Create(wareneingang);
                Books.Sheet(ware, "Textvorlagen").Range["D6"].Value2 = "Mühle Bergmann"; // Konto B, Gegenkonto C, Text D
                Excel.Worksheet januar = Books.Sheet(ware, "01.2025");
                // rbWert is clicked before the row is picked, so the dialog is set to take over
                // the value only.
                Assert.True(Select(() => new KWEVorlagen().AuswahlText(januar.Range["E13"]), "SelectorTextvorlagenView", "gridTextvorlagen", "Mühle Bergmann", "rbWert"));
                Assert.Equal("Mühle Bergmann", Books.Cells(januar, 13, 5)[0]);
            }
        }

        [Fact]
        public void AuswahlSchreibenWritesATemplateRowOrASingleValue()
        {
            using (new TestStore())
            {
                Excel.Workbook book = Books.Create(Books.Kasse());
                Excel.Worksheet sheet = Books.Sheet(book, "01.2025");
                var vorlagen = new KWEVorlagen();
                // A list row: Gegenkonto plain, the texts from the fourth field on in Base64.
                string row = "1#Text#4930#" + vorlagen.EncodeBase64("Bürobedarf") + "##" + vorlagen.EncodeBase64("7") + "#";
                Assert.True(Ui.Run(() => vorlagen.AuswahlSchreiben(sheet.Range["R13"], 18, row, false)));
                // A single value with column 15 writes only O14; J and R of that row stay empty.
                Assert.True(Ui.Run(() => new Manager().AuswahlSchreiben(sheet.Range["O14"], 15, "K2", true)));
                Assert.Equal(new[] { "4930", "7", "", "Bürobedarf" }, Books.Cells(sheet, 13, 10, 14, 15, 18));
                Assert.Equal(new[] { "", "K2", "" }, Books.Cells(sheet, 14, 10, 15, 18));
            }
        }

        /// <summary>
        /// Adds two templates in rows 6 and 7 (Kost1 on the first, Kost2 on the second) and three
        /// cost centres in rows 6 to 8, then returns the same book so calls can be chained.
        /// </summary>
        private static Excel.Workbook WithTemplates(Excel.Workbook book)
        {
            Excel.Worksheet texte = Books.Sheet(book, "Textvorlagen");
            texte.Range["B6"].Value2 = 8400;
            texte.Range["C6"].Value2 = "Erlöse 19%";
            texte.Range["D6"].Value2 = "100";
            texte.Range["B7"].Value2 = 4930;
            texte.Range["C7"].Value2 = "Bürobedarf";
            texte.Range["E7"].Value2 = "7";
            Excel.Worksheet kosten = Books.Sheet(book, "Kostenstellen");
            foreach (var (row, kost, text) in new[] { (6, 100, "Filiale Nord"), (7, 200, "Filiale Süd"), (8, 300, "Lager") })
            {
                ((Excel.Range)kosten.Cells[row, 2]).Value2 = kost;
                ((Excel.Range)kosten.Cells[row, 3]).Value2 = text;
            }
            return book;
        }

        /// <summary>
        /// Runs an export, chooses index 0 (text file) for "Textdatei" and index 1 for any other
        /// target, asserts that the export returned true and returns its message.
        /// </summary>
        private static string Export(Func<bool> export, string target)
        {
            string message = null;
            Assert.True(Ui.Run(export, user =>
            {
                Form form = user.Wait("ExportKostenstelleTextvorlagenView");
                user.On(form, () => User.Find(form, "extendedComboBox1").Controls.OfType<ComboBox>().Single().SelectedIndex =
                    target == "Textdatei" ? 0 : 1);
                user.Press(form, "btExport");
                message = user.Answer();
            }));
            return message;
        }

        // Opens the selector from the cell, picks the row showing the value (and the way it is taken over) and confirms.
        private static bool Select(Func<bool> auswahl, string view, string grid, string value, string modus = null) => Ui.Run(auswahl, user =>
        {
            Form form = user.Wait(view);
            if (modus != null)
                user.Click(form, modus);
            user.On(form, () =>
            {
                // The grid control wraps a DataGridView, reached dynamically through InnerGrid.
                var rows = ((dynamic)User.Find(form, grid)).InnerGrid.Rows as DataGridViewRowCollection;
                // The first row in which any cell, read as a string, equals the value is taken;
                // First throws if no row shows it.
                DataGridViewRow row = rows.Cast<DataGridViewRow>().First(r => r.Cells.Cast<DataGridViewCell>().Any(c => Convert.ToString(c.Value) == value));
                // Setting the current cell to the row's first cell selects that row, so that btOk
                // takes it over.
                return ((DataGridView)row.DataGridView).CurrentCell = row.Cells[0];
            });
            user.Click(form, "btOk");
        });
    }
}
