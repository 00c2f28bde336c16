/*
 * Checks the Excel access service against a real Excel through COM interop. The first test reads a
 * settings object from the labelled Eintragungen sheet and writes it back. The second test uses a
 * sheet wrapper that writes booking rows and a border, then saves and reopens the book. Both run
 * inside a TestStore and a ServiceHost, so German culture is in effect.
 */
using System;
using System.IO;
using Microsoft.Office.Interop.Excel;
using Torderel.Framework.PresentationModel;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.DataObjects;
using Torderel.SolvaVel.Tests.Business;
using Xunit;

namespace Torderel.SolvaVel.Tests.ExcelAccess
{
    public class ExcelAccessTests
    {
        [Fact]
        public void WorkbookSettingsAreReadFromEintragungenAndWrittenBack()
        {
            using (new TestStore())
            using (var host = new ServiceHost())
            {
                var service = host.Get<IExcelAccessService>();
                var workItem = host.Root.WorkItems.AddNew<UIWorkItem>();
                // Starts a new Excel instance with a new workbook. The added sheet is named
                // Eintragungen so the reader finds its labels there.
                Workbook wb = new Application().Workbooks.Add();
                Worksheet ws = wb.Worksheets.Add();
                ws.Name = "Eintragungen";
                // Labels in column B, values in C (ExcelSheet StartColumn 1); the last row of the sheet is read as well.
                ws.Range["B1:C8"].Value = new object[,]
                {
                    { "ToolKasse", true }, { "ToolVersion", "Version 3" }, { "KtoLänge", 5 }, { "MNR", 12345 },
                    { "WJBeginn", new DateTime(2024, 7, 1) }, { "KtoSaldoStart", 100.5 }, { "EingabeWährung", "EUR" }, { "MName", "Ende" }
                };

                // Labels spelled with umlauts (KtoLänge, EingabeWährung) fill properties spelled
                // with ae. Excel's numbers come back converted to int, long and decimal.
                var settings = service.ReadExcelBusinessObject<WorkbookSettings>(wb, workItem);
                Assert.True(settings.ToolKasse);
                Assert.Equal("Version 3", settings.ToolVersion);
                Assert.Equal(5, settings.KtoLaenge);
                Assert.Equal(12345L, settings.MNR);
                Assert.Equal(new DateTime(2024, 7, 1), settings.WJBeginn);
                Assert.Equal(100.5m, settings.KtoSaldoStart);
                Assert.Equal("EUR", settings.EingabeWaehrung);
                Assert.Equal("Ende", settings.MName);
                // BNR has no label on the sheet, so it stays null.
                Assert.Null(settings.BNR);

                // ToolVersion is changed as well, but C2 keeps its old text afterwards, so that
                // property is not written back.
                settings.MNR = 999;
                settings.KtoLaenge = 4;
                settings.ToolVersion = "read-only";
                service.WriteBusinessObject(settings, wb, workItem);
                // Excel returns numbers as double, hence 999d and 4d. Each value lands in column C
                // on its label's row: MNR in row 4, KtoLänge in row 3.
                Assert.Equal(999d, ws.Range["C4"].Value);
                Assert.Equal(4d, ws.Range["C3"].Value);
                Assert.Equal("Version 3", ws.Range["C2"].Value);
            }
        }

        [Fact]
        public void BookingRowWrittenBySheetWrapperSurvivesSaveAndReopen()
        {
            using (var store = new TestStore())
            using (var host = new ServiceHost())
            using (var excel = host.Get<IExcelAccessService>().CreateExcelLegacyWrapper(host.Root))
            {
                excel.GetApplication();
                var wb = excel.NewWorkbook();
                using (var sheet = excel.AddNewSheet("01.2024", wb))
                {
                    // On the new sheet the search from start row 5 finds nothing and gives 5 - 1 =
                    // 4. GetData gives null when there is no data.
                    Assert.Equal(4, sheet.LastUsedRow(5, 3));
                    Assert.Null(sheet.GetData(false, 5, 3));
                    sheet.SetValue2Data(false, 5, 1, new object[,] { { "15.01.2024", "Einnahme", 12.5 } });
                    // Rows 5 and 6 each get one block of three cells: date, text and amount.
                    sheet.SetValue2Data(false, 6, 1, new object[,] { { "16.01.2024", "Porto", -3.9 } });
                    sheet.SetBorderLineStyle("B4:B10", 10, 1);
                    Assert.Equal(6, sheet.LastUsedRow(5, 3));
                    // Nothing is used from row 8 downwards, so the result is 8 - 1 = 7.
                    Assert.Equal(7, sheet.LastUsedRow(8, 3));
                }

                var file = Path.Combine(store.Folder, "Kasse 2024.xlsm");
                excel.SaveWorkbookAs(file, wb);
                excel.CloseWorkbook(wb, false);
                var reopened = excel.OpenWorkbook(new Settings(), file, true);
                using (var sheet = excel.FindSheet("01.2024", reopened))
                {
                    var data = sheet.GetData(false, 5, 3);
                    // GetData returns a 1-based array as Excel does: two rows of three cells, with
                    // the text of the first row at [1, 2] and the amount of the second at [2, 3].
                    Assert.Equal(2, data.GetLength(0));
                    Assert.Equal("Einnahme", data[1, 2]);
                    Assert.Equal(-3.9, data[2, 3]);
                    // The border set on B4:B10 survives the reopen: the right edge of B7 keeps
                    // line style 1.
                    Assert.Equal(1, ((Worksheet)((dynamic)reopened).Worksheets["01.2024"]).Range["B7"].Borders[XlBordersIndex.xlEdgeRight].LineStyle);
                }
                // FindSheet gives null for a sheet name that does not exist, without throwing.
                Assert.Null(excel.FindSheet("02.2024", reopened));
            }
        }
    }
}
