/*
 * Runs a booking dialog for one worksheet row and writes the bookings it returns back to the
 * sheet. OnRunStarted resolves the workbook and sets the running context. ShowDialog then fills
 * State with a prefilled RowContent and settings, and Show blocks in an event loop until
 * DialogClosed sets the closed flag. While that loop runs, the "WriteLines" event reaches
 * OnWriteLine, which unprotects the sheet, appends each entry through Write, and in split mode
 * calls DeleteOldRow to delete or mark the original row. OnWriteLine sets the split fields guid,
 * dateTimestring and lfdNrRow before Write and DeleteOldRow read them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Torderel.Framework.Collections;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.StateModel;
using Torderel.Framework.WorkItemModel;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.DataObjects;

namespace Torderel.SolvaVel.Server.Workflow.EntryPoints
{
    [WorkItem(typeof(IBuchen))]
    [UsedImplicitly]
    public sealed class BuchenEntryPointWorkItem : ContextBasedEntrypointBase, IBuchen
    {
        #region Fields

        /// <summary>
        /// Set only by DialogClosed; Show keeps pumping events until it becomes true.
        /// </summary>
        private bool closed;

        /// <summary>
        /// Stays null unless OnWriteLine runs with Split and SupportGoBd, so Write stamps split
        /// columns only in that case.
        /// </summary>
        private Guid? guid;

        /// <summary>
        /// One "dd.MM.yyyy HH:mm:ss" timestamp shared by every row of a split and by the marked
        /// original row.
        /// </summary>
        private string dateTimestring;

        /// <summary>
        /// Running number of the original row, used as the prefix of each split number; for example
        /// 17 with nr 2 gives "'17.2".
        /// </summary>
        private int? lfdNrRow;

        #endregion

        #region Properties

        /// <summary>
        /// Sheet row the booking refers to; GetRowContent clamps it for reading, but the
        /// running-number reads and DeleteOldRow use it as given.
        /// </summary>
        public int Row { get; set; }

        public bool Split { get; set; }

        public bool Success { get; set; }

        /// <summary>
        /// Its Name locates the sheet wrapper and supplies month and year; its Parent serves as
        /// Workbook when none was set.
        /// </summary>
        public dynamic Worksheet { get; set; }

        public dynamic Workbook { get; set; }

        #endregion

        #region Protected methods

        /// <summary>
        /// Workbook must be resolved before SetRunningContext, and ShowDialog does not return until
        /// the dialog is closed.
        /// </summary>
        protected override void OnRunStarted()
        {
            if (Workbook == null) Workbook = Worksheet.Parent;

            SetRunningContext(Workbook);

            ShowDialog();
        }

        #endregion

        #region Private methods

        private void ShowDialog()
        {
            State["Context"] = Context;
            // A missing setting counts as 0, so preset fields are carried only when the setting is
            // exactly 1.
            dynamic carryPresetFields = EnvironmentService.GetSetting("CarryPresetFields") ?? 0;
            dynamic value = carryPresetFields == 1;

            State["Split"] = Split;
            // Split mode and carried presets both prefill from the existing row; otherwise the
            // dialog starts from an empty RowContent.
            if (Split || value)
            {
                RowContent rowContent = GetRowContent();
                if (Split)
                {
                    // LfdNummer is assigned only in GetRowContent's split branch, which is skipped
                    // when no data row can be read, and then no dialog is opened.
                    if (!rowContent.LfdNummer.HasValue)
                    {
                        return;
                    }
                }

                State["RowContent"] = rowContent;
            }
            else
            {
                var rowContent = new RowContent(Context);
                State["RowContent"] = rowContent;
            }

            dynamic carryAutoIncrement = EnvironmentService.GetSetting("CarryAutoIncrement") ?? 0;
            State["CarryAutoIncrement"] = carryAutoIncrement == 1;
            // Falls back to an account length of 4 when the master data has none.
            State["KontoLaenge"] = Context.MdtStammdaten.KtoLaenge ?? 4;
            State["Settings"] = Context.WorkbookSettings;

            // Month and year come from the worksheet name, not from the row data.
            State["Monat"] = Utilities.GetMonthFromSheet(Worksheet.Name);
            State["Jahr"] = Utilities.GetYearFromSheet(Worksheet.Name);

            Show();
        }

        private RowContent GetRowContent()
        {
            var rowContent = new RowContent(Context);
            using (ISheetWrapper sheet = Context.ExcelLegacyWrapper.FindSheet(Worksheet.Name, Context.Workbook))
            {
                // Clamping example: Row 50 with last used row 30 reads row 30, so carried values
                // come from the last filled booking.
                int effectiveRow = Row;
                int lastUsedRow = sheet.LastUsedRow(Context.Constants.ROW_BS_START, Context.Constants.COL_BS_ENDE);
                if (effectiveRow > lastUsedRow)
                {
                    effectiveRow = lastUsedRow;
                }

                // Also reached when the sheet has no rows at or below ROW_BS_START; every field is
                // then left unset.
                if (effectiveRow < Context.Constants.ROW_BS_START)
                {
                    return rowContent;
                }

                // Reads one row, columns 1 to COL_AW_END; the first index uses the array's lower
                // bound and the column constants index the second dimension directly.
                object[,] rangeData =
                    sheet.GetRangeData(
                        Context.MdtStammdaten.SupportGoBd,
                        effectiveRow,
                        1,
                        effectiveRow,
                        Context.Constants.COL_AW_END, false);

                int rangeDataLowerBound = rangeData.GetLowerBound(0);

                dynamic carryAutoIncrement = EnvironmentService.GetSetting("CarryAutoIncrement") == 1;

                // Each field is copied only when its carry setting is true; Split copies them all
                // so the dialog shows the whole row, and auto-increment of Belegfeld1 applies only
                // outside split mode.
                if (Context.WorkbookSettings.SchleppenBeleg1 == true || Split)
                {
                    rowContent.Belegfeld1 = (carryAutoIncrement && !Split)
                        ? Utilities.AutoIncrement(
                            (rangeData[rangeDataLowerBound, Context.Constants.COL_BS_BELEG1] ?? "").ToString())
                        : (rangeData[rangeDataLowerBound, Context.Constants.COL_BS_BELEG1] ?? "").ToString();
                }

                if (Context.WorkbookSettings.SchleppenDatum == true || Split)
                {
                    rowContent.Datum = rangeData[rangeDataLowerBound, Context.Constants.COL_AW_DATUM] as DateTime?;
                }

                if (Context.WorkbookSettings.SchleppenGegKto == true || Split)
                {
                    rowContent.Gegenkonto =
                        (rangeData[rangeDataLowerBound, Context.Constants.COL_BS_GEGENKTO] ?? "").ToString();
                }

                if (Context.WorkbookSettings.SchleppenKost1 == true || Split)
                {
                    rowContent.Kost1 = (rangeData[rangeDataLowerBound, Context.Constants.COL_BS_KOST1] ?? "").ToString();
                }

                // Cash books take the text from COL_BS_TEXT; other books take it from
                // COL_BS_NAMEORT further below.
                if (Context.MdtStammdaten.IsKasse)
                {
                    if (Context.WorkbookSettings.SchleppenText == true || Split)
                    {
                        rowContent.Buchungstext =
                            (rangeData[rangeDataLowerBound, Context.Constants.COL_BS_TEXT] ?? "").ToString();
                    }
                }

                if (Context.WorkbookSettings.SchleppenUSt == true || Split)
                {
                    object value = rangeData[rangeDataLowerBound, Context.Constants.COL_BS_UST];

                    // An empty cell leaves Ust null; any other value goes through
                    // Convert.ToDecimal.
                    rowContent.Ust = value == null ? null : Convert.ToDecimal(value) as decimal?;
                }

                // Account, goods type and paid fields exist only for books that are not cash
                // books.
                if (!Context.MdtStammdaten.IsKasse)
                {
                    if (Context.WorkbookSettings.SchleppenText == true || Split)
                    {
                        rowContent.Buchungstext =
                            (rangeData[rangeDataLowerBound, Context.Constants.COL_BS_NAMEORT] ?? "").ToString();
                    }

                    if (Context.WorkbookSettings.SchleppenKonto == true || Split)
                    {
                        object value = rangeData[rangeDataLowerBound, Context.Constants.COL_BS_KONTO];

                        rowContent.Konto = value?.ToString();
                    }

                    if (Context.WorkbookSettings.SchleppenWarenArt == true || Split)
                    {
                        rowContent.Warenart =
                            (rangeData[rangeDataLowerBound, Context.Constants.COL_BS_WARENART] ?? "").ToString();
                    }

                    if (Split)
                    {
                        rowContent.Bezahlt =
                            (rangeData[rangeDataLowerBound, Context.Constants.COL_BS_BEZAHLT] ?? "").ToString();
                    }
                }

                if (Split)
                {
                    object soll = rangeData[rangeDataLowerBound, Context.Constants.COL_BS_SOLL];
                    object haben = rangeData[rangeDataLowerBound, Context.Constants.COL_BS_HABEN];
                    // An empty Soll makes the entry an expense ("A") with the Haben amount, or 0
                    // if Haben is null; otherwise it is income ("E") with the Soll amount.
                    // Example: Soll empty and Haben 120 gives "A" and 120.
                    if (string.IsNullOrEmpty(soll?.ToString()))
                    {
                        rowContent.EinnahmeAusgabe = "A";
                        rowContent.Umsatz = haben != null ? Convert.ToDecimal(haben) : 0;
                    }
                    else
                    {
                        rowContent.EinnahmeAusgabe = "E";
                        rowContent.Umsatz = Convert.ToDecimal(soll);
                    }

                    // Read from the unclamped Row rather than from rangeData.
                    rowContent.LfdNummer = Convert.ToInt32(
                        sheet.GetValue(Row, Context.Constants.COL_BS_LFDNR));

                    string tempB = (rangeData[rangeDataLowerBound, Context.Constants.COL_BS_B] ?? "").ToString();
                    string tempU = (rangeData[rangeDataLowerBound, Context.Constants.COL_BS_U] ?? "").ToString();
                    // The two key cells are joined, for example "1" and "9" into "19"; GetBu later
                    // splits a two-character key back.
                    rowContent.BuSchluessel = tempB + tempU;

                    string skonto = (rangeData[rangeDataLowerBound, Context.Constants.COL_BS_SKONTO] ?? "").ToString();
                    // An empty Skonto cell stays null instead of becoming 0.
                    rowContent.Skonto = !string.IsNullOrEmpty(skonto) ? Convert.ToDecimal(skonto) as decimal? : null;

                    rowContent.Belegfeld2 =
                        (rangeData[rangeDataLowerBound, Context.Constants.COL_BS_BELEG2] ?? "").ToString();
                }
            }

            return rowContent;
        }

        /// <summary>
        /// Parents a modeless form to the Excel window and pumps messages so OnWriteLine can run on
        /// the UI thread while this method blocks.
        /// </summary>
        private void Show()
        {
            DialogHelper dialogHelper = Items.AddNew<DialogHelper>();

            ISmartPart smartPart = dialogHelper.AddNewSmartPart(Guid.NewGuid().ToString(), "InputBuchungForm");

            int hwnd = Context.Workbook.Application.Hwnd;

            IWaitModelessForm form = dialogHelper.CreateModelessForm();
            // The handler is attached before Show so a close is never missed, and detached once
            // the loop ends.
            form.DialogClosed += DialogClosed;
            form.Show(smartPart, hwnd);

            while (!closed) dialogHelper.DoEvents();

            form.DialogClosed -= DialogClosed;
        }

        /// <summary>
        /// Stores the dialog's current CarryAutoIncrement value as 1 or 0; a non-bool value leaves
        /// the setting unchanged.
        /// </summary>
        private void DialogClosed(object sender, DataEventArgs<bool> e)
        {
            closed = true;
            var autoIncrement = State["CarryAutoIncrement"];
            if (autoIncrement is bool value)
            {
                EnvironmentService.SetSetting("CarryAutoIncrement", value ? 1 : 0);
            }

            ExcelAccessService.BringToFront(Context.Workbook);
        }

        /// <summary>
        /// Appends one entry below the last used row, with nr as its 1-based position within the
        /// split.
        /// </summary>
        private void Write(RowContent data, ISheetWrapper sw, int nr)
        {
            // Recomputed on every call, so consecutive entries land in consecutive rows.
            int row = sw.LastUsedRow(Context.Constants.ROW_BS_START, Context.Constants.COL_BS_ENDE) + 1;
            // Reads the target row first so that columns the entry does not set keep their current
            // contents when the row is written back.
            object[,] rangeData = sw.GetRangeData(Context.MdtStammdaten.SupportGoBd, row, 1, row,
                Context.Constants.COL_BS_ENDE,
                false);

            // Stored as "dd.MM." text; a missing date becomes DateTime's default and is written as
            // "01.01.".
            rangeData[1, Context.Constants.COL_BS_DATUM] = data.Datum.GetValueOrDefault().ToString("dd.MM.");

            // The amount is always written as an absolute value, and the Soll flag picks the
            // column.
            if (data.Soll)
            {
                rangeData[1, Context.Constants.COL_BS_SOLL] = Math.Abs(data.Umsatz.GetValueOrDefault());
            }
            else
            {
                rangeData[1, Context.Constants.COL_BS_HABEN] = Math.Abs(data.Umsatz.GetValueOrDefault());
            }

            if (data.HasGegenkonto)
            {
                rangeData[1, Context.Constants.COL_BS_GEGENKTO] = data.Gegenkonto;

                // The booking key is spread over the B and U columns by GetBu, and only when a
                // counter account is present.
                rangeData[1, Context.Constants.COL_BS_B] =
                    GetBu(data.BuSchluessel, data.Gegenkonto, true);

                rangeData[1, Context.Constants.COL_BS_U] =
                    GetBu(data.BuSchluessel, data.Gegenkonto, false);
            }

            if (data.HasBeleg1)
            {
                rangeData[1, Context.Constants.COL_BS_BELEG1] = data.Belegfeld1;
            }

            if (data.HasBeleg2)
            {
                rangeData[1, Context.Constants.COL_BS_BELEG2] = data.Belegfeld2;
            }

            if (data.HasKost1)
            {
                rangeData[1, Context.Constants.COL_BS_KOST1] = data.Kost1;
            }

            if (data.HasKost2)
            {
                rangeData[1, Context.Constants.COL_BS_KOST2] = data.Kost2;
            }

            if (data.HasKostMenge)
            {
                rangeData[1, Context.Constants.COL_BS_KOSTMENGE] = data.KostMenge;
            }

            if (data.HasSkonto)
            {
                rangeData[1, Context.Constants.COL_BS_SKONTO] = data.Skonto;
            }

            if (data.HasUst)
            {
                rangeData[1, Context.Constants.COL_BS_UST] = data.Ust;
            }

            if (Context.MdtStammdaten.IsKasse)
            {
                rangeData[1, Context.Constants.COL_BS_TEXT] = data.Buchungstext;
            }
            else
            {
                if (data.HasKonto)
                {
                    rangeData[1, Context.Constants.COL_BS_KONTO] = data.Konto;
                }

                rangeData[1, Context.Constants.COL_BS_NAMEORT] = data.Buchungstext;
                rangeData[1, Context.Constants.COL_BS_WARENART] = data.Warenart;
                rangeData[1, Context.Constants.COL_BS_BEZAHLT] = data.Bezahlt;
            }

            // Writes the whole row back in one call.
            sw.SetValue2Data(Context.MdtStammdaten.SupportGoBd, row, 1, rangeData, true);

            // Events are turned off while the split columns are stamped, and turned back on only
            // when SetEnableEvents returned true.
            if (Split && guid != null)
            {
                bool enableEvents = Context.ExcelLegacyWrapper.SetEnableEvents(false);
                try
                {
                    sw.SetValue(row, Context.Constants.COL_AW_SPLIT_GUID, guid.ToString());
                    sw.SetValue(row, Context.Constants.COL_AW_DAT_SPLIT, dateTimestring);
                    // The leading apostrophe keeps a value such as 17.2 as text instead of letting
                    // Excel read it as a number.
                    sw.SetValue(row, Context.Constants.COL_AW_SPLIT_LFDNR, "'" + lfdNrRow + "." + nr);
                }
                finally
                {
                    if (enableEvents) Context.ExcelLegacyWrapper.SetEnableEvents(true);
                }
            }
        }

        /// <summary>
        /// With GoBD support the original row is kept and marked with the split's guid and
        /// timestamp; without it, the row is deleted.
        /// </summary>
        private void DeleteOldRow(ISheetWrapper sw)
        {
            bool screenUpdate = Context.ExcelLegacyWrapper.SetScreenUpdating(false);
            bool enableEvents = Context.ExcelLegacyWrapper.SetEnableEvents(false);
            try
            {
                if (Context.MdtStammdaten.SupportGoBd)
                {
                    sw.SetValue(Row, Context.Constants.COL_AW_SPLIT_GUID, guid.ToString());
                    sw.SetValue(Row, Context.Constants.COL_AW_DAT_SPLIT, dateTimestring);
                }
                else
                {
                    sw.DeleteEntireRow(Row);
                }
            }
            finally
            {
                // Screen updating and events are restored only when the matching setter returned
                // true.
                if (screenUpdate)
                {
                    Context.ExcelLegacyWrapper.SetScreenUpdating(true);
                }

                if (enableEvents)
                {
                    Context.ExcelLegacyWrapper.SetEnableEvents(true);
                }

                // A COMException from reselecting the input cell is ignored, so it cannot hide an
                // exception from the try block.
                try
                {
                    sw.SelectCell(Row, Context.Constants.COL_BS_START_INPUT);
                }
                catch (COMException)
                {
                }
            }
        }
        #endregion

        #region Private helpers

        /// <summary>
        /// Splits the joined key into its B and U parts. An empty key gives empty values for both.
        /// A two-character key gives its first character to B and its second to U, so "19" yields
        /// "1" and "9". Any other length gives U its first character and leaves B empty, so "9"
        /// yields "" and "9".
        /// </summary>
        private string GetBu(string dataBuSchluessel, string dataGegenkonto, bool isB)
        {
            if (string.IsNullOrEmpty(dataBuSchluessel))
            {
                int gegenKtoLaenge = dataGegenkonto.Length;
                int ktoLaenge = (Context.MdtStammdaten.KtoLaenge ?? 0) + 1;
                return string.Empty;
            }

            if (dataBuSchluessel.Length == 2)
            {
                if (!isB) return dataBuSchluessel[1].ToString();

                return dataBuSchluessel[0].ToString();
            }

            if (!isB) return dataBuSchluessel[0].ToString();

            return string.Empty;
        }

        #endregion

        #region OnWriteLine

        /// <summary>
        /// Handles the "WriteLines" event on the UI thread while Show pumps messages; a null list
        /// is ignored.
        /// </summary>
        [EventSubscription("WriteLines", ThreadOption = ThreadOption.UserInterface)]
        [UsedImplicitly]
        public void OnWriteLine(object sender, DataEventArgs<List<RowContent>> row)
        {
            var data = row.Data;
            if (data == null) return;

            using (ISheetWrapper sw = Context.ExcelLegacyWrapper.FindSheet(Worksheet.Name, Context.Workbook))
            {
                // The sheet is protected again in finally only when this call returned true.
                bool unprotectedSheet = sw.UnprotectSheet(Context.MdtStammdaten.SupportGoBd);
                try
                {
                    // Split identifiers are created only with GoBD support, so other splits leave
                    // the split columns empty.
                    if (Split && Context.MdtStammdaten.SupportGoBd)
                    {
                        dateTimestring = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss");
                        guid = Guid.NewGuid();
                        lfdNrRow = Convert.ToInt32(sw.GetValue(Row, Context.Constants.COL_BS_LFDNR));
                    }

                    // Numbering starts at 1, so a split of row number 17 produces 17.1, 17.2 and
                    // so on.
                    int nr = 1;
                    foreach (RowContent content in data)
                    {
                        Write(content, sw, nr);
                        nr++;
                    }

                    // Runs after every entry has been appended, so the original row is deleted or
                    // marked last.
                    if (Split)
                    {
                        DeleteOldRow(sw);
                    }
                    // Stays false when any write throws, since it is set only after every step has
                    // completed.
                    Success = true;
                }
                finally
                {
                    if (unprotectedSheet) sw.ProtectSheet(Context.MdtStammdaten.SupportGoBd);
                }
            }
        }

        #endregion
    }
}
