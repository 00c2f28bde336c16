/*
 * Wraps one Excel worksheet COM object behind ISheetWrapper, turning row/column reads, writes,
 * formatting, comments and protection into interop calls. Most methods fetch short-lived COM
 * objects such as Cells, a cell, a Range, Interior or WorksheetFunction, and pass each to Release
 * when done. Only the worksheet reference stays alive, and Dispose or the finalizer releases it.
 * Bulk reads and writes wrap their work in UnprotectSheet and ProtectSheet, and they reprotect
 * only when they removed the protection themselves. LastUsedRow and LastUsedColumn fill in the
 * open bounds that a -1 argument asks for.
 */
using System;
using System.Runtime.InteropServices;
using Torderel.Framework.Diagnostics;
using Torderel.SolvaVel.Interface;
using Microsoft.Office.Interop.Excel;

namespace Torderel.SolvaVel.ExcelAccess
{
  internal sealed class SheetWrapper : ISheetWrapper, IDisposable
  {
    /// <summary>
    /// Protection password, used by ProtectSheet and UnprotectSheet when their boolean flag is
    /// true; otherwise an empty password is used.
    /// </summary>
    private const string Gobdpasswd = "<sheet-protection-password>";
    /// <summary>
    /// The wrapped worksheet, the only COM reference this object keeps; it is released by
    /// ReleaseUnmanagedResources, so it must not be used after Dispose.
    /// </summary>
    private readonly Worksheet sh;

    internal SheetWrapper([NotNull] Worksheet sh)
    {
      using (Tracer.TraceMethod("SolvaVel", this)) {
        this.sh = sh;
      }
    }

    /// <summary>
    /// Finalizer fallback for callers that never call Dispose; Dispose suppresses it so the
    /// worksheet is not released twice.
    /// </summary>
    ~SheetWrapper()
    {
      ReleaseUnmanagedResources();
    }
    public string Name
    {
      get { return sh.Name; }
      set { sh.Name = value; }
    }

    /// <summary>
    /// Exposes the raw worksheet to the same assembly; it shares the lifetime of this wrapper and
    /// becomes unusable once it is disposed.
    /// </summary>
    internal Worksheet Sheet
    {
      get { return sh; }
    }

    private bool IsProtected
    {
      get { return sh.ProtectContents; }
    }

    public void Activate()
    {
      sh?.Activate();
    }

    public void Calculate()
    {
      sh.Calculate();
    }
    /// <summary>
    /// Counts cells in one column from rowstart down to the last used row that match the criteria
    /// string, through Excel's COUNTIF. The double result is truncated to int.
    /// </summary>
    public int CountIf(int rowstart, int column, string vergleich)
    {
      var wsf = GetWorksheetFunctions();
      var lastrow = LastUsedRow(rowstart, column);
      var cells = GetRange(rowstart, column, lastrow, column);
      var count = wsf.CountIf(cells, vergleich);
      Release(cells);
      Release(wsf);
      return (int)count;
    }

    public int CountA(int row, int column)
    {
      var wsf = GetWorksheetFunctions();
      int lastrow = LastUsedRow(row, column);
      var cells = GetRange(row, column, lastrow, column);
      // CountA takes a fixed list of optional arguments, so every slot after the range is filled
      // with Type.Missing and only the range is counted.
      var count = wsf.CountA(cells, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                           Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                           Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                           Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                           Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
      Release(cells);
      Release(wsf);
      return (int) count;
    }

    public void Clear()
    {
      var cells = sh.Cells;
      cells.Clear();
      Release(cells);
    }

    /// <summary>
    /// Besides setting the fill colour, this locks the cell; the lock only matters while the sheet
    /// is protected.
    /// </summary>
    public void SetInteriorColor(int row, int column, int constantsColorLocked)
    {
      var cells = sh.Cells;
      var cell = cells[row, column];
      dynamic interior = cell.Interior;
      interior.Color = constantsColorLocked;
      cell.Locked = true;
      Release(interior);
      Release(cell);
      Release(cells);
    }

    public bool CellLocked(int row, int column)
    {
      var cells = sh.Cells;
      var cell = cells[row, column];
      var locked = (bool)cell.Locked;
      Release(cell);
      Release(cells);
      return locked;
    }

    /// <summary>
    /// Returns true only when the width was actually written. The 0.01 tolerance absorbs rounding,
    /// so a current width of 12.005 against a requested 12 is left as it is and false is returned.
    /// </summary>
    public bool CheckAndSetOptionalColumnWidth(int rowstart, int columns, double width)
    {
      bool changed = false;
      var cells = sh.Cells;
      var cell = cells[rowstart, columns];
      dynamic col = cell.EntireColumn;
      if (Math.Abs((double)col.ColumnWidth - width) > 0.01)
      {
        col.ColumnWidth = width;
        changed = true;
      }
      Release(col);
      Release(cell);
      Release(cells);
      return changed;
    }

    public void ClearContents(int rowstart, int colstart, int rowend, int colend)
    {
      var cells = GetRange(rowstart, colstart, rowend, colend);
      cells.ClearContents();
      Release(cells);
    }

    /// <summary>
    /// Clears comments on the row above rowstart, the same row SetupComments writes to. A
    /// COMException on one column is swallowed so the loop still reaches colende.
    /// </summary>
    public void DeleteComments(int rowstart, int colstart, int colende)
    {
      using (Tracer.TraceMethod("SolvaVel", this, rowstart, colstart, colende))
      {
        var cells = sh.Cells;
        for (int col = colstart; col <= colende; col++)
        {
          try
          {
            dynamic cell = cells[rowstart - 1, col];
            dynamic comment = cell.Comment;
            if (comment != null)
            {
              comment.Delete();
              Release(comment);
            }
            Release(cell);
          }
          catch (COMException)
          {
          }
        }
        Release(cells);
      }
    }

    public void DeleteEntireRow(int row)
    {
      using (Tracer.TraceMethod("SolvaVel", this, row))
      {
        var cells = sh.Cells;
        dynamic cell = cells[row, 1];
        dynamic erow = cell.EntireRow;
        erow.Delete();
        Release(erow);
        Release(cell);
        Release(cells);
      }
    }

    public void Dispose()
    {
      ReleaseUnmanagedResources();
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Shorthand that starts the read at column 1.
    /// </summary>
    [CanBeNull]
    public object[,] GetData(bool password, int rowstart, int colend)
    {
      return GetData(password, rowstart, 1, colend);
    }

    [CanBeNull]
    public object[,] GetData(bool password, int rowstart, int colstart, int colend)
    {
      using (Tracer.TraceMethod("SolvaVel", this, password, rowstart, colend))
      {
        // prot is true only if this call removed protection, so a sheet that was already
        // unprotected is not protected afterwards.
        bool prot = UnprotectSheet(password);
        if (colend == -1)
        {
          // A colend of -1 means up to the last used column; the row scan below then covers
          // columns 1 through that column.
          colend = LastUsedColumn(colstart);
        }
        int lastrow = LastUsedRow(rowstart, colend);

        // Nothing is found at or below rowstart, so LastUsedRow returned rowstart - 1 and null is
        // returned after restoring protection.
        if (lastrow < rowstart)
        {
          if (prot)
          {
            ProtectSheet(password);
          }
          return null;
        }
        // GetRangeData calls UnprotectSheet again; the sheet is already unprotected, so that call
        // returns false and only this method reprotects.
        var data = GetRangeData(password, rowstart, colstart, lastrow, colend);
        if (prot)
        {
          ProtectSheet(password);
        }
        return data;
      }
    }

    /// <summary>
    /// Right edge of UsedRange, never less than colstart. A used range starting in column 3 with 4
    /// columns gives 3 + 4 - 1 = 6.
    /// </summary>
    private int LastUsedColumn(int colstart)
    {
      var usedrange = sh.UsedRange;
      var cols = usedrange.Columns;
      var last = usedrange.Column + cols.Count - 1;
      if (last < colstart)
      {
        last = colstart;
      }
      Release(cols);
      Release(usedrange);
      return last;
    }

    /// <summary>
    /// Decrements the runtime callable wrapper count for a COM object. Null is ignored, and the
    /// ArgumentException thrown for non-COM values is swallowed, so it can be passed any result.
    /// </summary>
    private void Release(object cols)
    {
      if (cols == null)
      {
        return;
      }
      try
      {
        Marshal.ReleaseComObject(cols);
      }
      catch (ArgumentException)
      {
      }
    }
    /// <summary>
    /// Returns Excel's MAX over the rectangle as an object; the caller must convert it.
    /// </summary>
    public object GetMax(int row1, int col1, int row2, int col2)
    {
      var cells = GetRange(row1, col1, row2, col2);
      var wsf = GetWorksheetFunctions();
      dynamic val = wsf.Max(cells);
      Release(wsf);
      Release(cells);
      return val;
    }

    public object GetMin(int row1, int col1, int row2, int col2)
    {
      var cells = GetRange(row1, col1, row2, col2);
      var wsf = GetWorksheetFunctions();
      dynamic val = wsf.Min(cells);
      Release(wsf);
      Release(cells);
      return val;
    }

    public IPageSetupWrapper GetPageSetup()
    {
      return new PageSetupWrapper(sh);
    }

    public int GetRangeColumn(string rangename)
    {
      using (Tracer.TraceMethod("SolvaVel", this, rangename))
      {
        var rng = sh.Range[rangename];
        var col = rng.Column;
        Release(rng);
        return col;
      }
    }

    /// <summary>
    /// Returns the cell values, or Formula text when formular is set, as a two-dimensional array.
    /// It returns null when the bounds are reversed or either start index is 0, because Excel cells
    /// are 1-based.
    /// </summary>
    [CanBeNull]
    public object[,] GetRangeData(bool password, int rowstart, int colstart, int rowend, int colend, bool formular = false)
    {
      using (Tracer.TraceMethod("SolvaVel", this, password, rowstart, colstart, rowend, colend, formular))
      {
        if (colend == -1)
        {
          colend = LastUsedColumn(colstart);
          // ReSharper disable once MagicNumber
          if (colend > colstart + 100)
          {
            colend = colstart + 100;
          }
        }
        if (rowend == -1)
        {
          rowend = LastUsedRow(rowstart, colend);
        }
        if (colstart > colend || rowstart > rowend || colstart == 0 || rowstart == 0)
        {
          return null;
        }
        bool prot = UnprotectSheet(password);
        var cells = GetRange(rowstart, colstart, rowend, colend);
        object[,] values;
        // A single-cell Range returns a scalar instead of an array, so it is wrapped in a 0-based
        // 1x1 array. Multi-cell reads return Excel's 1-based array, so callers must use
        // GetLowerBound instead of assuming 0.
        if (rowstart == rowend && colstart == colend)
        {
          values = new object[1, 1];
          values[0, 0] = formular ? cells.Formula : cells.Value;
        }
        else
        {
          values = formular ? cells.Formula : cells.Value;
        }
        Release(cells);
        if (prot)
        {
          ProtectSheet(password);
        }
        return values;
      }
    }

    public int GetRangeRow(string rangename)
    {
      using (Tracer.TraceMethod("SolvaVel", this, rangename))
      {
        var rng = sh.Range[rangename];
        var row = rng.Row;
        Release(rng);
        return row;
      }
    }

    public object GetRangeValue(string rangename)
    {
      using (Tracer.TraceMethod("SolvaVel", this, rangename))
      {
        var rng = sh.Range[rangename];
        var val = rng.Value;
        Release(rng);
        return val;
      }
    }

    public object GetValue(int row, int col)
    {
      using (Tracer.TraceMethod("SolvaVel", this, row, col))
      {
        var cells = sh.Cells;
        var cell = cells[row, col];
        var value = cell.Value;
        Release(cell);
        Release(cells);
        return value;
      }
    }

    /// <summary>
    /// Finds the bottom-most non-empty row across columns 1..colend and returns rowstart - 1 when
    /// there is none at or below rowstart. With rowstart 5, data ending in row 12 gives 12; data
    /// only in rows 1 to 3 gives 4.
    /// </summary>
    public int LastUsedRow(int rowstart, int colend)
    {
      using (Tracer.TraceMethod("SolvaVel", this, rowstart, colend))
      {
        var cells = sh.Cells;
        var rows = cells.Rows;
        var range = GetRange(1, 1, rows.Count, colend);
        var lastrow = rowstart - 1;
        try
        {
          var firstcell = cells[1, 1];
          try
          {
            // Searching backwards by rows from A1 wraps to the bottom of the range, so the first
            // hit is the last filled row.
            dynamic cell = range.Find(What: "*", After: firstcell, SearchOrder: XlSearchOrder.xlByRows,
                                      SearchDirection: XlSearchDirection.xlPrevious);

            if (cell != null)
            {
              if (cell.Row >= rowstart)
              {
                lastrow = (int)cell.Row;
              }
              Release(cell);
            }
          }
          finally
          {
            Release(firstcell);
          }
        }
        finally
        {
          Release(range);
          Release(rows);
          Release(cells);
        }
        return lastrow;
      }
    }

    /// <summary>
    /// Does nothing on an already protected sheet. The three true arguments protect drawing
    /// objects, contents and scenarios.
    /// </summary>
    public void ProtectSheet(bool supportsGobD)
    {
      using (Tracer.TraceMethod("SolvaVel", this, supportsGobD))
      {
        if (!IsProtected)
        {
          sh.Protect(supportsGobD ? Gobdpasswd : "", true, true, true);
        }
      }
    }

    /// <summary>
    /// Selects the first row after the data in the given column. With rowstart 2 and data ending in
    /// row 9, row 10 is selected.
    /// </summary>
    public void SelectNextRow(int rowstart, int colend, int column)
    {
      using (Tracer.TraceMethod("SolvaVel", this, rowstart, colend, column))
      {
        var lastrow = LastUsedRow(rowstart, colend);
        var cells = sh.Cells;
        var cell = cells[lastrow + 1, column];
        try
        {
          cell.Select();
        }
        finally
        {
          Release(cell);
          Release(cells);
        }
      }
    }

    public void SelectCell(int row, int column)
    {
      using (Tracer.TraceMethod("SolvaVel", this, row, column))
      {
        var cells = sh.Cells;
        var cell = cells[row, column];
        try
        {
          cell.Select();
        }
        finally
        {
          Release(cell);
          Release(cells);
        }
      }
    }

    /// <summary>
    /// Colours and locks or unlocks the column from rowstart down to the sheet's last row.
    /// </summary>
    public void SetColumnColorAndLocked(int rowstart, int column, int color, bool locked)
    {
      var cells = sh.Cells;
      var rows = sh.Rows;
      var col1 = cells[rowstart, column];
      var col2 = cells[rows.Count, column];
      dynamic range = sh.Range[col1, col2];
      dynamic x = range.Interior;
      var interior = x;
      interior.Color = color;
      range.Locked = locked;
      Release(interior);
      Release(range);
      Release(col2);
      Release(col1);
      Release(rows);
      Release(cells);
    }

    public void SetBorderLineStyle(string range, int border, int bordertype)
    {
      sh.Range[range].Borders[(XlBordersIndex)border].LineStyle = bordertype;
    }

    public void SetCellColorAndLocked(int rowstart, int column, int color, bool locked)
    {
      var cells = sh.Cells;
      var rows = sh.Rows;
      var cell = cells[rowstart, column];
      dynamic x = cell.Interior;
      var interior = x;
      interior.Color = color;
      cell.Locked = locked;
      Release(interior);
      Release(cell);
      Release(rows);
      Release(cells);
    }

    /// <summary>
    /// Writes data starting at column 1, with as many rows as the first dimension of data: 3 rows
    /// at rowstart 10 fill rows 10 to 12. The values or A1-style formulas must fit columns
    /// 1..colend.
    /// </summary>
    public void SetData(bool supportsGoBd, int rowstart, int colend, object[,] data,
                        bool formular = false)
    {
      using (Tracer.TraceMethod("SolvaVel", this, supportsGoBd, rowstart, colend, data, formular))
      {
        bool prot = UnprotectSheet(supportsGoBd);
        var rownum = data.GetUpperBound(0) - data.GetLowerBound(0) + 1;
        var cells = GetRange(rowstart, 1, rowstart + rownum - 1, colend);
        if (formular)
        {
          cells.Formula = data;
        }
        else
        {
          cells.Value = data;
        }
        Release(cells);
        if (prot)
        {
          ProtectSheet(supportsGoBd);
        }
      }
    }

    public void SetFormular(int row, int col, string formula)
    {
      using (Tracer.TraceMethod("SolvaVel", this, row, col))
      {
        var cells = sh.Cells;
        var cell = cells[row, col];
        cell.FormulaR1C1 = formula;
        Release(cell);
        Release(cells);
      }
    }

    public void SetRange(string rangename, object value)
    {
      using (Tracer.TraceMethod("SolvaVel", this, rangename, value))
      {
        var cell = sh.Range[rangename];
        cell.Value = value;
        Release(cell);
      }
    }

    public void SetShapeVisibility(string button, bool visible)
    {
      using (Tracer.TraceMethod("SolvaVel", this, button, visible))
      {
        var shapes = sh.Shapes;
        foreach (dynamic shape in shapes)
        {
          if (shape.Type == 8 && shape.AlternativeText.Equals(button))
          {
            shape.Visible = visible ? ExcelLegacyWrapper.MsoTriStateMsoTrue : ExcelLegacyWrapper.MsoTriStateMsoFalse;
          }
          Release(shape);
        }
        Release(shapes);
      }
    }

    /// <summary>
    /// Each entry row of comments gives the target column at index 1, the text for the two
    /// languages at 2 and 3, and width and height at 4 and 5. The indices assume the second
    /// dimension is 1-based.
    /// </summary>
    public void SetupComments(object[,] comments, int rowstart, bool germany)
    {
      using (Tracer.TraceMethod("SolvaVel", this, comments, rowstart, germany))
      {
        Activate();
        var row = rowstart - 1;
        var cells = sh.Cells;

        for (int i = comments.GetLowerBound(0); i <= comments.GetUpperBound(0); i++)
        {
          try
          {
            var col = (object)comments[i, 1];
            // Comments go on the row above rowstart, usually the header row, and an existing
            // comment is reused instead of added.
            Range cell = cells[row, col];
            var cmnt = cell.Comment ?? cell.AddComment();
            Shape shape = cmnt.Shape;
            TextFrame tf = shape.TextFrame;
            // AutoSize is switched off first so the explicit width and height below are kept.
            tf.AutoSize = false;
            shape.Width = System.Convert.ToSingle(comments[i, 4]);
            shape.Height = System.Convert.ToSingle(comments[i, 5]);
            cmnt.Text(comments[i, germany ? 2 : 3], Type.Missing, Type.Missing);
            var characters = tf.Characters();
            Font font = characters.Font;
            font.Bold = false;
            shape.Top = 0;
            Release(font);
            Release(characters);
            Release(tf);
            Release(shape);
            Release(cmnt);
            Release(cell);
          }
          catch (InvalidOperationException ex)
          {
            Tracer.Error("SolvaVel", ex);
          }
          catch (COMException ex)
          {
            Tracer.Error("SolvaVel", ex);
          }
        }
        Release(cells);
      }
    }

    public void SetValue(int row, int col, object value)
    {
      using (Tracer.TraceMethod("SolvaVel", this, row, col, value))
      {
        var cells = sh.Cells;
        var cell = cells[row, col];
        cell.Value = value;
        Release(cell);
        Release(cells);
      }
    }

    /// <summary>
    /// Unlike SetData, the target rectangle is sized from both dimensions of data and starts at
    /// colstart. Formulas are written in R1C1 notation, and values through Value2, which skips
    /// Excel's date and currency conversion. The finally block restores protection even if the
    /// write throws.
    /// </summary>
    public void SetValue2Data(bool supportsGobd, int rowstart, int colstart, object[,] data, bool formular = false)
    {
      using (Tracer.TraceMethod("SolvaVel", this, supportsGobd, rowstart, colstart, data))
      {
        if (data == null)
        {
          throw new SolvaVelException("No data in SetValue2Data");
        }
        var prot = UnprotectSheet(supportsGobd);
        try
        {
          var rownum = data.GetUpperBound(0) - data.GetLowerBound(0) + 1;
          var colnum = data.GetUpperBound(1) - data.GetLowerBound(1) + 1;
          var cells = GetRange(rowstart, colstart, rowstart+rownum-1, colstart+colnum-1);
          try
          {
            if (formular)
            {
              cells.FormulaR1C1 = data;
            }
            else
            {
              cells.Value2 = data;
            }
          }
          finally
          {
            Release(cells);
          }
        }
        finally
        {
          if (prot)
          {
            ProtectSheet(supportsGobd);
          }
        }
      }
    }
    public void SetVisible(bool b)
    {
      // Hiding uses the very-hidden state, which the Excel user interface cannot unhide.
      sh.Visible = b ? XlSheetVisibility.xlSheetVisible : XlSheetVisibility.xlSheetVeryHidden;
    }

    public void UnlockCell(int row, int column, bool isLocked)
    {
      var cells = sh.Cells;
      var cell = cells[row, column];
      try
      {
        cell.Locked = isLocked;
      }
      finally
      {
        Release(cell);
        Release(cells);
      }
    }

    /// <summary>
    /// Returns true only when the sheet was protected and the unprotect worked, which is the signal
    /// callers use to reprotect. If the chosen password fails, unprotecting without a password is
    /// tried. False is returned when the sheet was unprotected or both attempts fail.
    /// </summary>
    public bool UnprotectSheet(bool stammdatenSupportGoBd)
    {
      using (Tracer.TraceMethod("SolvaVel", this, stammdatenSupportGoBd))
      {
        if (IsProtected)
        {
          try
          {
            sh.Unprotect(stammdatenSupportGoBd ? Gobdpasswd : "");
          }
          catch (COMException)
          {
            try
            {
              sh.Unprotect(Type.Missing);
            }
            catch (COMException)
            {
              return false;
            }
          }
          return true;
        }
        return false;
      }
    }
    /// <summary>
    /// Builds the rectangle from its two corner cells and releases the helper objects. The caller
    /// owns the returned Range and must release it.
    /// </summary>
    private Range GetRange(int rowstart, int colstart, int rowend, int colend)
    {
      using (Tracer.TraceMethod("SolvaVel", this, rowstart, colstart, rowend, colend))
      {
        var cells = sh.Cells;
        var cellStart = cells[rowstart, colstart];
        var cellEnd = cells[rowend, colend];
        Range range = sh.Range[cellStart, cellEnd];
        Release(cells);
        Release(cellStart);
        Release(cellEnd);
        return range;
      }
    }

    /// <summary>
    /// Releases the Application reference but returns the WorksheetFunction object, which the
    /// caller must release.
    /// </summary>
    private WorksheetFunction GetWorksheetFunctions()
    {
      var app = sh.Application;
      var wf = app.WorksheetFunction;
      Release(app);
      return wf;
    }

    private void ReleaseUnmanagedResources()
    {
      using (Tracer.TraceMethod("SolvaVel", this))
      {
        if (sh != null)
        {
          Release(sh);
        }
      }
    }
  }
}
