using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Torderel.Framework.Diagnostics;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Server;
using Xunit;

namespace Torderel.SolvaVel.Tests.Jobs.Texts
{
    using Excel = Microsoft.Office.Interop.Excel;

    /// <summary>
    /// Ausgabe (J21) and Zählprotokoll (J22) as the cash book's macros call them. Booking columns of the cash book
    /// (GoBD): E Einnahmen, F Ausgaben, J Gegenkonto, M Datum, R Text, from row 13; the report workbook's sheet
    /// "Kasse" has the same layout.
    /// </summary>
    public class AusgabeTests
    {
        [Fact]
        public void AusgabeMakesADayReportWorkbookFromTheReportTemplate()
        {
            using (new TestStore())
            {
                Excel.Workbook book = Booked(Books.Create(Books.Kasse()));
                Excel.Worksheet sheet = Books.Sheet(book, "01.2025");
                Book(sheet, 15, "18.01.", 10, "8400", "Nachtrag"); // rows stay in the order booked
                Excel.Workbook report = null;
                bool done = Ui.Run(() => new Manager().Output(sheet), user =>
                {
                    Form form = user.Wait("PrintView");
                    user.Click(form, "Bericht erstellen");
                    user.Click(form, "Tagesbericht");
                    // The day of the latest booking is proposed.
                    Assert.Equal(new[] { new DateTime(2025, 1, 20), new DateTime(2025, 1, 20) },
                        user.On(form, () => new[] { "dtpVon", "dtpBis" }.Select(n => ((DateTimePicker)User.Find(form, n)).Value.Date).ToArray()));
                    user.On(form, () => ((DateTimePicker)User.Find(form, "dtpVon")).Value = ((DateTimePicker)User.Find(form, "dtpBis")).Value = new DateTime(2025, 1, 15));
                    user.Click(form, "btOk");
                    Assert.StartsWith("Die Kopf- und Fußzeilen", user.Answer()); // no macro SetupHeaderFooter in the stand-in
                    Assert.StartsWith("Der Tagesbericht wurde erstellt", user.Answer());
                });

                Assert.True(done);
                report = Opened().Single(w => w != book);
                Assert.StartsWith("DvKaWaBericht2", report.Name); // the GoBD template
                Assert.Equal(new[] { "Kasse", "Grafik", "Druckeinstellungen", "Eintragungen" }, Books.SheetNames(report));
                Assert.Equal(new[] { "Tagesbericht", "15.01.2025" }, Names(report, "BerichtInfo", "BerichtZeitraum"));
                Excel.Worksheet kasse = Books.Sheet(report, "Kasse");
                Assert.Equal(new[] { "100", "8400", "Einnahme" }, Books.Cells(kasse, 13, 5, 10, 18));
                Assert.Equal("", Books.Cells(kasse, 14, 18)[0]); // the booking of the 20th lies outside the day
            }
        }

        [Fact]
        public void MonthReportCoversTheMonthFromItsPageAndTheNextYearReportTheFiscalYear()
        {
            using (new TestStore())
            {
                Excel.Workbook book = Booked(Books.Create(Books.Kasse()));
                // On the February page: a late January booking (belongs to January) and a February one.
                Book(Books.Sheet(book, "02.2025"), 13, "31.01.", 20, "4210", "Miete Januar");
                Book(Books.Sheet(book, "02.2025"), 14, "05.02.", 30, "4910", "Porto");
                Excel.Worksheet sheet = Books.Sheet(book, "01.2025");

                Excel.Worksheet month = Report(sheet, "Monatsbericht", "01.01.2025 - 31.01.2025", "Monatsbericht", "Gesamter Monat");
                Assert.Equal(new[] { "Einnahme", "Bürobedarf", "Miete Januar", "" }, Enumerable.Range(13, 4).Select(r => Books.Cells(month, r, 18)[0]));
                // GoBD: the rows are numbered anew in Lfd. Nr.; Status keeps its own values.
                Assert.Equal(new[] { "1|", "2|", "3|", "|" }, Enumerable.Range(13, 4).Select(r => string.Join("|", Books.Cells(month, r, 2, 4))));
                Excel.Worksheet year = Report(sheet, "Jahresbericht", "01.01.2025 - 31.12.2025", "Bewegungsliste des Wirtschaftsjahres");
                Assert.Equal(new[] { "Einnahme", "Bürobedarf", "Miete Januar", "Porto" }, Enumerable.Range(13, 4).Select(r => Books.Cells(year, r, 18)[0]));
            }
        }

        [Fact]
        public void PrintChoicesGoToTheBookMacrosWhichTheStandInCannotRun()
        {
            using (new TestStore())
            using (var trace = new TraceFile())
            {
                Excel.Workbook book = Booked(Books.Create(Books.Kasse()));
                Excel.Worksheet sheet = Books.Sheet(book, "01.2025");
                // The entry page goes to the macro ErfassungsseiteDrucken; its failure reaches the macro's caller.
                Assert.Throws<SolvaVelException>(() => Ui.Run(() => new Manager().Output(sheet), user =>
                {
                    Form form = user.Wait("PrintView");
                    user.Click(form, "Aktuelle Erfassungsseite drucken");
                    user.Click(form, "btOk");
                }));
                Assert.Contains("'" + book.Name + "'!ErfassungsseiteDrucken", trace.Text);

                // On the count sheet only the count print is offered; its failure is shown and Output reports it.
                Excel.Worksheet zaehl = Books.Sheet(book, "Zählprotokoll");
                ((Excel.Range)zaehl.Cells[6, 2]).Value2 = new DateTime(2025, 1, 15);
                bool printed = Ui.Run(() => new Manager().Output(zaehl), user =>
                {
                    Form form = user.Wait("PrintView");
                    Assert.Equal("Zählprotokoll drucken", form.Text);
                    user.Click(form, "Zählprotokoll eines Tages");
                    user.Click(form, "btOk");
                    user.Answer();
                });
                Assert.False(printed);
                Assert.Contains("'" + book.Name + "'!ZaehlprotokollDrucken", trace.Text);
            }
        }

        [Fact]
        public void ZaehlprotokollWritesTheCountsPerDenomination()
        {
            using (new TestStore())
            {
                Excel.Workbook book = Books.Create(Books.Kasse());
                Excel.Worksheet sheet = Books.Sheet(book, "Zählprotokoll");
                Ui.Run(() => new KweBericht().Zaehlprotokoll(false, sheet.Range["B6"]), user =>
                {
                    Form form = user.Wait("ZaehlprotokollView");
                    user.Press(form, "btNew");
                    Form picker = user.Wait("ZaehlprotokollDateTimePicker");
                    user.On(picker, () =>
                    {
                        var calendar = (MonthCalendar)User.Find(picker, "monthCalendar1");
                        calendar.SetDate(new DateTime(2025, 1, 15));
                        // A click on a day confirms it.
                        typeof(MonthCalendar).GetMethod("OnDateSelected", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                            .Invoke(calendar, new object[] { new DateRangeEventArgs(calendar.SelectionStart, calendar.SelectionStart) });
                        return 0;
                    });
                    Assert.True(System.Threading.SpinWait.SpinUntil(() => user.On(form, () => User.Find(form, "cbDatum").Text == "15.01.2025"), 10000));
                    user.Type(form, "txtName", "Meier");
                    user.Type(form, "txtAnzahl0", "7");   // 0,01 €
                    user.Type(form, "txtAnzahl10", "3");  // 20 €
                    Assert.Equal("60,07 €", user.On(form, () => User.Find(form, "lblGesamtsumme").Text));
                    user.Click(form, "btOk");
                });

                sheet = Books.Sheet(book = Books.Reopen(book), "Zählprotokoll");
                Assert.Equal(new DateTime(2025, 1, 15), DateTime.FromOADate((double)((Excel.Range)sheet.Cells[6, 2]).Value2));
                Assert.Equal(new[] { "7", "0", "3", "0", "Meier" }, Books.Cells(sheet, 6, 3, 4, 13, 17, 19));
            }
        }

        // Two January bookings on the January page.
        private static Excel.Workbook Booked(Excel.Workbook book)
        {
            Excel.Worksheet sheet = Books.Sheet(book, "01.2025");
            Book(sheet, 13, "15.01.", 100, "8400", "Einnahme");
            Book(sheet, 14, "20.01.", -39.9, "4930", "Bürobedarf");
            return book;
        }

        private static void Book(Excel.Worksheet sheet, int row, string date, double amount, string gegenkonto, string text)
        {
            ((Excel.Range)sheet.Cells[row, amount > 0 ? 5 : 6]).Value2 = Math.Abs(amount);
            ((Excel.Range)sheet.Cells[row, 10]).Value2 = gegenkonto;
            ((Excel.Range)sheet.Cells[row, 13]).Value2 = date;
            ((Excel.Range)sheet.Cells[row, 18]).Value2 = text;
        }

        // Makes the report chosen by the dialog's option captions and returns its sheet "Kasse", checking its names.
        private static Excel.Worksheet Report(Excel.Worksheet sheet, string info, string zeitraum, params string[] options)
        {
            Ui.Run(() => new Manager().Output(sheet), user =>
            {
                Form form = user.Wait("PrintView");
                user.Click(form, "Bericht erstellen");
                Array.ForEach(options, option => user.Click(form, option));
                user.Click(form, "btOk");
                user.Answer();
                user.Answer();
            });
            Excel.Workbook report = Opened().Last();
            Assert.Equal(new[] { info, zeitraum }, Names(report, "BerichtInfo", "BerichtZeitraum"));
            return Books.Sheet(report, "Kasse");
        }

        // The workbooks open in the Excel instances (the report opens in an Excel of its own).
        internal static Excel.Workbook[] Opened() => Excel.Application.Running.SelectMany(a => a.Workbooks.Cast<Excel.Workbook>()).ToArray();

        private static string[] Names(Excel.Workbook workbook, params string[] names) =>
            names.Select(n => Convert.ToString((object)Books.Sheet(workbook, "Eintragungen").Range[n].Value2)).ToArray();


        /// <summary>Records the errors the program traces (a failed macro call among them) in a file for one test.</summary>
        internal sealed class TraceFile : IDisposable
        {
            private readonly string file = Path.GetTempFileName();
            private readonly string previousFile = Tracer.TraceManager.LogFile;
            private readonly Level previousLevel = Tracer.TraceManager.TraceLevel;

            public TraceFile()
            {
                Tracer.TraceManager.LogFile = file;
                Tracer.TraceManager.TraceLevel = Level.Error;
            }

            public string Text => File.ReadAllText(file);

            public void Dispose()
            {
                Tracer.TraceManager.LogFile = previousFile;
                Tracer.TraceManager.TraceLevel = previousLevel;
                File.Delete(file);
            }
        }
    }
}
