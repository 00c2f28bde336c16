/*
 * Copies data from the sheets of a source workbook into the matching sheets of a target workbook.
 * OnRunStarted turns on the target's import flag and turns off screen updating. It builds column
 * blocks once from the target's import table, then passes each chosen target sheet to
 * ReadAndWrite, which finds the matching source sheet. For each sheet, GetData and GetMaxLfdNummer
 * fill the shared blocks and a CopyStruct from the source, and SetData gives both to a child
 * CopyBlocksWorkItem that writes them. The finally block in OnRunStarted restores the import flag
 * and screen updating.
 */
using Torderel.SolvaVel.Server.Workflow.Base;
using System;
using System.Collections.Generic;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;
using Torderel.SolvaVel.Interface;
using System.Linq;
using System.Text.RegularExpressions;

namespace Torderel.SolvaVel.Server.Workflow.Steps
{
    /// <summary>
    /// Callers must set ContextSource, ContextTarget and Version before running; Progress and
    /// TargetSheet may stay null, because every use of them checks for null first.
    /// </summary>
    internal class CopyBewegungsdatenWorkItem : StepWorkItem
    {
        /// <summary>
        /// These are first-index positions in the import-table array: an empty entry at
        /// ShtrowColumn ends the scan, and ShtrowNumber holds the integer that becomes TargetStart
        /// and TargetEnd.
        /// </summary>
        private const int ShtrowColumn = 4; //D     
        private const int ShtrowNumber = 3; //C

        /// <summary>
        /// Writes the ToolDatenImport setting into the target workbook itself, so the flag is
        /// stored there as well as in the in-memory settings.
        /// </summary>
        private readonly IExcelAccessService excelAccessService;

        [InjectionConstructor]
        public CopyBewegungsdatenWorkItem([ServiceDependency]IExcelAccessService excelAccessService)
        {
            using (Tracer.TraceMethod())
            {
                this.excelAccessService = excelAccessService;
            }
        }

        #region Properties

        public RunningContext ContextSource { private get; set; }

        public RunningContext ContextTarget { private get; set; }

        public ProgressWorkItem Progress { private get; set; }

        /// <summary>
        /// GetCopyBlocks scales this by 100, truncates it and writes it to the Quellversion range
        /// before reading the blocks, so it must be set before the run.
        /// </summary>
        public decimal Version { private get; set; }

        /// <summary>
        /// When null, the run copies every target sheet whose name contains two digits, a dot and
        /// four digits.
        /// </summary>
        public string TargetSheet { get; set; }

        #endregion

        /// <summary>
        /// Starts the run.
        /// </summary>
        protected override void OnRunStarted()
        {
            using (Tracer.TraceMethod())
            {
                // Performance-Trick: Aufgrund der Performance müssen wir für diesen Import
                // gar alles "hart" abschalten
                ContextTarget.WorkbookSettings.ToolDatenImport = true;

                excelAccessService.WriteSingleSetting("ToolDatenImport", true, ContextTarget.Workbook, this);

                // Screen refresh stays off for the whole copy; the finally block switches it and
                // the import flag back, also when an exception escapes.
                try
                {
                    // The source names are only used for lookup in ReadAndWrite; the target names
                    // decide which sheets are processed.
                    List<string> sheetNamesTarget = ContextTarget.ExcelLegacyWrapper.GetSheetNames(ContextTarget.Workbook);
                    List<string> sheetNamesSource = ContextSource.ExcelLegacyWrapper.GetSheetNames(ContextSource.Workbook);

                    ContextTarget.ExcelLegacyWrapper.SetScreenUpdating(false, ContextTarget.Workbook.Application);

                    // The block layout depends only on the import table, so it is built once and
                    // reused for every sheet.
                    List<Block> blocks = GetCopyBlocks();

                    // A single named sheet skips the month scan.
                    if (TargetSheet != null)
                    {
                        ReadAndWrite(TargetSheet, sheetNamesSource, blocks);

                        // The finally block still runs after this return, so the flag and screen
                        // updating are restored here too.
                        return;

                    }

                    // Regex.Match is not anchored, so a name such as "Umsatz 07.1234 alt" also
                    // matches. Sheets are processed in the order of the target workbook.
                    var x = sheetNamesTarget
                       .Select(sheetName => new { sheetName, strReg = "\\d{2}\\.\\d{4}" })
                       .Select(e => new { e, match = Regex.Match(e.sheetName, e.strReg) })
                       .Where(e => e.match.Success)
                       .Select(e => e.e.sheetName);

                    foreach (string sheetName in x)
                    {
                        ReadAndWrite(sheetName, sheetNamesSource, blocks);
                    }
                }
                finally
                {
                    ContextTarget.WorkbookSettings.ToolDatenImport = false;

                    excelAccessService.WriteSingleSetting("ToolDatenImport", false, ContextTarget.Workbook, this);

                    ContextTarget.ExcelLegacyWrapper.SetScreenUpdating(true, ContextTarget.Workbook.Application);
                }
            }
        }

        /// <summary>
        /// Looks for a source sheet with the same name, then with dots replaced by underscores
        /// ("07.1234" becomes "07_1234"). If neither exists, it logs an error and skips the sheet
        /// without throwing. The local targetSheetName holds the matching source sheet's name.
        /// </summary>
        private void ReadAndWrite(string sheetName, List<string> sheetNamesSource, List<Block> blocks)
        {
            if (Progress != null)
            {
                Progress.SetCaption("Kopiere " + sheetName);
            }

            string targetSheetName;
            if (sheetNamesSource.Contains(sheetName))
            {
                targetSheetName = sheetName;
            }
            else
            {
                // als 2. Versuch einen alten Punkt versuchen
                string sheetName2 = sheetName.Replace(".", "_");
                if (sheetNamesSource.Contains(sheetName2))
                {
                    targetSheetName = sheetName2;
                }
                else
                {
                    Tracer.Error("Im neuen Workbook wurde das Sheet {0} nicht gefunden", sheetName);
                    return;
                }
            }

            CopyData(sheetName, targetSheetName, blocks);
        }

        /// <summary>
        /// Datenübernahme
        /// </summary>
        /// <param name="sheetName">Sheet</param>
        private void CopyData(string sheetName, string sheetQuelle, List<Block> blocks)
        {
            using (Tracer.TraceMethod(sheetName, sheetQuelle))
            {
                // Any exception for one sheet is logged and swallowed, so the run moves on to the
                // next sheet.
                try
                {
                    if (Progress != null)
                    {
                        Progress.SetCaption("Lese Daten aus " + sheetName);
                    }

                    var cs = GetData(sheetName, sheetQuelle, blocks);
                    SetData(blocks, cs);

                }
                catch (Exception exception)
                {
                    Tracer.Error(exception);
                }

            }
        }

        /// <summary>
        /// Writes the version and the variant (2 when the source supports GoBd, 1 otherwise) into
        /// the import sheet, then groups consecutive entries into blocks. Example: source columns
        /// 5, 6, 7, empty, 10 with numbers 1 to 5 give {5–7, target 1–3} and {10–10, target 5–5}. A
        /// trailing block can stay empty with SourceStart 0; GetData skips it.
        /// </summary>
        private List<Block> GetCopyBlocks()
        {
            using (Tracer.TraceMethod())
            {

                List<Block> blocks = new List<Block>();

                // 20.50 wird zu 2050
                int version = (int)(this.Version * 100);

                using (ISheetWrapper sheetSource = ContextTarget.ExcelLegacyWrapper.FindSheet(ContextTarget.Constants.TAB_IMPORT, ContextTarget.Workbook))
                {
                    sheetSource.SetRange("Quellversion", version);

                    sheetSource.SetRange("Quellvariante", ContextSource.MdtStammdaten.SupportGoBd ? 2 : 1);

                    // The value stored in the Quellzeile cell is used as the first index into the
                    // array, choosing which entry of each position is read as the source column.
                    int column = Convert.ToInt32(sheetSource.GetRangeValue("Quellzeile"));
                    int startColumn = sheetSource.GetRangeColumn("Quellzeile");
                    object[,] values = sheetSource.GetData(false, 1, startColumn);

                    var actBlock = new Block();
                    blocks.Add(actBlock);
                    // The upper bound is the Quellzeile column itself, so the loop stops one
                    // column short of it and still reads every column of the import table; a
                    // row stops the scan when column D is empty
                    // or column C is not an integer.
                    for (int i = 2; i < values.GetUpperBound(1); i++)
                    {
                        object shtrowString = values[ShtrowNumber, i];
                        if (values[ShtrowColumn, i] == null)
                        {
                            break;
                        }
                        int shtrowNumber;
                        if (!int.TryParse(Convert.ToString(shtrowString), out shtrowNumber))
                        {
                            break;
                        }

                        object act = values[column, i];

                        if (act != null)
                        {
                            int sColumn = Convert.ToInt32(act);

                            // SourceStart 0 means "not started yet", so a source column of 0 would
                            // never open a block. SourceEnd simply follows the last entry, and the
                            // columns in between are not checked for gaps.
                            if (actBlock.SourceStart == 0)
                            {
                                actBlock.SourceStart = sColumn;
                                actBlock.TargetStart = shtrowNumber;
                            }
                            actBlock.SourceEnd = sColumn;
                            actBlock.TargetEnd = shtrowNumber;
                        }
                        else
                        {
                            // kein Quellwert
                            if (actBlock.SourceStart > 0)
                            {
                                // neu initalisieren!
                                actBlock = new Block();
                                blocks.Add(actBlock);
                            }

                        }
                    }


                }
                return blocks;

            }
        }


        /// <summary>
        /// Details aus dem Workbook holen
        /// </summary>
        /// <param name="sheetName">Sheet</param>
        /// <returns>Struct mit enthaltenen Details</returns>
        private CopyStruct GetData(string sheetName, string sheetQuelle, List<Block> blocks)
        {
            // Reads the source sheet from ROW_BS_START to the COL_BS_ENDE column. Each started
            // block gets its columns stored in its DataList under the target sheet name, and the
            // CopyStruct gets the last row and the highest running number.
            using (Tracer.TraceMethod(sheetName, sheetQuelle, blocks))
            {
                // muss für die Bestimmung der nächsten freien Zeile benutzt werden
                CopyStruct cs = new CopyStruct() { SheetName = sheetName };

                using (ISheetWrapper sheetSource = ContextSource.ExcelLegacyWrapper.FindSheet(sheetQuelle, ContextSource.Workbook))
                {
                    object[,] values = sheetSource.GetData(ContextSource.MdtStammdaten.SupportGoBd, ContextSource.Constants.ROW_BS_START, ContextSource.Constants.COL_BS_ENDE);

                    // With no data, the struct keeps its defaults and the blocks get no entry for
                    // this sheet.
                    if (values == null)
                    {
                        return cs;
                    }

                    // Turns the array size into a sheet row number. For example, an upper bound of
                    // 50 with ROW_BS_START 10 gives 59.
                    cs.MaxLines = values.GetUpperBound(0) + ContextSource.Constants.ROW_BS_START - 1;

                    foreach (var item in blocks)
                    {
                        if (item.SourceStart != 0)
                        {
                            // Reads the rows from ROW_BS_START to MaxLines across the block's
                            // source columns, from SourceStart to SourceEnd.
                            object[,] value = sheetSource.GetRangeData(ContextSource.MdtStammdaten.SupportGoBd, ContextSource.Constants.ROW_BS_START, item.SourceStart, cs.MaxLines, item.SourceEnd, false);

                            item.DataList.Add(sheetName, value);
                        }
                    }

                    GetMaxLfdNummer(cs, sheetSource);

                }

                return cs;
            }
        }

        /// <summary>
        /// Makes MaxLfdNr at least the largest running number and at least the number of rows
        /// scanned. Values 3, 0, 0 give 3; values 1, 1, 1, 1 give 4.
        /// </summary>
        private void GetMaxLfdNummer(CopyStruct cs, ISheetWrapper sheetSource)
        {
            using (Tracer.TraceMethod(cs, sheetSource))
            {
                int lfdNrDef = 1;

                // When MaxLines equals ROW_BS_START (a single data row), the scan is skipped and
                // MaxLfdNr keeps its initial value.
                if (cs.MaxLines > ContextSource.Constants.ROW_BS_START)
                {
                    object[,] vals = sheetSource.GetRangeData(ContextSource.MdtStammdaten.SupportGoBd, ContextSource.Constants.ROW_BS_START, ContextSource.Constants.COL_AW_LFDNR, cs.MaxLines, ContextSource.Constants.COL_AW_LFDNR, false);

                    for (int i = vals.GetLowerBound(0); i <= vals.GetUpperBound(0); i++)
                    {
                        // Reads from second index 1, which is the single running-number column in
                        // the range.
                        int act = Convert.ToInt32(vals[i, 1]);
                        if (act > cs.MaxLfdNr)
                        {
                            cs.MaxLfdNr = act;
                        }

                        // Lauf-Nr muss mindestens Zeilen haben
                        if (cs.MaxLfdNr < lfdNrDef)
                        {
                            cs.MaxLfdNr = lfdNrDef;
                        }

                        lfdNrDef++;
                    }
                }
            }
        }

        /// <summary>
        /// Creates the child through WorkItems.AddNew, passes it the target context, the progress,
        /// the blocks, the struct and the source GoBd flag, and runs it synchronously. The using
        /// block disposes the child after each sheet.
        /// </summary>
        private void SetData(List<Block> blocks, CopyStruct cs)
        {

            using (CopyBlocksWorkItem workItem = WorkItems.AddNew<CopyBlocksWorkItem>())
            {
                workItem.ContextTarget = this.ContextTarget;
                workItem.Progress = this.Progress;
                workItem.CopyBlocks = blocks;
                workItem.CopyStructItem = cs;
                workItem.SupportsSourceGoBd = this.ContextSource.MdtStammdaten.SupportGoBd;
                workItem.Run();
            }
            return;
        }
    }
}
