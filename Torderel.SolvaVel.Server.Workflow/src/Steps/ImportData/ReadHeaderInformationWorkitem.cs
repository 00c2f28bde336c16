/*
 * Maps columns of incoming data onto the columns described on the target workbook's import setup
 * sheet. For each matched column it adds one single-column Block to ListBlocks and adds the column
 * to Import.SetupHeader. There are two ways to match. If a source context has master data and a
 * ToolStand above 35, source and target setup columns are paired by identical names. Otherwise
 * each import header text is normalized and compared with the normalized target column names.
 * ReadColumns and GetData read the setup sheet, and Normalize folds spelling variants onto target
 * names, partly based on flags read at run start.
 */
namespace Torderel.SolvaVel.Server.Workflow.Steps.ImportData;

using Torderel.SolvaVel.Server.Workflow.Base;
using Torderel.SolvaVel.Interface;
using System.Collections.Generic;
using System;
using System.Text.RegularExpressions;

internal class ReadHeaderInformationWorkitem : StepWorkItem
{
    public RunningContext Context { get; set; }

    public RunningContext SourceContext { get; set; }

    public ImportData Import { get; set; }

    public List<Block> ListBlocks { get; set; }

    /// <summary>
    /// Read by Normalize to pick between alternative target names, so it must be set before any
    /// heading is normalized.
    /// </summary>
    private bool IsKasse { get; set; }

    private bool IsWareneingang { get; set; }

    /// <summary>
    /// The flags are captured first because Normalize depends on them. ListBlocks is recreated
    /// here, so every run starts with no blocks.
    /// </summary>
    protected override void OnRunStarted()
    {
        IsKasse = Context.MdtStammdaten.IsKasse;
        IsWareneingang = Context.MdtStammdaten.IsWareneingang;

        // Reading the target workbook also reassigns Import.SetupHeader to the list being built,
        // so this call must come before either matching path adds to it.
        List<Column> targetColumns = ReadColumns(Context.Workbook);
        ListBlocks = [];

        if (SourceContext?.MdtStammdaten is not null && SourceContext?.WorkbookSettings.ToolStand > 35)
        {
            dynamic columnsSource = ReadColumns(SourceContext.Workbook);
            ReadBlocksFromColumns(targetColumns, columnsSource);
        }
        else
        {
            ReadBlocksFromHeading(targetColumns);
        }
    }

    private void ReadBlocksFromColumns(List<Column> columnTarget, List<Column> columnsSource)
    {
        // Converts the 1-based sheet column into a position in the import rows, which are always
        // zero-based (GetRawData): sheet column 5 maps to import index 4.
        var offset = 1;

        for (var i = 0; i < columnsSource.Count; i++)
        {
            var sourceColumn = columnsSource[i];
            var sourceName = sourceColumn.Name;
            // Matching is an exact, case-sensitive name comparison where the first hit wins.
            // Source columns with no same-named target produce no block.
            var targetColumn = columnTarget.Find(item => item.Name == sourceName);
            if (targetColumn != null)
            {
                targetColumn.IndexImport = sourceColumn.IndexSheet - offset;

                // Example: a source column at sheet index 5 and a target at sheet index 8 give
                // SourceStart 4 and TargetStart 8, with equal start and end values.
                var block = new Block
                {
                    SourceStart = sourceColumn.IndexSheet - offset,
                    TargetStart = targetColumn.IndexSheet,
                    SourceEnd = sourceColumn.IndexSheet - offset,
                    TargetEnd = targetColumn.IndexSheet
                };

                ListBlocks.Add(block);
                Import.SetupHeader.Add(targetColumn);
            }
        }
    }

    private void ReadBlocksFromHeading(List<Column> colums)
    {

        foreach(var column in colums)
        {
            // Target names are normalized with the same rules as the headings. For instance,
            // "Gegenkonto (Deb/Kred)" becomes "gegenkonto(debkred)", because parentheses are kept.
            column.NormalizedName = Normalize(column.Name);
        }

        for (var j = 0;  j< Import.Header.Count; j++)
        {
            string? heading = Import.Header[j];
            string normalHeading = Normalize(heading);

            if (!normalHeading.Equals("Original Lfd. Nr.")
                              && !normalHeading.Equals("Orginal Lfd. Nr."))
            {
                // The first matching column wins. A heading without a match yields no block, so
                // its data is not mapped.
                var column = colums.Find(item => item.NormalizedName.Equals(normalHeading, StringComparison.OrdinalIgnoreCase));
                if (column is not null)
                {
                    column.IndexImport = j;

                    // Here the source position is the header index j itself, which needs no offset
                    // because the header list is already zero-based.
                    var block = new Block
                    {
                        SourceStart = j,
                        TargetStart = column.IndexSheet,
                        SourceEnd = j,
                        TargetEnd = column.IndexSheet
                    };

                    ListBlocks.Add(block);
                    Import.SetupHeader.Add(column);
                }
            }
        }
    }

    private List<Column> ReadColumns(dynamic workbook)
    {
        var range = GetData(workbook);

        var listColumns = new List<Column>();
        // Only the target workbook's list becomes SetupHeader; reading the source workbook leaves
        // it untouched.
        if (workbook == Context.Workbook)
        {
            Import.SetupHeader = listColumns;
        }

        // Each sheet column from index 2 onward describes one setup column. Row 3 must be
        // non-empty, row 4 holds the sheet index, row 5 the necessary flag, row 6 a type code and
        // row 7 the name. The scan stops at the first column failing these checks. The last index
        // of the second dimension is never visited.
        for (var i = 2; i < range.GetUpperBound(1); i++)
        {
            if (string.IsNullOrEmpty(range[3, i]?.ToString())
                || range[4, i] == null)
            {
                break;
            }

            int number;
            // A non-integer index ends the whole scan rather than skipping just this column.
            if (!int.TryParse(range[4, i].ToString(), out number))
            {
                break;
            }

            var necessary = range[5, i];

            var sourceRow = range[6, i];
            sourceRow = sourceRow is null ? string.Empty : sourceRow.ToString();

            // IsNecessary is true only when row 5 converts to exactly 1.
            var column = new Column
            {
                IndexSheet = Convert.ToInt32(number),
                IsNecessary = Convert.ToInt32(necessary) == 1,
                Name = range[7, i] is null ? string.Empty : range[7, i].ToString()
            };

            string? sourceType = sourceRow.ToString();
            // A code not listed here leaves ValueType unset, but the column is still added.
            switch (sourceType)
            {
                case "A":
                    column.ValueType = "String";
                    break;
                case "B":
                    column.ValueType = "Beleg";
                    break;
                case "D":
                    column.ValueType = "DateTime";
                    break;
                case "N":
                    column.ValueType = "Double";
                    break;
                case "F":
                    // Code "F" skips the Add, so such columns are never matched.
                    continue;
            }

            listColumns.Add(column);
        }

        return listColumns;
    }
    private object[,] GetData(dynamic workbook)
    {
        using ISheetWrapper sheet = Context.ExcelLegacyWrapper.FindSheet(Context.Constants.TAB_IMPORT, workbook);
        // The data width ends at the column headed "Quellzeile". When that header is not found, -1
        // comes back and the method returns null.
        int columnEnd = sheet.GetRangeColumn("Quellzeile");
        return columnEnd == -1
                ? null
                : sheet.GetData(false, 1, columnEnd);
    }

    private string Normalize(string input)
    {
        // Lowercases, then strips whitespace, dots, slashes, hyphens, underscores and the letters
        // ä, ö and ü. For example, "Bu.-Schlüssel" becomes "buschlssel", which the switch maps to
        // "b".
        var output = Regex.Replace(input.ToLowerInvariant(), @"[\n\r\s\./\-_äöü]", string.Empty);

        switch (output)
        {
            case "einnahme":
                output = "einnahmen";
                break;
            case "ausgabe":
                output = "ausgaben";
                break;
            case "rechnnr":
            case "rechnr":
            case "belegfeld1rechnnr":
            case "rechnungsnummer":
            case "belegfeld1":
                // IsKasse decides which target spelling the invoice-number variants collapse to.
                output = IsKasse ? "rechnr(belegfeld1)" : "rechnnr(belegfeld1)";
                break;
            case "belegnr":
            case "belegnummer":
            case "belegfeld2":
                output = IsKasse ? "belegnr(belegfeld2)" : "belegfeld2";
                break;
            case "kost1":
            case "kostenstelle":
            case "kostenstelle1":
                output = "kostenstelle(kost1)";
                break;
            case "kostenstelle2":
                output = "kost2";
                break;
            case "ust":
            case "ustsatzin":
            case "ustsatz":
            case "ustin%":
            case "steuer":
                output = "ustin";
                break;
            case "tagesbestand":
                output = "bestand";
                break;

            case "gegenkonto":
            case "gegenkto":
            case "gegenktonr":
            case "gegkto":
            case "gegktonr":
            case "gegkonto":
            case "personenkonto":
            case "perskonto":
            case "personenkto":
            case "perskto":
            case "persktonr":
                // Example: "Gegen-Kto Nr." normalizes to "gegenktonr" and then to "gegenkto" when
                // IsKasse is set, otherwise to "gegenkonto(debkred)".
                output = IsKasse ? "gegenkto" : "gegenkonto(debkred)";
                break;
            case "konto":
            case "ktonr":
            case "kontonummer":
            case "sachkonto":
                output ="(sach)konto" ; 
                break ; 
            case "text":
            case "bezeichnung":
            case "belegtext":
            case "buchungstext":
                output = IsKasse ? "text" : "nameundort";
                break;
            case "datum":
            case "rechndatum":
            case "rechdatum":
            case "redatum":
            case "redat":
                output = "belegdatum";
                break;
            case "buschl":
            case "buschlssel":
            case "bschl":
            case "bschlssel":
                output = "b";
                break;
            case "uschl":
            case "uschlssel":
                output = "u";
                break;

            // IsKasse wins over IsWareneingang. Without either flag, "soll" maps to
            // "gutschriftenuretouren", the reverse of the Wareneingang mapping.
            case "soll":
            case "umsatz":
                output = IsKasse
                         ? "einnahmen"
                         : IsWareneingang
                           ? "bruttorechnungsbetrag"
                           : "gutschriftenuretouren";
                break;
            // The mirror image of "soll": the two non-Kasse targets are swapped.
            case "haben":
                output = IsKasse
                         ? "ausgaben"
                         : IsWareneingang
                           ? "gutschriftenuretouren"
                           : "bruttorechnungsbetrag";
                break;
        }

        return output;
    }
}
