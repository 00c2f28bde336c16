/*
 * Drives the book's jobs end to end. Each test opens a TestStore, makes a cash book with
 * Books.Create and calls a job (KWEBuchen, KWEDokument, KWEOptionen or Manager) inside Ui.Run,
 * while the second callback plays the user by waiting for dialogs, typing into their controls and
 * clicking them. The sheets are then read back, mostly after Books.Reopen, so that only saved
 * state counts. Amounts are typed in German form with a decimal comma but read through Books.Cells
 * as invariant text, so a typed 100,50 reads back as 100.5.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Server;
using Xunit;

namespace Torderel.SolvaVel.Tests.Jobs.Book
{
    using Excel = Microsoft.Office.Interop.Excel;

    /// <summary>
    /// The jobs the book's own buttons start (J16–J20, J23), called as the workbook's macros call them, on a cash
    /// book made from the shipped template. Columns of the cash book (GoBD): B Lfd. Nr., E Einnahmen, F Ausgaben,
    /// J Gegenkonto, K Belegfeld 1, M Datum, P Kost-Menge, R Text; AZ/BA/BB split id, split number, split time.
    /// </summary>
    public class BookTests
    {
        [Fact]
        public void BuchenWritesTheBookedRowsIntoTheMonthSheet()
        {
            using (new TestStore())
            {
                Excel.Workbook book = Books.Create(Books.Kasse());
                Books.Setting(book, "OptSpalteKostMenge").Value2 = true; // Kost-Menge shown, KOST1 not
                Excel.Worksheet sheet = Books.Sheet(book, "01.2025");
                // Row 13 is the first booking row used in these tests; false opens the dialog for
                // new bookings, while the split test passes true on a filled row.
                bool booked = Ui.Run(() => new KWEBuchen().Buchen(sheet, 13, false), user =>
                {
                    Form form = user.Wait("InputBuchungForm");
                    user.Type(form, "txtDatum", "15"); // a day alone is that day of the sheet's month
                    user.Type(form, "cbEinnahmeAusgabe", "E");
                    // This is typed with a decimal comma under the de-DE culture and comes back
                    // from column E as the invariant text 100.5.
                    user.Type(form, "txtUmsatz", "100,50");
                    user.Type(form, "txtGegenkonto", "8400");
                    user.Type(form, "txtBelegfeld1", "RE-0099");
                    user.Type(form, "txtKostMenge", "3");
                    user.Type(form, "txtBuchungstext", "Einnahme");
                    // This makes the next booking's Belegfeld 1 count on from RE-0099, which the
                    // assertion below checks as RE-0100.
                    user.Click(form, "chkCarryAutoIncrement");
                    user.Click(form, "btUebernehmen");
                    // The next booking keeps the date (SchleppenDatum) and counts Belegfeld 1 on.
                    Assert.Equal(new[] { "15.01.2025", "RE-0100" }, user.On(form, () => new[] { User.Find(form, "txtDatum").Text, User.Find(form, "txtBelegfeld1").Text }));
                    user.Type(form, "cbEinnahmeAusgabe", "A");
                    user.Type(form, "txtUmsatz", "39,90");
                    user.Type(form, "txtGegenkonto", "4930");
                    user.Type(form, "txtBuchungstext", "Bürobedarf");
                    user.Click(form, "btUebernehmen");
                    // A second expense: the cleared E/A box takes the same letter again.
                    user.Type(form, "cbEinnahmeAusgabe", "A");
                    user.Type(form, "txtUmsatz", "5");
                    user.Type(form, "txtBuchungstext", "Porto");
                    user.Press(form, "btUebernehmen");
                    // Worked total: 100,50 in, less 39,90 and 5,00 out, leaves 55,60 on the
                    // Einnahmen side, shown with E. The label is polled because the press returns
                    // before the dialog updates it.
                    Assert.Equal("Gesamtbetrag: 55,60 E", Eventually(user, form, "lblGesamt", "Gesamtbetrag: 55,60 E"));
                    user.Click(form, "btOk");
                });

                Assert.True(booked);
                // Reopen saves and reloads, so the cells below are what reached the file. The
                // columns read are E, F, J, K, M, P and R.
                sheet = Books.Sheet(book = Books.Reopen(book), "01.2025");
                // The date is stored as day and month only (15.01.), although the dialog showed
                // the full date 15.01.2025.
                Assert.Equal(new[] { "100.5", "", "8400", "RE-0099", "15.01.", "3", "Einnahme" }, Books.Cells(sheet, 13, 5, 6, 10, 11, 13, 16, 18));
                Assert.Equal(new[] { "", "39.9", "4930", "RE-0100", "15.01.", "", "Bürobedarf" }, Books.Cells(sheet, 14, 5, 6, 10, 11, 13, 16, 18));
                // The third row got RE-0101 and Gegenkonto 4930 without either being typed again,
                // both carried from the booking before it.
                Assert.Equal(new[] { "", "5", "4930", "RE-0101", "15.01.", "", "Porto" }, Books.Cells(sheet, 15, 5, 6, 10, 11, 13, 16, 18));
            }
        }

        [Fact]
        public void AufteilenSplitsABookingIntoStampedPartsThatAddUpToIt()
        {
            using (new TestStore())
            {
                Excel.Workbook book = Books.Create(Books.Kasse());
                Excel.Worksheet sheet = Books.Sheet(book, "01.2025");
                // This fills a booking on row 13 by hand: Lfd. Nr. 17 in column B, 100.5 as
                // income, Gegenkonto, Belegfeld 1, date and text. The Lfd. Nr. becomes the prefix
                // of the part numbers 17.1 to 17.3.
                foreach (var cell in new (int Column, object Value)[] { (2, 17), (5, 100.5), (10, "8400"), (11, "RE-0099"), (13, "15.01."), (18, "Einnahme") })
                    ((Excel.Range)sheet.Cells[13, cell.Column]).Value2 = cell.Value;
                // true opens the dialog in split mode on that row, so the fields start with the
                // booking's own values, as the first assertion shows.
                bool booked = Ui.Run(() => new KWEBuchen().Buchen(sheet, 13, true), user =>
                {
                    Form form = user.Wait("InputBuchungForm");
                    Assert.Equal(new[] { "100,50", "RE-0099", "Einnahme" }, Texts(user, form, "txtUmsatz", "txtBelegfeld1", "txtBuchungstext"));
                    user.Type(form, "txtUmsatz", "60");
                    user.Type(form, "txtBuchungstext", "Teil 1");
                    user.Click(form, "btUebernehmen");
                    // What is left is offered; the split can't be booked before the parts add up.
                    Assert.Equal(new[] { "40,50", "E", "Restbetrag: 40,50 E" }, Texts(user, form, "txtUmsatz", "cbEinnahmeAusgabe", "lblRest"));
                    Assert.False(user.On(form, () => User.Find(form, "btOk").Enabled));
                    user.Type(form, "txtUmsatz", "50");
                    user.Type(form, "txtBuchungstext", "Teil 2");
                    user.Click(form, "btUebernehmen");
                    // A part beyond the rest turns the rest to the other side.
                    Assert.Equal(new[] { "9,50", "A", "Restbetrag: 9,50 A" }, Texts(user, form, "txtUmsatz", "cbEinnahmeAusgabe", "lblRest"));
                    // The offered 9,50 A is kept, so the parts net 60 + 50 − 9,50 = 100,50, the
                    // original amount.
                    user.Type(form, "txtBuchungstext", "Rückgabe");
                    user.Press(form, "btUebernehmen");
                    // Once the parts match, a question reports the split as complete. Answering
                    // Yes ends the dialog without btOk.
                    Assert.Contains("vollständig aufgeteilt", user.Answer("Yes"));
                });

                Assert.True(booked);
                sheet = Books.Sheet(book = Books.Reopen(book), "01.2025");
                // GoBD: the original stays, marked; the parts follow it with the split id, number and time.
                Assert.Equal(new[] { "100.5", "", "Einnahme", "" }, Books.Cells(sheet, 13, 5, 6, 18, 53));
                Assert.Equal(new[] { "60", "", "Teil 1", "17.1" }, Books.Cells(sheet, 14, 5, 6, 18, 53));
                Assert.Equal(new[] { "50", "", "Teil 2", "17.2" }, Books.Cells(sheet, 15, 5, 6, 18, 53));
                Assert.Equal(new[] { "", "9.5", "Rückgabe", "17.3" }, Books.Cells(sheet, 16, 5, 6, 18, 53));
                // Columns AZ and BB (split id and split time) must be identical on the original
                // and on every part, which ties the rows together as one split.
                string[] split = Books.Cells(sheet, 13, 52, 54);
                for (int row = 14; row <= 16; row++)
                    Assert.Equal(split, Books.Cells(sheet, row, 52, 54));
                Assert.True(Guid.TryParse(split[0], out _));
                // The stamp must parse with this exact invariant pattern and lie within the five
                // minutes before now, so it was written during this run.
                Assert.InRange(DateTime.ParseExact(split[1], "dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture), DateTime.Now.AddMinutes(-5), DateTime.Now); // 24-hour clock
            }
        }

        [Fact]
        public void BuchungsdialogListsMissingFieldsAndCorrectsDocumentNumbers()
        {
            using (new TestStore())
            {
                Excel.Workbook book = Books.Create(Books.Kasse());
                Excel.Worksheet sheet = Books.Sheet(book, "01.2025");
                Ui.Run(() => new KWEBuchen().Buchen(sheet, 13, false), user =>
                {
                    Form form = user.Wait("InputBuchungForm");
                    // Pressing Übernehmen on an empty form lists the missing fields together in
                    // one message: side, date and Belegfeld 1.
                    user.Press(form, "btUebernehmen");
                    string missing = user.Answer();
                    Assert.Contains("Einnahme oder eine Ausgabe", missing);
                    Assert.Contains("Datum", missing);
                    Assert.Contains("Belegfeld 1", missing); // NeedsSpalteBeleg1
                    user.Type(form, "txtDatum", "3");
                    // A lowercase a is accepted as the expense side, as the total ending in A
                    // shows.
                    user.Type(form, "cbEinnahmeAusgabe", "a");
                    user.Type(form, "txtUmsatz", "12");
                    // RE 7# contains a space and a hash. The offered correction puts % in place of
                    // each, and Yes accepts it.
                    user.Type(form, "txtBelegfeld1", "RE 7#");
                    user.Press(form, "btUebernehmen");
                    Assert.Contains("'RE%7%'", user.Answer("Yes")); // only characters the export takes
                    Assert.Equal("Gesamtbetrag: 12,00 A", Eventually(user, form, "lblGesamt", "Gesamtbetrag: 12,00 A"));
                    user.Type(form, "txtUmsatz", "5");
                    // An amount typed but not taken over raises a question on cancel. Answering
                    // Yes discards the dialog, including the booking of 12 already taken over.
                    user.Press(form, "btCancel");
                    Assert.Contains("noch nicht übernommen", user.Answer("Yes"));
                });

                // Row 13 is read on the open sheet without a reopen.
                Assert.Equal(new[] { "", "", "" }, Books.Cells(sheet, 13, 6, 11, 13)); // cancelled: nothing booked
            }
        }

        [Fact]
        public void SpeichernSavesUnderTheGeneratedNameInTheDataPath()
        {
            using (var store = new TestStore())
            {
                Excel.Workbook book = Books.Create(Books.Kasse());
                // This keeps the file name Books.Create saved the book under, for comparison with
                // the name Speichern generates later.
                string generated = book.FullName;
                string template = Path.Combine(store.Folder, "Vorlage.xlsm");
                book.Application.Quit();
                // The book moves into the store folder as a template, which frees its generated
                // path in the data folder.
                File.Move(generated, template);
                // A new workbook, never saved, made from the book.
                Excel.Workbook workbook = new Excel.Application().Workbooks.Add(template);
                var dokument = new KWEDokument { XlWorkbook = workbook };

                Assert.Equal(dokument.FILESAVE_OK, Ui.Run(() => dokument.Speichern(false), user => user.Answer("Yes"))); // outside 'Dokumente'
                // Generated name, traced from Books.Kasse: Berater 29098 padded to seven digits,
                // Mandant 1000 padded to five, the business year 2025 and the currency EUR, under
                // the store's Daten folder.
                Assert.Equal(Path.Combine(store.Folder, "Daten", "T0000180", "KB_0029098_01000_2025_EUR.xlsm"), workbook.FullName);
                // The name matches the first book's name, so both saves of the same master data
                // land on the same file.
                Assert.Equal(generated, workbook.FullName);
                // Saved again in place, without a question.
                Books.Setting(workbook, "MName").Value2 = "Gespeichert";
                Assert.Equal(dokument.FILESAVE_OK, Ui.Run(() => dokument.Speichern(false)));
                // After a successful in-place save, LastError is the empty string.
                Assert.Equal("", dokument.LastError);
                // Speichern unter proposes the open file itself: choosing no other name cancels.
                Assert.Equal(dokument.FILESAVE_CANCEL, Ui.Run(() => dokument.Speichern(true), user =>
                {
                    // The first question is answered Yes. The second warns that the chosen file is
                    // open; answering No makes the call return FILESAVE_CANCEL.
                    user.Answer("Yes");
                    Assert.Contains("zurzeit geöffnet", user.Answer("No"));
                }));
                workbook.Application.Quit();
                // The book is opened in a new Excel after quitting, so MName is read from the file
                // on disk, showing that the in-place save kept the edit.
                Excel.Workbook saved = new Excel.Application().Workbooks.Open(generated);
                Assert.Equal("Gespeichert", Books.Setting(saved, "MName").Value2);
                saved.Application.Quit();

                // A KWEDokument with no workbook set returns FILESAVE_ERROR and fills LastError
                // instead of throwing.
                var none = new KWEDokument();
                Assert.Equal(none.FILESAVE_ERROR, Ui.Run(() => none.Speichern(false)));
                Assert.NotEmpty(none.LastError);
            }
        }

        [Fact]
        public void StammdatenWritesTheEditedMasterDataToEintragungen()
        {
            using (new TestStore())
            {
                Excel.Workbook book = Books.Create(Books.Kasse());
                Ui.Run(() => new KWEDokument { XlWorkbook = book }.Stammdaten(), user =>
                {
                    Form form = user.Wait("StammdatenView");
                    user.Type(form, "txtName", "Neu GmbH");
                    // This is typed as 750,25 and read back below from KtoSaldoStart as the double
                    // 750.25.
                    user.Type(form, "txtSaldo", "750,25");
                    user.Click(form, "OK");
                });

                book = Books.Reopen(book);
                Assert.Equal("Neu GmbH", Books.Setting(book, "MName").Value2);
                Assert.Equal(750.25, Convert.ToDouble(Books.Setting(book, "KtoSaldoStart").Value2));
                // A book whose Neuanlage is not finished is not edited.
                Books.Setting(book, "Angelegt").Value2 = false;
                // Here the call only shows a message that Angelegt is not set; no StammdatenView
                // is waited for.
                Ui.Run(() => new KWEDokument { XlWorkbook = book }.Stammdaten(), user => Assert.Contains("noch nicht vollständig angelegt", user.Answer()));
            }
        }

        [Fact]
        public void EinstellungenSavesThePagesAndAppliesTheColumnsToTheMonthSheets()
        {
            using (new TestStore())
            {
                Excel.Workbook book = Books.Create(Books.Kasse());
                Excel.Worksheet sheet = Books.Sheet(book, "01.2025");
                int result = Ui.Run(() => new KWEOptionen().Einstellungen(sheet), user =>
                {
                    Form form = user.Wait("Einstellungen Servicetool");
                    // The settings form holds a single TreeView. The child nodes of its root are
                    // the pages, and page selects one by its text.
                    TreeView pages = user.On(form, () => User.All(form).OfType<TreeView>().Single());
                    Action<string> page = title => user.On(form, () => pages.SelectedNode = pages.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == title));
                    Assert.Equal(9, user.On(form, () => pages.Nodes[0].Nodes.Count));
                    page("Sortierung");
                    // Index 5 of the sort combo inside ddSpalten is Belegfeld 1. It appears later
                    // as 11, column K, in cell AE7 of the month sheet.
                    user.On(form, () => User.All(User.Find(form, "ddSpalten")).OfType<ComboBox>().Single().SelectedIndex = 5); // Belegfeld 1
                    page("Eingabe");
                    page("Spalten");
                    user.Click(form, "cbOptKostmenge");
                    // A required column shows as shown, locked; the Gegenkonto column off, its BU options are off.
                    user.Click(form, "cbNeedsKost1");
                    // Checked|Enabled reads True|False: requiring KOST1 ticks and locks its shown
                    // box. The next click releases it again.
                    Assert.Equal("True|False", States(user, form, "cbOptKost1"));
                    user.Click(form, "cbNeedsKost1");
                    user.Click(form, "cbOptGegenkonto");
                    page("Eingabe");
                    Assert.Equal("False|False False|False False|False", States(user, form, "cbBUErzwingtGegenkonto", "cbBUmitGegenKto", "cbBUSpaltenSprung"));
                    page("Spalten");
                    // Gegenkonto is turned back on, so of the column options only Kost-Menge ends
                    // up changed.
                    user.Click(form, "cbOptGegenkonto");
                    page("E-Mail");
                    // This adds an e-mail recipient, makes it active and takes it over before OK.
                    // The address is read back below through ISettingsService, not from the
                    // workbook.
                    user.Click(form, "linkLabelAdd");
                    user.Type(form, "extendedTextBox2", "kanzlei@example.com");
                    user.Click(form, "cbAktiv");
                    user.Click(form, "Daten übernehmen");
                    user.Click(form, "OK");
                });

                // OK makes Einstellungen answer 1.
                Assert.Equal(1, result);
                Assert.Equal(true, Books.Setting(book, "OptSpalteKostMenge").Value2);
                // Kost-Menge shown on every month sheet; the Skonto column gives way to it, its saldo captions move there.
                foreach (string month in new[] { "01.2025", "12.2025" })
                {
                    Excel.Worksheet monthSheet = Books.Sheet(book, month);
                    // Column Q (17) is the Skonto column, which has width 0 once Kost-Menge is
                    // shown.
                    Assert.Equal(0, (double)((Excel.Range)monthSheet.Columns[17]).ColumnWidth);
                    Assert.Equal("Anfangssaldo ", Books.Cells(monthSheet, 7, 16)[0]);
                }
                Assert.Equal("11", Books.Cells(sheet, 7, 31)[0]); // the sheet's sort column: Belegfeld 1
                // Width 0 hides the column, as in Excel: the saved book has it hidden, and it reads 0 after a reopen.
                book = Books.Reopen(book);
                // ClosedXML reads the saved file directly, apart from the Excel objects, to show
                // that the column is hidden in the file itself.
                Assert.True(new ClosedXML.Excel.XLWorkbook(book.FullName).Worksheet("01.2025").Column(17).IsHidden);
                Assert.Equal(0, (double)((Excel.Range)Books.Sheet(book, "01.2025").Columns[17]).ColumnWidth);
                // ServiceHost runs under de-DE and puts the previous culture back on Dispose.
                using (var host = new Business.ServiceHost())
                    Assert.Equal("kanzlei@example.com", host.Get<ISettingsService>().ReadEmailSettings().AktivEMail.Empfaenger);

                // All pages sorted, and a sheet whose sort column has no sort setting: the settings are still saved.
                sheet = Books.Sheet(book, "01.2025");
                Books.Setting(book, "SortAllPages").Value2 = true;
                ((Excel.Range)sheet.Cells[7, 31]).Value2 = 99;
                // The sort value 99 matches no sort setting. OK still answers 1, and the cell
                // keeps 99.
                Assert.Equal(1, Ui.Run(() => new KWEOptionen().Einstellungen(sheet), user => user.Click(user.Wait("Einstellungen Servicetool"), "OK")));
                Assert.Equal("99", Books.Cells(sheet, 7, 31)[0]);
            }
        }

        [Fact]
        public void EinstellungenUnlocksTheSkontoColumnWhenSkontoIsTicked()
        {
            using (new TestStore())
            {
                Excel.Workbook book = Books.Create(Books.Kasse());
                Excel.Worksheet sheet = Books.Sheet(book, "01.2025");
                // This is row 13's Skonto cell, its column number taken from SheetConstants for
                // the same master data as the book.
                Excel.Range skonto = (Excel.Range)sheet.Cells[13, new Interface.DataObjects.SheetConstants(Books.Kasse()).COL_BS_SKONTO];
                // This opens the settings on the Spalten page, ticks Skonto if asked and presses
                // OK, returning the job's result.
                Func<bool, int> einstellungen = tick => Ui.Run(() => new KWEOptionen().Einstellungen(sheet), user =>
                {
                    Form form = user.Wait("Einstellungen Servicetool");
                    TreeView pages = user.On(form, () => User.All(form).OfType<TreeView>().Single());
                    user.On(form, () => pages.SelectedNode = pages.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Spalten"));
                    if (tick)
                        user.Click(form, "cbOptSkonto");
                    user.Click(form, "OK");
                });
                // Without Skonto and cost columns the column stays visible but locked.
                Assert.Equal(1, einstellungen(false));
                // With Skonto left off, a plain OK keeps the cell locked.
                Assert.True((bool)skonto.Locked);
                Assert.Equal(1, einstellungen(true));
                Assert.Equal(true, Books.Setting(book, "OptSpalteSkonto").Value2);
                // Ticking Skonto stores OptSpalteSkonto and unlocks the cell on the open sheet,
                // with no reopen needed.
                Assert.False((bool)skonto.Locked);
            }
        }

        [Fact]
        public void DruckenSetsTheHeadersAndFootersOfDruckeinstellungen()
        {
            using (new TestStore())
            {
                Excel.Workbook book = Books.Create(Books.Kasse());
                ((Excel.Range)Books.Sheet(book, "Druckeinstellungen").Cells[10, 3]).Value2 = "Stand: [MName]"; // Fußzeile links
                // The [MName] placeholder is filled with the book's MName, giving Stand: followed
                // by the company name in the left footer.
                var dokument = new KWEDokument { XlWorkbook = book };

                // Without a given sheet, the sampled month sheets, Textvorlagen and Kostenstellen
                // all get the same six fields, while Eintragungen gets none.
                Assert.True(Ui.Run(() => dokument.Drucken(null)));
                dokument.XlWorkbook = book = Books.Reopen(book);
                foreach (string name in new[] { "01.2025", "12.2025", "Textvorlagen", "Kostenstellen" })
                    Assert.Equal("Muster GmbH|&A|&D|Stand: Muster GmbH|Seite &P von &N|", HeaderFooter(Books.Sheet(book, name)));
                Assert.Equal("|||||", HeaderFooter(Books.Sheet(book, "Eintragungen")));
                // Given a sheet, only that one.
                ((Excel.Range)Books.Sheet(book, "Druckeinstellungen").Cells[8, 3]).Value2 = "Kasse";
                Assert.True(Ui.Run(() => dokument.Drucken(Books.Sheet(book, "02.2025"))));
                Assert.Equal("Muster GmbH|Kasse|&D|Stand: Muster GmbH|Seite &P von &N|", HeaderFooter(Books.Sheet(book, "02.2025")));
                // 03.2025 keeps the earlier &A, which shows that the second call changed only
                // 02.2025.
                Assert.Equal("&A", Books.Sheet(book, "03.2025").PageSetup.CenterHeader);
                // The report preparation of older books is retired.
                Ui.Run(() => new KweBericht().SetupHeaderFoorter(), user => Assert.Contains("nicht mehr unterstützt", user.Answer()));
            }
        }

        [Fact]
        public void AktualisierenMakesAnUpdatedWorkbookWithTheDataCarriedOver()
        {
            using (new TestStore())
            {
                Excel.Workbook book = Books.Create(Books.Kasse());
                // ToolStand 42 marks an older build; the updated copy must read 43 below.
                Books.Setting(book, "ToolStand").Value2 = 42;
                // A book without master data is not updated: nothing is asked, no book is made.
                Books.Setting(book, "Angelegt").Value2 = false;
                Assert.Equal(0, Ui.Run(() => new Manager().Aktualisieren(book)));
                // Any running Excel application other than the book's own would hold a newly made
                // book, so none may exist.
                Assert.Empty(Excel.Application.Running.ToList().Where(a => a != book.Application));
                Books.Setting(book, "Angelegt").Value2 = true;
                // A booking is put in row 13 so that the carry-over can be checked in the new
                // workbook.
                Excel.Worksheet sheet = Books.Sheet(book, "01.2025");
                ((Excel.Range)sheet.Cells[13, 5]).Value2 = 100.5;
                ((Excel.Range)sheet.Cells[13, 13]).Value2 = "15.01.";
                ((Excel.Range)sheet.Cells[13, 18]).Value2 = "Einnahme";
                int result = Ui.Run(() => new KWEDokument { XlWorkbook = book }.Aktualisieren(true), user =>
                {
                    Assert.Contains("mit einer älteren Programmversion erstellt", user.Answer("Yes"));
                    Form form = user.Wait("JahresDatenUebernahmeView");
                    // rbDatenuebernahme chooses carrying the data over into the new book.
                    user.Click(form, "rbDatenuebernahme");
                    user.Click(form, "btOk");
                    Assert.StartsWith("Die Übernahme wurde erfolgreich abgeschlossen.", user.Answer());
                });

                Assert.Equal(0, result);
                // The updated book opens in its own Excel application and is found as the only
                // workbook outside the original book's application.
                Excel.Workbook updated = Excel.Application.Running.ToList().Where(a => a != book.Application)
                    .SelectMany(a => a.Workbooks.Cast<Excel.Workbook>()).Single();
                Assert.Equal(43d, Convert.ToDouble(Books.Setting(updated, "ToolStand").Value2));
                Assert.Equal("Muster GmbH", Books.Setting(updated, "MName").Value2);
                // The booking's amount, date and text arrive unchanged in row 13 of 01.2025.
                Assert.Equal(new[] { "100.5", "15.01.", "Einnahme" }, Books.Cells(Books.Sheet(updated, "01.2025"), 13, 5, 13, 18));
                // A current book needs no update: a silent call asks nothing.
                Assert.Equal(0, Ui.Run(() => new KWEDokument { XlWorkbook = updated }.Aktualisieren(true)));
                // Only the one updated application is running, so no further book was made.
                Assert.Single(Excel.Application.Running.ToList().Where(a => a != book.Application));
            }
        }

        // Checked|Enabled of each check box.
        private static string States(User user, Form form, params string[] names) =>
            string.Join(" ", user.On(form, () => names.Select(n => User.Find<CheckBox>(form, n)).Select(c => c.Checked + "|" + c.Enabled).ToArray()));

        /// <summary>
        /// This reads each named control's Text on the form, in the order given.
        /// </summary>
        private static string[] Texts(User user, Form form, params string[] names) =>
            user.On(form, () => names.Select(n => User.Find(form, n).Text).ToArray());

        // The text of the control once it shows what is expected (a message's button returns before the dialog goes on).
        private static string Eventually(User user, Form form, string name, string expected)
        {
            // Polls up to 50 times, 100 ms apart (about five seconds), and returns the last text
            // read, so on a timeout the caller's equality assertion fails showing the text seen.
            string text = null;
            for (int i = 0; i < 50 && (text = Texts(user, form, name)[0]) != expected; i++)
                System.Threading.Thread.Sleep(100);
            return text;
        }

        private static string HeaderFooter(Excel.Worksheet sheet)
        {
            // Empty fields are kept in the join, so a sheet with nothing set reads |||||.
            Excel.PageSetup page = sheet.PageSetup;
            return string.Join("|", page.LeftHeader, page.CenterHeader, page.RightHeader, page.LeftFooter, page.CenterFooter, page.RightFooter);
        }
    }
}
