/*
 * Imports tabular rows that a subclass reads into a month sheet of the workbook. The protected
 * helpers GetRawData and GetLastHeaderColumn fill the shared ImportDataItem with raw rows and
 * header texts from 2D arrays. OnRunStarted then works out the year, asks the user about warnings
 * and a different month, maps the header into blocks through a header-reading work item and checks
 * the required columns. It then filters and converts the rows and writes them through a block-copy
 * work item. CheckBlocks must run before FillData, because it sets Info, which IsValid reads.
 */
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Messages;
using Torderel.Framework.WorkItemModel;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Server.Workflow.Base;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Torderel.SolvaVel.Server.Workflow.Steps.ImportData
{
  internal abstract class ImportDataWorkItem : StepWorkItem
  {
    /// <summary>
    /// Year text appended when completing partial dates in GetDate and used for the month range in
    /// CheckBlocks; it is empty when neither the sheet name nor the sheet cell supplies one.
    /// </summary>
    protected string jahr;
    private ImportData importDataItem;

    public RunningContext SourceContext { get; set; }

    protected abstract bool CanCheckHeader();
    protected abstract bool CheckData();
    protected abstract bool ReadData();

    /// <summary>
    /// Works for arrays with non-zero lower bounds, such as 1-based ones, because it loops from
    /// each dimension's lower to its upper bound. Null cells become empty strings, and a null array
    /// adds no rows.
    /// </summary>
    protected void GetRawData(object[,] data)
    {
      if (data == null)
      {
        return;
      }
      for (int row = data.GetLowerBound(0); row <= data.GetUpperBound(0); row++)
      {
        // Width is upper minus lower plus one, so bounds 1..5 give five entries; the separate
        // index writes them starting at 0.
        string[] line = new string[data.GetUpperBound(1) + 1 - data.GetLowerBound(1)];
        int index = 0;
        for (int col = data.GetLowerBound(1); col <= data.GetUpperBound(1); col++)
        {
          object value = data[row, col];
          if (value == null)
          {
            line[index] = "";
          }
          else
          {
            line[index] = value.ToString();
          }
          index++;
        }
        ImportDataItem.RawData.Add(line);
      }
    }

    /// <summary>
    /// Reads only the first row and stops at the second empty cell in a row, returning that cell's
    /// column. A single gap is kept as "" so positions stay aligned. With lower bound 1 and cells
    /// A,"",B,"","", the header becomes A,"",B,"" and 5 is returned. Without a double gap it
    /// returns the upper bound.
    /// </summary>
    protected int GetLastHeaderColumn(object[,] dataHeader)
    {
      bool lastWasEmpty = false;
      for (int col = dataHeader.GetLowerBound(1); col <= dataHeader.GetUpperBound(1); col++)
      {
        object value = dataHeader[dataHeader.GetLowerBound(0), col];
        if (string.IsNullOrEmpty(value != null ? value.ToString() : null))
        {
          if (lastWasEmpty)
          {
            return col;
          }
          ImportDataItem.Header.Add("");
          lastWasEmpty = true;
        }
        else
        {
          ImportDataItem.Header.Add(value.ToString());
          lastWasEmpty = false;
        }
      }
      return dataHeader.GetUpperBound(1);
    }

    public string AbweichenderMonat { get; set; }

    public RunningContext Context { get; set; }

    public bool Overwrite { get; set; }

    public string Sheet { get; set; }

    public bool ValidDateOnly { get; set; }

    /// <summary>
    /// Created on first access, so subclasses and helpers can add to it without setup.
    /// </summary>
    protected ImportData ImportDataItem
    {
      get
      {
        return this.importDataItem ?? (this.importDataItem = new ImportData());
      }
      set
      {
        importDataItem = value;
      }
    }

    protected List<string> Warnings { get; set; }

    protected HeaderInfo Info { get; set; }

    /// <summary>
    /// Warnings stays null until the first warning, and each entry gets a "- " prefix for the list
    /// shown in OnRunStarted.
    /// </summary>
    protected void AddWarning(string warning)
    {
      if (this.Warnings == null)
      {
        this.Warnings = new List<string>();
      }
      this.Warnings.Add(String.Format("- {0}", warning));
    }

    protected override void OnRunStarted()
    {
      // A failed read ends the run before any dialog or sheet access.
      if (!ReadData())
      {
        return;
      }
      jahr = "";
      if (Sheet.Contains(".") || Sheet.Contains(" "))
      {
        // For a sheet named like "3.2024", the year is the second token. It stays empty when the
        // name has neither a dot nor a space.
        jahr = Sheet.Split('.', ' ')[1];
      }
      // When the header can be checked, the year is read from the sheet's month/year cell and
      // replaces any year taken from the name.
      if (CanCheckHeader() == false)
      {
        this.CheckData();
      }
      else
      {
        using (ISheetWrapper sheet = Context.ExcelLegacyWrapper.FindSheet(Sheet, Context.Workbook))
          jahr = sheet.GetValue(Context.Constants.ROW_DAT_MONATJAHR, Context.Constants.COL_DAT_JAHR).ToString();
      }
      if (Warnings != null && Warnings.Count > 0)
      {
        string warningText = string.Join("\n", Warnings);
        // Warnings are shown one per line, and a No answer stops the import.
        if (MessageManager.Show<MessageResult>("KB10027", new object[] { warningText }) == MessageResult.No)
          return;
      }
      if (AbweichenderMonat != null)
      {
        // Yes makes the alternative month the target sheet, No keeps the current one, and Cancel
        // stops the import.
        switch (MessageManager.Show<MessageResult>("KB10028", new object[] { Sheet, AbweichenderMonat }))
        {
          case MessageResult.No:
            break;
          case MessageResult.Yes:
            Sheet = AbweichenderMonat;
            break;
          case MessageResult.Cancel:
            return;
        }
      }
      // Blocks are built before CheckBlocks so the header-reading step can work on the same
      // ImportDataItem.
      List<Block> blocks = NormalizeHeader();

      if (!CheckBlocks())
        return;

      CopyStruct cs = FillData(blocks);
      // Importet counts the rows that passed IsValid; with none, nothing is written and Success
      // stays unset.
      if (ImportDataItem.Importet <= 0)
      {
        MessageManager.Show<MessageResult>("KB10031", new object[0]);
        return;
      }
      WriteData(cs, blocks);
      Success = true;
      // The total counts all raw rows, including rejected ones, and the wording switches between
      // singular and plural forms.
      int rowCount = ImportDataItem.RawData.Count;
      string rowText = (rowCount != 1) ? $"wurden {rowCount} Zeilen" : "wurde 1 Datenzeile";
      string importedText = (ImportDataItem.Importet != 1) ? $"{ImportDataItem.Importet} Zeilen wurden" : "1 Zeile wurde";
      string skipText = string.Empty;
      if (ImportDataItem.SkipEmpty > 0)
        skipText = skipText + $"- {ImportDataItem.SkipEmpty}{((ImportDataItem.SkipEmpty != 1) ? " Zeilen enthielten " : " Zeile enthielt ")}keinen Betrag und 0-Werte waren ausgeschlossen.";
      if (ImportDataItem.SkipDatum > 0)
        skipText = skipText + $"- {ImportDataItem.SkipDatum}{((ImportDataItem.SkipDatum != 1) ? " Zeilen wurden " : " Zeile wurde ")}wegen unpassendem Datum nicht importiert.\n";
      if (ImportDataItem.SkipError > 0)
        skipText = skipText + $"- {ImportDataItem.SkipError}{((ImportDataItem.SkipError != 1) ? " Zeilen wurden " : " Zeile wurde ")}wegen ungültigem oder fehlendem Datum nicht importiert.";
      MessageManager.Show<MessageResult>("KB10030", new object[] { rowText, importedText, skipText });
    }

    protected virtual bool CheckBlocks()
    {
      // Required columns depend on IsKasse: cash books need Einnahmen and Ausgaben, others
      // Bruttorechnungsbetrag and Gutschriften u. Retouren. Skonto and USt are optional, and
      // IndexOf gives -1 when either is absent.
      List<string> headers = ImportDataItem.Header.Select(ColumnNormalize).ToList<string>();
      bool hasBelegdatum = headers.Contains("belegdatum");
      bool hasSoll = Context.MdtStammdaten.IsKasse ? headers.Contains("einnahmen") : headers.Contains("bruttorechnungsbetrag");
      bool hasHaben = Context.MdtStammdaten.IsKasse ? headers.Contains("ausgaben") : headers.Contains("gutschriftenuretouren");
      if (hasHaben && hasSoll && hasBelegdatum)
      {
        this.Info = new HeaderInfo
        {
          IndexBelegdatum = headers.IndexOf("belegdatum"),
          IndexSoll = (Context.MdtStammdaten.IsKasse ? headers.IndexOf("einnahmen") : headers.IndexOf("bruttorechnungsbetrag")),
          IndexHaben = (Context.MdtStammdaten.IsKasse ? headers.IndexOf("ausgaben") : headers.IndexOf("gutschriftenuretouren")),
          IndexSkonto = headers.IndexOf("skonto"),
          IndexUst = headers.IndexOf("ustin"),
          AllowZeroValues = Context.WorkbookSettings.AllowZeroValues
        };
        // The month comes from the first token of the sheet name, so "3.2024" with jahr "2024"
        // starts the range on 1 March 2024.
        int month = Convert.ToInt32(this.Sheet.Split('.', ' ')[0]);
        this.Info.DateFrom = new DateTime(Convert.ToInt32(jahr), month, 1);
        // One month ahead minus a day gives the last day: 1 April minus one day is 31 March.
        this.Info.DateTo = this.Info.DateFrom.AddMonths(1).AddDays(-1.0);
        return true;
      }
      string str = "";
      // When all three columns are missing, one "no header" text replaces the list of missing
      // columns.
      if (!hasBelegdatum && !hasSoll && !hasHaben)
      {
        str = "- Es konnte keine Überschriftenzeile erkannt werden.";
      }
      else
      {
        if (!hasBelegdatum)
        {
          str = "- Spalte Belegdatum";
        }
        if (!hasSoll)
        {
          str = str + "- Spalte " + (this.Context.MdtStammdaten.IsKasse ? "Einnahmen" : "Bruttorechnungsbetrag");
        }
        if (!hasHaben)
        {
          str = str + "- Spalte " + (this.Context.MdtStammdaten.IsKasse ? "Ausgaben" : "Gutschriften u. Retouren");
        }
      }
      MessageManager.Show<MessageResult>("KB10029", new object[] { str });
      return false;
    }

    /// <summary>
    /// For example, "USt-In %" becomes "ust-in %", then "ust-in", then "ustin".
    /// </summary>
    protected static string ColumnNormalize(string item)
    {
      return item.ToLowerInvariant().Replace(" ", "").Replace(".", "").Replace("%", "").Replace("-", "");
    }

    /// <summary>
    /// Uses the indexed Where overload so IsValid can log the row position. IsValid also clears
    /// cells and raises skip counters, so it should run once per import.
    /// </summary>
    private List<string[]> CheckLines()
    {
      return Enumerable.ToList<string[]>(Enumerable.Where<string[]>(ImportDataItem.RawData, IsValid));
    }

    /// <summary>
    /// Each block gets one array per sheet name, sized valid rows by block width. The values live
    /// in the blocks, and the returned CopyStruct only carries the sheet name.
    /// </summary>
    private CopyStruct FillData(List<Block> blocks)
    {
      CopyStruct copyStruct = new CopyStruct();
      copyStruct.SheetName = Sheet;
      List<string[]> validLines = CheckLines();
      int lfdOffset = 0;
      // When appending, the sheet's running-number counter becomes an offset for "Original Lfd.
      // Nr." values, so value 3 with offset 40 is written as 43.
      if (!Overwrite)
      {
        using (ISheetWrapper sheet = Context.ExcelLegacyWrapper.FindSheet(Sheet, Context.Workbook))
          lfdOffset = Convert.ToInt32(sheet.GetValue(Context.Constants.ROW_HD_LFD, Context.Constants.COL_HD_LFD).ToString());
      }
      for (int row = 0; row < validLines.Count; ++row)
      {
        string[] line = validLines[row];
        foreach (Block copyBlock in blocks)
        {
          if (copyBlock.DataList.Count == 0)
            copyBlock.DataList.Add(Sheet, new object[validLines.Count, copyBlock.SourceEnd - copyBlock.SourceStart + 1]);
          object[,] data = copyBlock.DataList[Sheet];
          for (int col = copyBlock.SourceStart; col <= copyBlock.SourceEnd; ++col)
          {
            int current = col;
            // The sheet index is the source column shifted by TargetStart minus SourceStart. With
            // SourceStart 2, TargetStart 5 and column 3, the index looked up is 6.
            Column column = ImportDataItem.SetupHeader.Find((Predicate<Column>)(item => item.IndexSheet == current + copyBlock.TargetStart - copyBlock.SourceStart));
            if (column == null)
              Tracer.Error("SolvaVel", "Column nicht gefunden {0}", (object)(col + copyBlock.TargetStart - copyBlock.SourceStart));
            else if (!Overwrite && column.Name.Equals("Original Lfd. Nr."))
            {
              object importValue = GetImportValue(line[col], column.ValueType);
              if (importValue != null)
                data[row, col - copyBlock.SourceStart] = (double)importValue + lfdOffset;
            }
            else
              data[row, col - copyBlock.SourceStart] = GetImportValue(line[col], column.ValueType);
          }
        }
        // Counted once per valid row, not per block.
        ++ImportDataItem.Importet;
      }
      return copyStruct;
    }

    /// <summary>
    /// Turns short day/month entries into dd.MM.yyyy dates by padding them and adding jahr. The
    /// padding rules run in sequence, each feeding the next: "5" becomes "0501" and then
    /// "05012024", "312" becomes "03122024", and "31224" becomes "031224" and then "03122024". With
    /// an empty jahr, short entries stay too short and give null.
    /// </summary>
    private DateTime? GetDate(string str)
    {
      if (str.Contains("."))
      {
        if (str.EndsWith("."))
        {
          str += jahr;
        }
        else if (str[2] == '.' && str.Length <= 5)
        {
          str += jahr;
        }
        // This parse uses the current culture. When it fails, the dots are removed and the digit
        // rules below apply.
        if (DateTime.TryParse(str, out DateTime result))
          return result;
        str = str.Replace(".", "");
      }
      if (str.Length == 1)
      {
        str = "0" + str + "01";
      }
      if (str.Length == 2)
      {
        str = str + "01" + jahr;
      }
      if (str.Length == 3)
      {
        str = "0" + str + jahr;
      }
      if (str.Length == 4)
      {
        str += jahr;
      }
      if (str.Length == 5)
      {
        str = "0" + str;
      }
      if (str.Length == 6)
      {
        str = str.Substring(0, 4) + "20" + str.Substring(4);
      }
      if (str.Length == 7)
      {
        str = "0" + str;
      }
      // Anything that is not exactly eight characters after padding is not a date.
      if (str.Length != 8)
        return null;
      // Inserting at index 4 first keeps index 2 valid: "03122024" becomes "0312.2024" and then
      // "03.12.2024".
      str = str.Insert(4, ".");
      str = str.Insert(2, ".");
      // A fixed German culture keeps day-before-month order on any machine.
      if (DateTime.TryParseExact(str, "dd.MM.yyyy", new CultureInfo("de-DE"), DateTimeStyles.None, out DateTime result2))
        return result2;
      return null;
    }

    /// <summary>
    /// The column's ValueType text picks the conversion. Unparsable or empty input gives null,
    /// which leaves the cell empty; only "String" keeps empty text. Double and DateTime use the
    /// current culture.
    /// </summary>
    private object GetImportValue(string s, string cValueType)
    {
      if (String.IsNullOrEmpty(s) && cValueType != "String")
        return null;
      switch (cValueType)
      {
        case "Double":
          {
            double doubleValue;
            if (!double.TryParse(s, out doubleValue))
              return null;
            return doubleValue;
          }
        case "String":
          return s;
        case "DateTime":
          {
            DateTime result;
            if (!DateTime.TryParse(s, out result))
              return null;
            return result;
          }
        case "Beleg":
          {
            if (s == null)
              return null;
            // A six-character value with dots at indices 3 and 5 is returned unchanged; any other
            // value is run through GetDate and formatted as day and month.
            if (s.Length == 6 && s[5] == '.' && s[3] == '.')
              return s;
            DateTime? date = GetDate(s);
            if (date != null)
              return date?.ToString("dd.MM.");
            return null;
          }
        default:
          return null;
      }
    }

    /// <summary>
    /// Checks run in a fixed order. A missing date counts as SkipError, and a date outside the
    /// month counts as SkipDatum when ValidDateOnly is set. Zero Skonto and USt cells are blanked
    /// in place, which affects the values FillData later copies. Finally, a row needs a non-zero
    /// amount.
    /// </summary>
    private bool IsValid(string[] line, int i)
    {
      try
      {
        // Single-cell lines are rejected without raising any counter.
        if (line == null || line.Length == 1)
          return false;
        string entry = line[Info.IndexBelegdatum];
        DateTime? date = GetDate(entry);
        if (date == null)
        {
          Tracer.Error("SolvaVel", "Zeile {0} - Kein Datum gefunden", i);
          ImportDataItem.SkipError++;
          return false;
        }
        if (ValidDateOnly)
        {
          DateTime belegDate = date.Value;
          if (belegDate < Info.DateFrom || belegDate > Info.DateTo)
          {
            Tracer.Error("SolvaVel", "Zeile {0} - Ungültiges Datum gefunden", i);
            ImportDataItem.SkipDatum++;
            return false;
          }
        }
        if (Info.IndexSkonto >= 0)
        {
          string skonto = line[Info.IndexSkonto];
          if (!String.IsNullOrEmpty(skonto) && skonto == "0")
            line[Info.IndexSkonto] = "";
        }
        if (Info.IndexUst >= 0)
        {
          string ust = line[Info.IndexUst];
          if (!String.IsNullOrEmpty(ust) && ust == "0")
            line[Info.IndexUst] = "";
        }
        if (Info.AllowZeroValues)
          return true;
        // Either a non-zero Haben or a non-zero Soll is enough, so an empty Soll with Haben
        // "12,50" passes. Both are parsed with the current culture.
        string aHaben = line[Info.IndexHaben];
        string aSoll = line[Info.IndexSoll];
        if (decimal.TryParse(aHaben, out decimal haben) && haben != decimal.Zero)
          return true;
        if (decimal.TryParse(aSoll, out decimal soll) && soll != decimal.Zero)
          return true;
        ImportDataItem.SkipEmpty++;
        Tracer.Error("SolvaVel", "Zeile {0} - Kein Soll / Haben", i);
        return false;
      }
      catch (IndexOutOfRangeException ex)
      {
        Tracer.Error("SolvaVel", ex);
        return false;
      }
    }

    /// <summary>
    /// The child work item receives the shared ImportDataItem, and its block list is read after
    /// Run, before the using block disposes the item.
    /// </summary>
    private List<Block> NormalizeHeader()
    {
      List<Block> listBlocks;
      using (ReadHeaderInformationWorkitem readHeaderInformationWorkitem = WorkItems.AddNew<ReadHeaderInformationWorkitem>())
      {
        readHeaderInformationWorkitem.SourceContext = SourceContext;
        readHeaderInformationWorkitem.Context = Context;
        readHeaderInformationWorkitem.Import = ImportDataItem;
        readHeaderInformationWorkitem.Run();
        listBlocks = readHeaderInformationWorkitem.ListBlocks;
      }
      return listBlocks;
    }

    /// <summary>
    /// Rows are written either over the existing data area or after it, depending on Overwrite.
    /// Protection is restored in finally, and only when it was active, so an exception during
    /// copying does not leave a protected sheet open.
    /// </summary>
    private void WriteData(CopyStruct cs, List<Block> listBlocks)
    {
      using (ISheetWrapper sheet = Context.ExcelLegacyWrapper.FindSheet(Sheet, Context.Workbook))
      {
        bool wasProtected = sheet.UnprotectSheet(Context.MdtStammdaten.SupportGoBd);
        try
        {
          // A result below the first data row means the sheet has no data yet.
          int startRow = sheet.LastUsedRow(Context.Constants.ROW_BS_START, Context.Constants.COL_BS_ENDE);
          if (startRow >= Context.Constants.ROW_BS_START)
          {
            // Overwriting clears the old area and starts at the first data row, while appending
            // starts one row after the last used one.
            if (Overwrite)
            {
              sheet.ClearContents(Context.Constants.ROW_BS_START, Context.Constants.COL_BS_START, startRow, Context.Constants.COL_BS_ENDE);
              startRow = Context.Constants.ROW_BS_START;
            }
            else
              ++startRow;
          }
          else
            startRow = Context.Constants.ROW_BS_START;
          using (CopyBlocksWorkItem copyBlocksWorkItem = WorkItems.AddNew<CopyBlocksWorkItem>())
          {
            copyBlocksWorkItem.ContextTarget = Context;
            copyBlocksWorkItem.CopyBlocks = listBlocks;
            copyBlocksWorkItem.CopyStructItem = cs;
            copyBlocksWorkItem.StartRow = startRow;
            copyBlocksWorkItem.SupportsSourceGoBd = false;
            copyBlocksWorkItem.Run();
          }
        }
        finally
        {
          if (wasProtected)
          {
            sheet.ProtectSheet(Context.MdtStammdaten.SupportGoBd);
          }
        }
      }
    }
  }
}
