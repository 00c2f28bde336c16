// Stand-in for the Excel host: a worksheet with its page setup and shapes.
using System;
using System.Collections;
using System.Linq;
using System.Runtime.InteropServices;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public class Worksheet
    {
        internal const int MaxRows = 1048576, MaxColumns = 16384;
        internal readonly IXLWorksheet X;
        internal Range Selection;

        internal Worksheet(Workbook workbook, IXLWorksheet x)
        {
            Parent = workbook;
            X = x;
            Selection = new Range(this, 1, 1, 1, 1);
        }

        public Workbook Parent { get; }
        public Application Application => Parent.Application;

        public string Name
        {
            get => X.Name;
            set { X.Name = value; Parent.Changed(); }
        }

        public Range Cells => new Range(this, 1, 1, MaxRows, MaxColumns);

        // ws.Range[...] is Excel's Worksheet.Range(Cell1, Cell2): the whole sheet, indexed by address, name or two cells.
        public Range Range => Cells;

        public Range Rows => Cells.Rows;
        public Range Columns => Cells.Columns;

        public Range UsedRange
        {
            get
            {
                var used = X.RangeUsed(XLCellsUsedOptions.Contents | XLCellsUsedOptions.NormalFormats);
                return used == null ? new Range(this, 1, 1, 1, 1) : Of(used);
            }
        }

        // XlSheetVisibility; True and False are taken as Excel takes them.
        public dynamic Visible
        {
            get => X.Visibility == XLWorksheetVisibility.Visible ? XlSheetVisibility.xlSheetVisible
                : X.Visibility == XLWorksheetVisibility.Hidden ? XlSheetVisibility.xlSheetHidden : XlSheetVisibility.xlSheetVeryHidden;
            set
            {
                int v = value is bool b ? (b ? -1 : 0) : Convert.ToInt32(value);
                X.Visibility = v == 0 ? XLWorksheetVisibility.Hidden : v == 2 ? XLWorksheetVisibility.VeryHidden : XLWorksheetVisibility.Visible;
                Parent.Changed();
            }
        }

        public bool ProtectContents => X.IsProtected;

        public void Protect([Optional] object Password, [Optional] object DrawingObjects, [Optional] object Contents,
            [Optional] object Scenarios, [Optional] object UserInterfaceOnly)
        {
            // Only Password is used: DrawingObjects, Contents, Scenarios and UserInterfaceOnly are
            // ignored, whereas Excel applies them; for example, with UserInterfaceOnly True, Excel
            // still lets code change the protected sheet.
            if (X.IsProtected) return;
            var password = Xl.IsMissing(Password) ? "" : Password.ToString();
            if (password.Length == 0) X.Protect(); else X.Protect(password);
            Parent.Changed();
        }

        public void Unprotect([Optional] object Password)
        {
            if (!X.IsProtected) return;
            try
            {
                X.Unprotect(Xl.IsMissing(Password) ? "" : Password.ToString());
            }
            catch (Exception e) when (!(e is COMException))
            {
                throw Xl.Error("The password you supplied is not correct.");
            }
            Parent.Changed();
        }

        public void Activate()
        {
            Parent.ActiveSheet = this;
            Parent.Activate();
        }

        // ClosedXML evaluates formulas whenever their value is read, so there is nothing left to calculate.
        public void Calculate()
        {
        }

        public PageSetup PageSetup => new PageSetup(this);

        public Shapes Shapes => new Shapes(this);

        internal Range Of(IXLRangeBase range)
        {
            var a = range.RangeAddress;
            return new Range(this, a.FirstAddress.RowNumber, a.FirstAddress.ColumnNumber, a.LastAddress.RowNumber, a.LastAddress.ColumnNumber);
        }

        // Cell1 of Range(Cell1, Cell2): a range, a defined name, or an address taken relative to origin.
        internal Range Resolve(object cell, Range origin)
        {
            if (cell is Range range && range.Sheet == this) return range;
            var text = (cell as string ?? "").Trim();
            var name = X.DefinedNames.Contains(text) ? X.DefinedNames.DefinedName(text)
                : Parent.X.DefinedNames.Contains(text) ? Parent.X.DefinedNames.DefinedName(text) : null;
            if (name != null)
            {
                var target = name.Ranges.FirstOrDefault();
                if (target == null || target.Worksheet != X) throw Xl.Error("Method 'Range' of object '_Worksheet' failed");
                return Of(target);
            }
            IXLRangeAddress a;
            try
            {
                a = X.Range(text).RangeAddress;
            }
            catch (Exception)
            {
                throw Xl.Error("Method 'Range' of object '_Worksheet' failed");
            }
            return new Range(this, origin.R1 - 1 + a.FirstAddress.RowNumber, origin.C1 - 1 + a.FirstAddress.ColumnNumber,
                origin.R1 - 1 + a.LastAddress.RowNumber, origin.C1 - 1 + a.LastAddress.ColumnNumber);
        }
    }

    // Headers and footers, kept in the sheet's page setup and so saved with the workbook (the same text on every page).
    public class PageSetup
    {
        private readonly Worksheet sheet;

        internal PageSetup(Worksheet sheet)
        {
            this.sheet = sheet;
        }

        public string LeftHeader { get => Get(sheet.X.PageSetup.Header.Left); set => Set(sheet.X.PageSetup.Header.Left, value); }
        public string CenterHeader { get => Get(sheet.X.PageSetup.Header.Center); set => Set(sheet.X.PageSetup.Header.Center, value); }
        public string RightHeader { get => Get(sheet.X.PageSetup.Header.Right); set => Set(sheet.X.PageSetup.Header.Right, value); }
        public string LeftFooter { get => Get(sheet.X.PageSetup.Footer.Left); set => Set(sheet.X.PageSetup.Footer.Left, value); }
        public string CenterFooter { get => Get(sheet.X.PageSetup.Footer.Center); set => Set(sheet.X.PageSetup.Footer.Center, value); }
        public string RightFooter { get => Get(sheet.X.PageSetup.Footer.Right); set => Set(sheet.X.PageSetup.Footer.Right, value); }

        private static string Get(IXLHFItem item) => item.GetText(XLHFOccurrence.OddPages);

        private void Set(IXLHFItem item, string value)
        {
            item.Clear();
            if (!string.IsNullOrEmpty(value))
                item.AddText(value);
            sheet.Parent.Changed();
        }
    }

    // The drawing objects of a sheet; the stand-in has only the boxes of cell comments.
    public class Shapes : IEnumerable
    {
        private readonly Worksheet sheet;

        internal Shapes(Worksheet sheet)
        {
            this.sheet = sheet;
        }

        public int Count => sheet.X.CellsUsed(XLCellsUsedOptions.Comments).Count();

        public IEnumerator GetEnumerator() =>
            sheet.X.CellsUsed(XLCellsUsedOptions.Comments).Select(c => new CommentClass(sheet, c).Shape).ToList().GetEnumerator();
    }

    public class Shape
    {
        internal Shape(string name, int type, TextFrame textFrame)
        {
            Name = name;
            Type = type;
            TextFrame = textFrame;
        }

        public string Name { get; set; }
        public int Type { get; }
        public string AlternativeText { get; set; } = "";
        public int Visible { get; set; }
        public float Top { get; set; }
        public float Height { get; set; }
        public float Width { get; set; }
        public TextFrame TextFrame { get; }
    }

    public class TextFrame
    {
        private readonly Font font;

        internal TextFrame(Font font)
        {
            this.font = font;
        }

        public bool AutoSize { get; set; } = true;

        /// <summary>
        /// Start and Length are ignored and the font given covers the whole comment; in Excel they
        /// pick the span of characters that the Font then applies to.
        /// </summary>
        public Characters Characters([Optional] object Start, [Optional] object Length) => new CharactersClass(font);
    }
}
