// Stand-in for the Excel host: a workbook, its sheets and its window; kept in memory by ClosedXML, read from and saved to .xlsx/.xlsm/.xltx/.xltm files.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public class Workbook
    {
        internal readonly XLWorkbook X;
        private readonly Dictionary<IXLWorksheet, Worksheet> sheets = new Dictionary<IXLWorksheet, Worksheet>();
        private string name;
        private string folder;
        private Window window;

        internal Workbook(Application application, XLWorkbook x, string name, string folder)
        {
            Application = application;
            X = x ?? new XLWorkbook();
            if (X.Worksheets.Count == 0)
            {
                X.AddWorksheet("Sheet1");
            }
            this.name = name;
            this.folder = folder;
            var visible = List.Where(s => s.X.Visibility == XLWorksheetVisibility.Visible).ToList();
            ActiveSheet = visible.FirstOrDefault(s => s.X.TabActive) ?? visible.FirstOrDefault() ?? List.First();
            Saved = true;
        }

        public Application Application { get; }
        public Application Parent => Application;
        public string Name => name;
        public string Path => folder ?? "";
        public string FullName => folder == null ? name : System.IO.Path.Combine(folder, name);
        public Sheets Sheets => new Sheets(this);
        public Sheets Worksheets => Sheets;
        public Names Names => new Names(this);
        public Windows Windows => new Windows(window ?? (window = new Window(this)));
        public Worksheet ActiveSheet { get; internal set; }
        public bool Saved { get; set; }

        internal IEnumerable<Worksheet> List => X.Worksheets.OrderBy(s => s.Position).Select(Wrap);

        public void Activate() => Application.ActiveWorkbook = this;

        // Excel runs the workbook's Auto_Open macro here; the stand-in has no VBA, so there is none to run.
        public void RunAutoMacros(object Which)
        {
        }

        // A workbook never saved goes, as in Excel, under its name into the default folder.
        public void Save()
        {
            SaveAs(folder == null
                ? System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), name + ".xlsx")
                : FullName);
        }

        // The file type follows the extension; a name without one gets the extension of FileFormat.
        public void SaveAs(object Filename, [Optional] object FileFormat)
        {
            var file = System.IO.Path.GetFullPath(Filename.ToString());
            if (!System.IO.Path.HasExtension(file))
            {
                file += Xl.Is(FileFormat, 52) ? ".xlsm" : Xl.Is(FileFormat, 53) ? ".xltm" : Xl.Is(FileFormat, 54) ? ".xltx" : ".xlsx";
            }
            // As Excel, the file keeps which sheet is active, and opens with it.
            foreach (var sheet in X.Worksheets)
            {
                sheet.TabActive = sheet.TabSelected = sheet == ActiveSheet.X;
            }
            X.SaveAs(file);
            name = System.IO.Path.GetFileName(file);
            folder = System.IO.Path.GetDirectoryName(file);
            Saved = true;
        }

        public void Close([Optional] object SaveChanges, [Optional] object Filename, [Optional] object RouteWorkbook)
        {
            // With SaveChanges missing, Excel asks whether to save a changed workbook; this stub
            // closes it without saving.
            if (SaveChanges is bool save && save)
            {
                if (Xl.IsMissing(Filename)) Save(); else SaveAs(Filename);
            }
            Application.Workbooks.Closed(this);
            X.Dispose();
        }

        internal void Changed() => Saved = false;

        internal Worksheet Wrap(IXLWorksheet x)
        {
            if (!sheets.TryGetValue(x, out var sheet))
            {
                sheets[x] = sheet = new Worksheet(this, x);
            }
            return sheet;
        }
    }

    public class Sheets : IEnumerable
    {
        private readonly Workbook workbook;

        internal Sheets(Workbook workbook)
        {
            this.workbook = workbook;
        }

        public int Count => workbook.X.Worksheets.Count;

        public Worksheet this[object Index] => Index is string name
            ? workbook.List.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)) ?? throw Xl.BadIndex()
            : Xl.At(workbook.List.ToList(), Index);

        public IEnumerator GetEnumerator() => workbook.List.ToList().GetEnumerator();

        // As in Excel: a new sheet "SheetN" before the active sheet (or before/after the one given), then active.
        public Worksheet Add([Optional] object Before, [Optional] object After, [Optional] object Count, [Optional] object Type)
        {
            // Count and Type are ignored and one worksheet is added; Excel adds Count sheets of
            // the given Type.
            var position = Before is Worksheet before ? before.X.Position
                : After is Worksheet after ? after.X.Position + 1
                : workbook.ActiveSheet.X.Position;
            var n = 1;
            while (workbook.X.Worksheets.Contains("Sheet" + n)) n++;
            var sheet = workbook.Wrap(workbook.X.Worksheets.Add("Sheet" + n, position));
            sheet.Activate();
            workbook.Changed();
            return sheet;
        }
    }

    public class Windows : IEnumerable
    {
        private readonly Window window;

        internal Windows(Window window)
        {
            this.window = window;
        }

        /// <summary>
        /// Always one window; in Excel a workbook can have more, as made by NewWindow.
        /// </summary>
        public int Count => 1;

        public Window this[object Index] => Xl.At(new[] { window }, Index);

        public IEnumerator GetEnumerator() => new[] { window }.GetEnumerator();
    }

    public class Window
    {
        private readonly Workbook workbook;
        private XlWindowState windowState = XlWindowState.xlNormal;

        internal Window(Workbook workbook)
        {
            this.workbook = workbook;
        }

        /// <summary>
        /// The state is only stored and nothing is shown or resized, unlike Excel, which changes
        /// the window itself.
        /// </summary>
        public dynamic WindowState
        {
            get => windowState;
            set => windowState = (XlWindowState)Convert.ToInt32(value);
        }

        public void Activate() => workbook.Activate();
    }
}
