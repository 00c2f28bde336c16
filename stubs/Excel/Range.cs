// Stand-in for the Excel host: a rectangular range of cells on one worksheet.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public class Range
    {
        internal readonly Worksheet Sheet;
        internal readonly int R1, C1, R2, C2;
        private readonly char unit; // 'c' cells, 'r' rows, 'k' columns: what Count and a single index count

        internal Range(Worksheet sheet, int row1, int column1, int row2, int column2, char unit = 'c')
        {
            R1 = Math.Min(row1, row2); R2 = Math.Max(row1, row2);
            C1 = Math.Min(column1, column2); C2 = Math.Max(column1, column2);
            if (R1 < 1 || C1 < 1 || R2 > Worksheet.MaxRows || C2 > Worksheet.MaxColumns)
            {
                throw Xl.Error("Application-defined or object-defined error.");
            }
            Sheet = sheet;
            this.unit = unit;
        }

        internal IXLRange XR => Sheet.X.Range(R1, C1, R2, C2);
        internal IXLCell First => Sheet.X.Cell(R1, C1);

        public Application Application => Sheet.Application;
        public Worksheet Parent => Sheet;
        public Worksheet Worksheet => Sheet;
        public int Row => R1;
        public int Column => C1;
        public int Count => unit == 'r' ? R2 - R1 + 1 : unit == 'k' ? C2 - C1 + 1 : checked((R2 - R1 + 1) * (C2 - C1 + 1));
        public Range Cells => new Range(Sheet, R1, C1, R2, C2);
        public Range Rows => new Range(Sheet, R1, C1, R2, C2, 'r');
        public Range Columns => new Range(Sheet, R1, C1, R2, C2, 'k');
        public Range EntireRow => new Range(Sheet, R1, 1, R2, Worksheet.MaxColumns, 'r');
        public Range EntireColumn => new Range(Sheet, 1, C1, Worksheet.MaxRows, C2, 'k');

        // Item(RowIndex, ColumnIndex), counted from the top left cell; given an address, a name or
        // ranges it is Range(Cell1, Cell2), so that both Cells[r, c] and Range["A1"] index a Range.
        public Range this[object RowIndex, [Optional] object ColumnIndex]
        {
            get
            {
                if (RowIndex is string || RowIndex is Range) return get_Range(RowIndex, ColumnIndex);
                int i = Convert.ToInt32(RowIndex) - 1;
                if (!Xl.IsMissing(ColumnIndex))
                {
                    int j = (ColumnIndex is string letters ? Xl.ColumnNumber(letters) : Convert.ToInt32(ColumnIndex)) - 1;
                    return new Range(Sheet, R1 + i, C1 + j, R1 + i, C1 + j);
                }
                if (unit == 'r') return new Range(Sheet, R1 + i, C1, R1 + i, C2);
                if (unit == 'k') return new Range(Sheet, R1, C1 + i, R2, C1 + i);
                int width = C2 - C1 + 1;
                return new Range(Sheet, R1 + i / width, C1 + i % width, R1 + i / width, C1 + i % width);
            }
        }

        public Range get_Range(object Cell1, [Optional] object Cell2)
        {
            var a = Sheet.Resolve(Cell1, this);
            if (Xl.IsMissing(Cell2)) return a;
            var b = Sheet.Resolve(Cell2, this);
            return new Range(Sheet, Math.Min(a.R1, b.R1), Math.Min(a.C1, b.C1), Math.Max(a.R2, b.R2), Math.Max(a.C2, b.C2));
        }

        // One cell gives its value, more give object[,] with bounds starting at 1; both can be set.
        public dynamic Value
        {
            get => Read(c => Xl.Get(c, true));
            set => Write(value, false);
        }

        public dynamic Value2
        {
            get => Read(c => Xl.Get(c, false));
            set => Write(value, false);
        }

        public dynamic Formula
        {
            get => Read(c => Xl.FormulaOf(c, false));
            set => Write(value, false);
        }

        public dynamic FormulaR1C1
        {
            get => Read(c => Xl.FormulaOf(c, true));
            set => Write(value, true);
        }

        public object Locked
        {
            get => First.Style.Protection.Locked;
            set => Format(s => s.Protection.Locked, (s, locked) => s.Protection.Locked = locked, Convert.ToBoolean(value));
        }

        public Interior Interior => new Interior(this);

        public Font Font => new FontClass(() => First.Style.Font.Bold, bold => Format(s => s.Font.Bold, (s, b) => s.Font.Bold = b, bold));

        public Borders Borders => new BordersClass(this);

        public Comment Comment => First.HasComment ? new CommentClass(Sheet, First) : null;

        public Comment AddComment([Optional] object Text)
        {
            if (First.HasComment) throw Xl.Error("Application-defined or object-defined error.");
            First.CreateComment();
            var comment = new CommentClass(Sheet, First);
            if (!Xl.IsMissing(Text)) comment.Text(Text);
            Changed();
            return comment;
        }

        // The width of the columns, or null when they differ. As in Excel, width 0 hides the columns and a hidden
        // column reads 0; another width shows them again.
        public dynamic ColumnWidth
        {
            get
            {
                Func<int, double> width = c => Sheet.X.Column(c).IsHidden ? 0 : Sheet.X.Column(c).Width;
                for (int c = C1 + 1; c <= C2; c++)
                {
                    if (width(c) != width(C1)) return null;
                }
                return width(C1);
            }
            set
            {
                var columns = Sheet.X.Columns(C1, C2);
                var width = Convert.ToDouble(value);
                if (width == 0) columns.Hide();
                else { columns.Unhide(); columns.Width = width; }
                Changed();
            }
        }

        // Wildcards * and ?; by rows or columns, forwards or backwards from the cell after After, wrapping round.
        public Range Find(object What, [Optional] object After, [Optional] object LookIn, [Optional] object LookAt,
            [Optional] object SearchOrder, [Optional] object SearchDirection, [Optional] object MatchCase,
            [Optional] object MatchByte, [Optional] object SearchFormat)
        {
            var pattern = Regex.Escape(What.ToString()).Replace(@"\*", ".*").Replace(@"\?", ".");
            var regex = new Regex(Xl.Is(LookAt, 1) ? "^" + pattern + "$" : pattern, MatchCase is true ? RegexOptions.None : RegexOptions.IgnoreCase);
            bool byColumns = Xl.Is(SearchOrder, 2);
            Func<int, int, long> key = (r, c) => byColumns ? (long)c * Worksheet.MaxRows + r : (long)r * Worksheet.MaxColumns + c;
            var start = After as Range ?? this;
            var from = key(start.R1, start.C1);
            var hits = XR.CellsUsed(XLCellsUsedOptions.Contents)
                .Where(c => regex.IsMatch(Xl.FormulaOf(c, false)))
                .Select(c => new { c.Address.RowNumber, c.Address.ColumnNumber, Key = key(c.Address.RowNumber, c.Address.ColumnNumber) })
                .OrderBy(h => h.Key).ToList();
            if (hits.Count == 0) return null;
            var hit = Xl.Is(SearchDirection, 2)
                ? hits.LastOrDefault(h => h.Key < from) ?? hits.Last()
                : hits.FirstOrDefault(h => h.Key > from) ?? hits.First();
            return new Range(Sheet, hit.RowNumber, hit.ColumnNumber, hit.RowNumber, hit.ColumnNumber);
        }

        public void Clear()
        {
            XR.Clear();
            Changed();
        }

        public void ClearContents()
        {
            XR.Clear(XLClearOptions.Contents);
            Changed();
        }

        // Whole rows and columns are removed; other cells move up (or left with Shift xlShiftToLeft).
        public void Delete([Optional] object Shift)
        {
            if (C1 == 1 && C2 == Worksheet.MaxColumns) Sheet.X.Rows(R1, R2).Delete();
            else if (R1 == 1 && R2 == Worksheet.MaxRows) Sheet.X.Columns(C1, C2).Delete();
            else XR.Delete(Xl.Is(Shift, -4159) ? XLShiftDeletedCells.ShiftCellsLeft : XLShiftDeletedCells.ShiftCellsUp);
            Changed();
        }

        public void Select()
        {
            Sheet.Activate();
            Sheet.Selection = this;
        }

        internal void Changed() => Sheet.Parent.Changed();

        // ClosedXML would make every cell of a range it formats; a range reaching down to the last row
        // is formatted through its columns instead, and the cells above it keep their own setting.
        internal void Format<T>(Func<IXLStyle, T> get, Action<IXLStyle, T> set, T value)
        {
            if (R2 < Worksheet.MaxRows)
            {
                set(XR.Style, value);
            }
            else
            {
                var above = R1 == 1 ? new List<Tuple<IXLCell, T>>()
                    : Sheet.X.Range(1, C1, R1 - 1, C2).Cells().Select(c => Tuple.Create(c, get(c.Style))).ToList();
                set(Sheet.X.Columns(C1, C2).Style, value);
                foreach (var cell in above) set(cell.Item1.Style, cell.Item2);
            }
            Changed();
        }

        internal IEnumerable<IXLCell> All()
        {
            for (int r = R1; r <= R2; r++)
                for (int c = C1; c <= C2; c++)
                    yield return Sheet.X.Cell(r, c);
        }

        private object Read(Func<IXLCell, object> get)
        {
            if (R1 == R2 && C1 == C2) return get(First);
            var values = (object[,])Array.CreateInstance(typeof(object), new[] { R2 - R1 + 1, C2 - C1 + 1 }, new[] { 1, 1 });
            foreach (var cell in All())
            {
                values[cell.Address.RowNumber - R1 + 1, cell.Address.ColumnNumber - C1 + 1] = get(cell);
            }
            return values;
        }

        // A two-dimensional array fills the range from its first element on (cells beyond it get #N/A, as in Excel);
        // any other value goes into every cell.
        private void Write(object value, bool r1c1)
        {
            var array = value as object[,];
            foreach (var cell in All())
            {
                int i = cell.Address.RowNumber - R1, j = cell.Address.ColumnNumber - C1;
                Xl.Put(cell, array == null ? value
                    : i < array.GetLength(0) && j < array.GetLength(1) ? array[array.GetLowerBound(0) + i, array.GetLowerBound(1) + j] : "#N/A", r1c1);
            }
            ExpandTables();
            Changed();
        }

        // As Excel's tables do: an entry in the row below a table makes the table take in the rows written, and its
        // calculated columns (the formulas of its last row) fill the cells left empty there.
        private void ExpandTables()
        {
            foreach (var table in Sheet.X.Tables.ToList())
            {
                var a = table.RangeAddress;
                int last = a.LastAddress.RowNumber, left = Math.Max(C1, a.FirstAddress.ColumnNumber), right = Math.Min(C2, a.LastAddress.ColumnNumber);
                if (R1 > last + 1 || R2 <= last || left > right || !Sheet.X.Range(last + 1, left, R2, right).CellsUsed(XLCellsUsedOptions.Contents).Any()) continue;
                var calculated = Sheet.X.Range(last, a.FirstAddress.ColumnNumber, last, a.LastAddress.ColumnNumber).CellsUsed(c => c.HasFormula).ToList();
                table.Resize(Sheet.X.Range(a.FirstAddress.RowNumber, a.FirstAddress.ColumnNumber, R2, a.LastAddress.ColumnNumber));
                foreach (var above in calculated)
                    for (int r = last + 1; r <= R2; r++)
                    {
                        var cell = Sheet.X.Cell(r, above.Address.ColumnNumber);
                        if (!cell.HasFormula && cell.Value.IsBlank) cell.FormulaR1C1 = above.FormulaR1C1;
                    }
            }
        }
    }
}
