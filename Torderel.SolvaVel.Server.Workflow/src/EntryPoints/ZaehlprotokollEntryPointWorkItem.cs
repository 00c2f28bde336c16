/*
 * Reads the rows of the "Zählprotokoll" sheet into a ZaehlprotokollList, shows them in a modeless
 * dialog owned by the Excel window, and writes changed rows back when the dialog is confirmed.
 * OnRunStarted checks the workbook's tool version and then calls Show. Show fills the list and
 * publishes it, a date range and a preselected row in State, then blocks in a DoEvents loop until
 * DialogClosed sets the closed flag. The list is kept in a field so that DialogClosed can hand the
 * same objects, as edited by the dialog, to WriteZaehlprotokolle.
 */
using System;
using System.Collections.Generic;
using Torderel.Framework;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.Messages;
using Torderel.Framework.WorkItemModel;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.DataObjects;


namespace Torderel.SolvaVel.Server.Workflow.EntryPoints
{
    /// <summary>
    /// Eintrittspunkt für die Dialoge Zaehlprotokoll
    /// </summary>
    [WorkItem(typeof(IZaehlprotokollWorkItem))]
    [UsedImplicitly]
    public sealed class ZaehlprotokollEntryPointWorkItem : ContextBasedEntrypointBase, IZaehlprotokollWorkItem
    {
        /// <summary>
        /// Set only by DialogClosed; Show polls it to leave its message loop, so it must become
        /// true on every close path.
        /// </summary>
        private bool closed;
        /// <summary>
        /// Shared between Show, which fills it, and WriteZaehlprotokolle, which writes its dirty
        /// rows; it stays null until Show has run.
        /// </summary>
        private ZaehlprotokollList zaehlprotokollList;

        /// <summary>
        /// Late-bound cell range; when its value is a date, Show preselects the row with that date.
        /// </summary>
        public dynamic Range { get; set; }
        public dynamic Worksheet { get; set; }

        protected override void OnRunStarted()
        {
            // Any exception, including one thrown while reading or writing rows, is traced and
            // shown here rather than propagated.
            try
            {
                // Worksheet.Parent is passed as the running context, so Worksheet must be set
                // before the run starts.
                SetRunningContext(Worksheet.Parent);

                //Versionscheck
                if (Context.WorkbookSettings.ToolStand.GetValueOrDefault(0) < 40)
                {
                    // Runs when ToolStand is below 40 or unset (null counts as 0); the dialog is
                    // not opened.
                    MessageManager.Show<MessageResult>("KB10004");
                    return;
                }

                Show();
            }
            catch (Exception ex)
            {
                Tracer.Error("SolvaVel", ex);
                ExceptionInfo.ShowException(this, ex, null);
            }
            finally
            {
                // The finally block runs even after the early return from the version check, so
                // the workbook is released on every path.
                ExcelAccessService.Release(Context.Workbook);
            }
        }

        private void DialogClosed(object sender, DataEventArgs<bool> e)
        {
            try
            {
                // e.Data is true only for a confirmed close; a cancelled dialog leaves the sheet
                // unchanged.
                if (e.Data)
                {
                    // Only a confirmed close writes back; the flag ends the wait loop in Show either
                    // way, also when the write throws.
                    WriteZaehlprotokolle();
                }
            }
            finally
            {
                closed = true;
            }
        }

        /// <summary>
        /// liest die Daten aus dem Zählprotokoll ein.
        /// </summary>
        /// <returns>Objekt mit allen Daten des Zählprotokolls.</returns>
        private ZaehlprotokollList FillZaehlprotokoll()
        {
            var result = new ZaehlprotokollList(Context) { StartRow = Context.Constants.ROW_ZP_START };

            using (ISheetWrapper sheet = Context.ExcelLegacyWrapper.FindSheet("Zählprotokoll", Context.Workbook))
            {
                // The block's lower bounds are used as the array's origin; with Excel's usual
                // 1-based arrays, array row 1 is the sheet row ROW_ZP_START.
                var dataArray = sheet.GetData(Context.MdtStammdaten.SupportGoBd, Context.Constants.ROW_ZP_START, Context.Constants.COL_ZP_START, Context.Constants.COL_ZP_END);

                if (dataArray == null)
                {
                    return result;
                }

                // Converts sheet columns to array columns. With COL_ZP_START = 3 and a lower bound
                // of 1, the offset is 2, so sheet column 5 is array column 3.
                var startColOffset = Context.Constants.COL_ZP_START - dataArray.GetLowerBound(0);

                for (var row = dataArray.GetLowerBound(0); row <= dataArray.GetUpperBound(0); row++)
                {
                    var zeile = new Zaehlprotokoll();
                    // Maps back to the sheet row. With StartRow 5, array row 1 becomes row 5 and
                    // array row 4 becomes row 8.
                    zeile.Row = row + result.StartRow - 1;

                    // Holds the date and count cells in the order they are read; its length later
                    // sizes the row block that WriteZaehlprotokolle writes.
                    var rawData = new object[Context.Constants.COL_ZP_WERT_END - (Context.Constants.COL_ZP_START - startColOffset)];
                    var rawDataCount = 0;

                    decimal tagessaldo = 0;

                    for (var col = dataArray.GetLowerBound(1); col <= dataArray.GetUpperBound(1); col++)
                    {
                        // The date column is tested before the count range, so it is never treated
                        // as a count even though it lies inside that range.
                        if (col == Context.Constants.COL_ZP_DATE - startColOffset)
                        {
                            //Datum
                            var tmpDate = dataArray[row, col];
                            if (tmpDate == null)
                            {
                                //kein Datum (leere Zeile)
                                break;
                            }
                            // Utilities.GetDate returns DateTime.MinValue for input it cannot
                            // read. The user is warned and the financial-year start is used
                            // instead; if WjBeginn is also null, the date stays MinValue and the
                            // row is dropped below.
                            var newDatumKey = Utilities.GetDate(tmpDate);
                            if (newDatumKey == DateTime.MinValue)
                            {
                                MessageManager.Show<MessageResult>("KB10064", row, tmpDate, Context.MdtStammdaten.WjBeginn);
                                newDatumKey = Context.MdtStammdaten.WjBeginn.GetValueOrDefault();
                            }
                            zeile.DatumKey = newDatumKey;
                            rawData[rawDataCount] = tmpDate;
                            rawDataCount++;
                        }
                        else if (col <= Context.Constants.COL_ZP_WERT_END - startColOffset)
                        {
                            //Wert aus Zählriegel
                            var tmpZone = new ZaehlZeile(col + dataArray.GetLowerBound(1));
                            var tmpValue = dataArray[row, col];
                            if (tmpValue == null)
                            {
                                tmpZone.Anzahl = 0;
                            }
                            else
                            {
                                // A non-numeric cell makes Convert.ToInt32 throw, which ends the
                                // whole run in OnRunStarted's catch.
                                tmpZone.Anzahl = Convert.ToInt32(tmpValue);
                            }
                            zeile.ZeilenListe.Add(tmpZone);
                            rawData[rawDataCount] = tmpValue;
                            rawDataCount++;
                        }
                        else if (col == Context.Constants.COL_ZP_NAME - startColOffset)
                        {
                            //Name
                            var tmpValue = (dataArray[row, col] ?? "").ToString();
                            zeile.Name = tmpValue;
                        }
                        else if (col == Context.Constants.COL_ZP_SUMME - startColOffset || col == Context.Constants.COL_ZP_FEHLBETRAG - startColOffset)
                        {
                            //Tagessaldo/Kassenfehlbetrag
                            var tmpValue = dataArray[row, col];
                            // Both the total and the shortfall column are added into one value.
                            // For example, 120.5 and -0.5 give a Tagessaldo of 120.
                            if (tmpValue is double)
                            {
                                tagessaldo += (decimal)(double)tmpValue;
                            }
                            else
                            {
                                decimal tmpDecimal;
                                // Text cells are parsed with the current culture; unparsable text
                                // is skipped and adds nothing.
                                if (tmpValue != null && decimal.TryParse(tmpValue.ToString(), out tmpDecimal))
                                {
                                    tagessaldo += tmpDecimal;
                                }
                            }
                        }
                    }

                    //Leere Zeile kann ignoriert werden.
                    if (zeile.DatumKey == DateTime.MinValue)
                    {
                        continue;
                    }

                    zeile.Tagessaldo = tagessaldo;
                    zeile.RawData = rawData;

                    // The footprint is taken after every field is set, before the row is handed to
                    // the dialog through State.
                    zeile.CreateFootprint();
                    result.Zaehlprotokolle.Add(zeile);
                }
            }
            return result;
        }

        /// <summary>
        /// Zeigt das Zählprotokoll.
        /// </summary>
        private void Show()
        {
            zaehlprotokollList = FillZaehlprotokoll();
            State["Zaehlprotokoll"] = zaehlprotokollList;
            if (zaehlprotokollList.Zaehlprotokolle.Count > 0)
            {
                // The first row is the default selection; a matching date in Range can replace it
                // below.
                State["SelectedZaehlprotokoll"] = zaehlprotokollList.Zaehlprotokolle[0];
            }
            // MinDate and MaxDate limit the dialog to the calendar year in ToolJahr, for example
            // 2024-01-01 to 2024-12-31.
            var wjYear = Convert.ToInt32(Context.WorkbookSettings.ToolJahr);
            State["MinDate"] = new DateTime(wjYear, 1, 1);
            State["MaxDate"] = new DateTime(wjYear, 12, 31);
            if (Range != null)
            {
                var rngValue = Range.Value;
                if (rngValue is DateTime)
                {
                    // Only an exact DateTime match selects a row; a date with a time part finds
                    // none and keeps the default.
                    var selectedZaehlprotokoll = zaehlprotokollList.Zaehlprotokolle.Find(item => item.DatumKey == (DateTime)rngValue);
                    if (selectedZaehlprotokoll != null)
                    {
                        State["SelectedZaehlprotokoll"] = selectedZaehlprotokoll;
                    }
                }
            }
            var dialogHelper = Items.AddNew<DialogHelper>();
            var smartPart = dialogHelper.AddNewSmartPart(Guid.NewGuid().ToString(), "ZaehlprotokollView");
            int hWnd = Context.Workbook.Application.Hwnd;
            var frm = dialogHelper.CreateModelessForm();
            frm.DialogClosed += DialogClosed;
            frm.Show(smartPart, hWnd);
            // The modeless form does not block, so this loop pumps messages until DialogClosed
            // sets closed.
            while (!closed)
            {
                dialogHelper.DoEvents();
            }
            // The handler is removed only after the loop ends.
            frm.DialogClosed -= DialogClosed;
        }

        /// <summary>
        /// schreibt das Zählprotokoll auf das Tabellenblatt
        /// </summary>
        private void WriteZaehlprotokolle()
        {
            if (zaehlprotokollList == null)
            {
                return;
            }

            using (ISheetWrapper sheet = Context.ExcelLegacyWrapper.FindSheet("Zählprotokoll", Context.Workbook))
            {
                // The return value records whether the sheet was protected, so protection is
                // restored only in that case.
                var isProtected = sheet.UnprotectSheet(Context.MdtStammdaten.SupportGoBd);

                foreach (var zeile in zaehlprotokollList.Zaehlprotokolle)
                {
                    if (zeile.IsDirty())
                    {
                        // Cells whose index is not filled stay null in the block written to the
                        // sheet.
                        var data = new object[1, ((object[])zeile.RawData).Length];
                        data[0, 0] = zeile.DatumKey;
                        foreach (var zaehlZeile in zeile.ZeilenListe)
                        {
                            // Each count is placed at its own Column index in the block; index 0
                            // is reserved for the date.
                            data[0, zaehlZeile.Column] = zaehlZeile.Anzahl;
                        }

                        sheet.SetValue2Data(Context.MdtStammdaten.SupportGoBd, zeile.Row, Context.Constants.COL_ZP_START, data, false);

                        // Name lies outside the date and count block, so it is written separately
                        // to its own column.
                        var nameData = new object[1, 1];
                        nameData[0, 0] = zeile.Name;
                        sheet.SetValue2Data(Context.MdtStammdaten.SupportGoBd, zeile.Row, Context.Constants.COL_ZP_NAME, nameData, false);
                    }
                }
                if (isProtected)
                {
                    sheet.ProtectSheet(Context.MdtStammdaten.SupportGoBd);
                }
            }
        }
    }
}
