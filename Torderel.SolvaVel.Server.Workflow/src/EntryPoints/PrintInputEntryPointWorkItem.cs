/*
 * Applies print header and footer settings to sheets of an Excel workbook. OnRunStarted resolves
 * the workbook and picks the target sheets. It reads the settings once from the
 * "Druckeinstellungen" sheet with ReadHeaderFooterWorkItem, then runs one
 * BuildHeaderFooterWorkItem per target sheet with that result. Screen updating and events are
 * switched off during the work and restored in a finally block, which also reactivates the sheet
 * that was active at the start.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Server.Workflow.Steps.HeaderFooter;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.WorkItemModel;

namespace Torderel.SolvaVel.Server.Workflow.EntryPoints
{
    /// <summary>
    /// Callers reach this through IPrint. Worksheet or Workbook must be set before the run; with
    /// neither set, only Error is set.
    /// </summary>
    [UsedImplicitly, WorkItem(typeof(IPrint))]
    internal sealed class PrintInputEntryPointWorkItem : ContextBasedEntrypointBase, IPrint
    {
        public dynamic Worksheet { get; set; }
        public dynamic Workbook { get; set; }

        protected override void OnRunStarted()
        {
            if (Workbook == null && Worksheet == null)
            {
                this.Error = "Es wurde keine Arbeitsmappe zur Aufbereitung übergeben.";
                return;
            }

            // When only a sheet is given, its parent workbook becomes the run context.
            if (Workbook == null)
                Workbook = Worksheet.Parent;

            SetRunningContext(Workbook);

            Context.ExcelLegacyWrapper.SetScreenUpdating(false);
            // The sheet active now is kept so the finally block can activate it again.
            dynamic winStruc = Context.ExcelLegacyWrapper.GetActiveSheet(Context.Workbook);
            var maskList = new List<string>();
            // With no single sheet given, the targets are every sheet named two digits, then a
            // dot, whitespace or underscore, then four digits, plus the two constant tabs. For
            // example, "03_2021" matches and "3.2021" does not.
            if (this.Worksheet == null)
            {
                List<string> workSheetList = Context.ExcelLegacyWrapper.GetSheetNames(Context.Workbook);
                maskList.AddRange(workSheetList.FindAll((string item) => Regex.IsMatch(item, "^\\d{2}[.\\s_]\\d{4}$")));
                maskList.Add(Context.Constants.TAB_TEXTE);
                maskList.Add(Context.Constants.TAB_KOST);
            }
            else
                maskList.Add(this.Worksheet.Name);

            // The previous events setting is kept so the finally block puts it back instead of
            // forcing events on.
            dynamic originalEventsEnabled = Context.ExcelLegacyWrapper.SetEnableEvents(false, Context.ExcelLegacyWrapper.GetApplication());
            try
            {
                var headerFooterStruct = default(HeaderFooterStruct);
                using (ISheetWrapper sheetPrintSettings = Context.ExcelLegacyWrapper.FindSheet("Druckeinstellungen", Context.Workbook))
                {
                    // Returning here still runs the finally block, and Success stays false.
                    if (sheetPrintSettings is null)
                    {
                        this.Error = "Die übergebene Arbeitsmappe enthält keine Druckeinstellungen.";
                        return;
                    }
                    using (ReadHeaderFooterWorkItem readHeaderFooterWorkItem = this.WorkItems.AddNew<ReadHeaderFooterWorkItem>())
                    {
                        readHeaderFooterWorkItem.Context = Context;
                        readHeaderFooterWorkItem.SheetPrintSettings = sheetPrintSettings;
                        readHeaderFooterWorkItem.PrintType = PrintTypeEnum.Erfassung;
                        readHeaderFooterWorkItem.Run();
                        headerFooterStruct = readHeaderFooterWorkItem.Result;
                    }
                }

                // A null settings result skips every build. The first failed build ends the loop,
                // so later sheets are left unchanged and Success stays false.
                if (!(headerFooterStruct is null))
                    foreach (string item in maskList)
                    {
                        using (BuildHeaderFooterWorkItem buildHeaderFooterWorkItem = this.WorkItems.AddNew<BuildHeaderFooterWorkItem>())
                        {
                            buildHeaderFooterWorkItem.Context = Context;
                            buildHeaderFooterWorkItem.HeaderFooterStruct = headerFooterStruct;
                            buildHeaderFooterWorkItem.Sheet = item;
                            buildHeaderFooterWorkItem.Run();
                            if (!buildHeaderFooterWorkItem.Success)
                                return;
                        }
                    }
            }
            catch (Exception e2)
            {
                // The exception is logged and shown, not rethrown, so execution goes on past the
                // finally block.
                Tracer.Error("SolvaVel", e2);
                ExceptionInfo.ShowException(this, e2);
            }
            finally
            {
                Context.ExcelLegacyWrapper.SetEnableEvents(originalEventsEnabled, Context.ExcelLegacyWrapper.GetApplication());
                using (ISheetWrapper origSheet = Context.ExcelLegacyWrapper.FindSheet(winStruc, Context.Workbook))
                    origSheet.Activate();
                Context.ExcelLegacyWrapper.SetScreenUpdating(true);
            }
            this.Success = true;
        }

        public bool Success { get; private set; }
        public string Error { get; private set; }
    }
}
