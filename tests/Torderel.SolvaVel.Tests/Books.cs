using System;
using System.IO;
using System.Linq;
using Torderel.Framework.ApplicationModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.WorkItemModel;
using Torderel.SolvaVel.Interface;
namespace Torderel.SolvaVel.Tests
{
    using Excel = Microsoft.Office.Interop.Excel;

    /// <summary>
    /// Makes a cash or goods book the way the launcher's Neuanlage does (its INeuanlage work item on the shipped
    /// template, into the active data path of the test's store) and hands it on open in the Excel stand-in.
    /// </summary>
    public static class Books
    {
        public static Stammdaten Kasse(AnlageTyp typ = AnlageTyp.Kasse) => new Stammdaten
        {
            Typ = typ,
            Berater = 29098,
            Mandant = 1000,
            Name = "Muster GmbH",
            Konto = 1000,
            KtoLaenge = 4,
            Verrechnungskonto = 1360,
            Saldo = 500m,
            Waehrung = "EUR",
            WjBeginn = new DateTime(2025, 1, 1),
            WjEnde = new DateTime(2025, 12, 31),
            Land = LandEnum.Deutschland,
        };

        private static readonly System.Collections.Generic.Dictionary<AnlageTyp, (string Relative, byte[] Content)> Made =
            new System.Collections.Generic.Dictionary<AnlageTyp, (string, byte[])>();

        /// <summary>
        /// Creates the book (once per type and test run; later calls copy it into the test's store) and returns it
        /// saved and open in a new Excel stand-in.
        /// </summary>
        public static Excel.Workbook Create(Stammdaten stammdaten)
        {
            string store = System.Environment.GetEnvironmentVariable("TORDEREL_CONFIGDB");
            if (Made.TryGetValue(stammdaten.Typ, out var made))
            {
                string copy = Path.Combine(store, made.Relative);
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.WriteAllBytes(copy, made.Content);
                return new Excel.Application().Workbooks.Open(copy);
            }
            string file = Ui.Run(() =>
            {
                using (var host = new Host())
                {
                    var neuanlage = (INeuanlage)host.Root.Services.Get<IWorkItemManager>(true).GetWorkItem(host.Root, typeof(INeuanlage));
                    neuanlage.NeuanlageStammdaten = stammdaten;
                    ((UIWorkItem)neuanlage).Run();
                    if (!neuanlage.Success)
                        throw new InvalidOperationException("Neuanlage: " + neuanlage.Error);
                    // The user saves the new book with the workbook's own Speichern: a generated name in the data path.
                    dynamic workbook = neuanlage.ContextTarget.Workbook;
                    var dokument = new Torderel.SolvaVel.Server.KWEDokument { XlWorkbook = workbook };
                    if (dokument.Speichern(false) != dokument.FILESAVE_OK)
                        throw new InvalidOperationException("Speichern: " + dokument.LastError);
                    string name = workbook.FullName;
                    workbook.Application.Quit();
                    return name;
                }
            }, user => user.Answer("Yes")); // the test's data path lies outside 'Dokumente': save there all the same
            Assert(File.Exists(file), file);
            Made[stammdaten.Typ] = (file.Substring(store.Length + 1), File.ReadAllBytes(file));
            return new Excel.Application().Workbooks.Open(file);
        }

        /// <summary>Saves, closes and opens the workbook again, as a user reopening the file.</summary>
        public static Excel.Workbook Reopen(Excel.Workbook workbook)
        {
            string file = workbook.FullName;
            Excel.Application excel = workbook.Application;
            workbook.Save();
            workbook.Close(false);
            return excel.Workbooks.Open(file);
        }

        public static Excel.Worksheet Sheet(Excel.Workbook workbook, string name) => (Excel.Worksheet)workbook.Worksheets[name];

        /// <summary>The value cell beside a label of the sheet "Eintragungen" (labels in column B, values in C).</summary>
        public static Excel.Range Setting(Excel.Workbook workbook, string label)
        {
            Excel.Worksheet sheet = Sheet(workbook, "Eintragungen");
            Excel.Range found = sheet.Columns[2].Find(label, LookAt: 1);
            return (Excel.Range)sheet.Cells[found.Row, 3];
        }

        /// <summary>The values of the cells of a row, as invariant text.</summary>
        public static string[] Cells(Excel.Worksheet sheet, int row, params int[] columns) =>
            columns.Select(c => Convert.ToString((object)((Excel.Range)sheet.Cells[row, c]).Value2, System.Globalization.CultureInfo.InvariantCulture)).ToArray();

        public static string[] SheetNames(Excel.Workbook workbook) =>
            workbook.Worksheets.Cast<Excel.Worksheet>().Where(s => s.Visible == Excel.XlSheetVisibility.xlSheetVisible).Select(s => s.Name).ToArray();

        private static void Assert(bool condition, string what)
        {
            if (!condition)
                throw new InvalidOperationException("missing: " + what);
        }

        /// <summary>The headless host the add-in starts, over the application folder's catalogue.</summary>
        private sealed class Host : Application<UIWorkItem>, IDisposable
        {
            public Host() { Init(); }

            public UIWorkItem Root => RootWorkItem;

            protected override void Start() { }

            public void Dispose() => Terminate();
        }
    }
}
