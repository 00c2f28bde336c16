/*
 * Builds a single-month report in GoBD mode through a child MonthReportWorkItem, then exports that
 * report's Excel workbook to PDF through a child GoBDPdfWorkItem and keeps the resulting path in
 * PdfFile. The caught failures in either stage are traced and end the run without rethrowing, so
 * they show up only in the trace and in PdfFile, not as an exception to the caller. Unless the
 * DontCloseReport setting is on, the report workbook is closed without a save prompt and the month
 * report is cleared. Once a workbook exists, the Excel application is closed and released on every
 * path.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Torderel.Framework;
using Torderel.Framework.Diagnostics;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Server.Workflow.Base;
using Torderel.SolvaVel.Server.Workflow.Steps.Report;

namespace Torderel.SolvaVel.Server.Workflow.EntryPoints
{
    internal class CreateGoBdReportWorkItem : StepWorkItem
    {
        public string Month { get; set; }

        public RunningContext Context { get; set; }

        public DateTime Gebuchtvon { get; set; }

        public DateTime Gebuchtbis { get; set; }

        public string Pfad { get; set; }

        public string Datei { get; internal set; }

        /// <summary>
        /// Read as pairs: each even index and the odd index after it form one AddFile call.
        /// </summary>
        public string[] ExportFile { get; set; }

        public string PdfFile { get; private set; }

        protected override void OnRunStarted()
        {

            // The using block disposes the month report only after the PDF stage, so
            // mr.ClearWorkbook below still acts on a live item.
            using (MonthReportWorkItem mr = WorkItems.AddNew<MonthReportWorkItem>())
            {
                // Bericht aktualisieren
                try
                {
                    mr.Page = Month;
                    mr.Context = Context;
                    mr.GobdModus = true;
                    mr.GebuchtVon = Gebuchtvon;
                    mr.GebuchtBis = Gebuchtbis;
                    // The requested month is the only entry in both sheet lists, so the report
                    // covers just that page.
                    mr.SheetsWithData = new System.Collections.Generic.List<string>() { Month };
                    mr.AllSheets = new System.Collections.Generic.List<string>() { Month };
                    mr.NoGraphics = true;
                    mr.Run();
                }
                catch (SolvaVelException ex)
                {
                    Tracer.Error("SolvaVel", ex);
                    // Returning here still disposes mr through the using block; no export is
                    // attempted and PdfFile keeps whatever value it had.
                    return;
                }
                catch (COMException ex)
                {
                    Tracer.Error("SolvaVel", ex);
                    return;
                }
                dynamic workbook = mr.BerichtWorkbook;
                // A report run that yields no workbook ends quietly, with PdfFile unchanged.
                if (workbook != null)
                {
                    // Cleared first so that a failed export leaves null rather than a path from an
                    // earlier run.
                    PdfFile = null;

                    Services.Get<IFormProvider>(true).DoEvents();

                    dynamic excel = workbook.Application;
                    try
                    {
                        Context.ExcelLegacyWrapper.SetScreenUpdating(true, excel);
                        Context.ExcelLegacyWrapper.SetEnableEvents(true, excel);

                        using (GoBDPdfWorkItem wi = WorkItems.AddNew<GoBDPdfWorkItem>())
                        {
                            wi.ExcelWorkbook = workbook;
                            wi.Caption = Datei;
                            wi.PdfPath = Pfad;
                            // For {"a","b","c","d"} this calls AddFile("a","b") at i=1 and
                            // AddFile("c","d") at i=3; with an odd length the last entry is
                            // skipped.
                            for (int i = 1; i < ExportFile.Length; i += 2) wi.AddFile(ExportFile[i - 1], ExportFile[i]);
                            wi.Run();
                            PdfFile = wi.PdfFile;
                        }

                        if (GetSettingDontClosereport() == false)
                        {
                            // Marking the workbook as saved keeps Excel from asking whether to
                            // save when it closes.
                            workbook.Saved = true; // kein Speichern zur Nachfrage
                            Context.ExcelLegacyWrapper.CloseWorkbook(workbook, false, true);

                            // Bericht alter Monat freigeben
                            mr.ClearWorkbook();

                        }
                        return;
                    }
                    catch (FileNotFoundException ex)
                    {
                        Tracer.Error("SolvaVel", ex);
                        return;
                    }
                    catch (COMException ex)
                    {
                        // COM errors during export are traced with an empty message and end the
                        // run.
                        Tracer.Error("SolvaVel", ex, "");
                        return;
                    }
                    catch (TargetInvocationException ex)
                    {
                        Tracer.Error("SolvaVel", ex, "");
                        return;
                    }
                    finally
                    {
                        try
                        {
                            // The finally block runs on every path, including the plain return
                            // after export. CloseApplication quits only when no workbook is left
                            // open, so a report kept open by the setting stays open.
                            Context.ExcelLegacyWrapper.CloseApplication(excel);
                            Context.ExcelLegacyWrapper.Release(excel);
                        }
                        catch (Exception ex)
                        {
                            Tracer.Error("SolvaVel", ex, "Im Finally");
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Returns false when the setting is missing. A string counts only when it is exactly "1",
        /// so "true" gives false. Any other value must equal 1.
        /// </summary>
        private bool GetSettingDontClosereport()
        {
            dynamic dontClose = Services.Get<IEnvironmentService>(true).GetSetting("DontCloseReport");
            if (dontClose == null)
            {
                return false;
            }
            if (dontClose is string)
            {
                return dontClose.Equals("1");
            }
            return dontClose == 1;

        }
    }
}
