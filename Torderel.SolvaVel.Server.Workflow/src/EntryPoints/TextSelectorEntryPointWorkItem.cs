/*
 * Runs a selection workflow for a clicked Excel range. A check step validates the range first,
 * then the worksheet and workbook are taken from the range and the running context is set.
 * Depending on IsText, either a text-template dialog or a cost-centre dialog is shown, and the
 * chosen value is written back through a write step. The textColumn field is the shared state
 * between the dialog and the write: it must be set by GetSortColumn or the cost-centre path before
 * WriteValues reads it. Worksheet and workbook COM references are released in a finally block
 * whatever the outcome.
 */
using Torderel.Framework.Diagnostics;
using Torderel.Framework.WorkItemModel;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.DataObjects;
using Torderel.SolvaVel.Server.Workflow.Steps.TextSelector;
using System;
using System.Collections.Generic;
using Torderel.SolvaVel.Server.Workflow.Steps;
using Torderel.SolvaVel.Server.Workflow.Steps.ImportText;

namespace Torderel.SolvaVel.Server.Workflow.EntryPoints
{
    [WorkItem(typeof(ITextSelectorWorkItem))]
    [UsedImplicitly]
    public sealed class TextSelectorEntryPointWorkItem
        : ContextBasedEntrypointBase, ITextSelectorWorkItem
    {
        /// <summary>
        /// Target column handed to the write step; assigned by GetSortColumn on the text path or
        /// from Range.Column on the cost-centre path, never read before one of them runs.
        /// </summary>
        private int textColumn;

        /// <summary>
        /// 
        /// True, when text column
        /// </summary>
        public bool IsText { get; set; }

        /// <summary>
        /// Excel range the user acted on; its Parent is the worksheet, Value2 seeds the dialog
        /// text, and Row and Column fix where the result is written.
        /// </summary>
        public dynamic Range { get; set; }

        /// <summary>
        /// 
        /// zum Testen von Fehler, ob der Range vollständig gefüllt ist
        /// </summary>
        public bool Successfully { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Local
        // ReSharper disable once ArrangeStaticMemberQualifier
        private bool NoOverwriteWithEmpty { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Local
        // ReSharper disable once UnusedMember.Local
        private bool NopOnLocked { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Local
        // ReSharper disable once ArrangeStaticMemberQualifier
        private bool OverwriteFields { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Local
        // ReSharper disable once ArrangeStaticMemberQualifier
        private dynamic Worksheet { get; set; }
        // ReSharper disable once UnusedAutoPropertyAccessor.Local
        // ReSharper disable once ArrangeStaticMemberQualifier
        private string WorksheetName { get; set; }

        /// <summary>
        /// Called when run has started.
        /// </summary>
        protected override void OnRunStarted()
        {
            // The check must pass before anything touches the workbook; on failure the method
            // returns here, so neither Result nor base.OnRunStarted is reached and no COM
            // references have been taken yet.
            using (var workItem = this.WorkItems.AddNew<Steps.ImportText.CheckTextRangeWorkItem>())
            {
                workItem.Range = Range;
                workItem.Run();
                Successfully = workItem.Successfully;
                if (!workItem.Successfully)
                    return;
            }


            // Walks the Excel object model upward: a range's Parent is its worksheet and a
            // worksheet's Parent is its workbook.
            Worksheet = Range.Parent;
            WorksheetName = Worksheet.Name;
            dynamic workbook = Worksheet.Parent;
            try
            {
                // The context must be set before ShowDialog, because GetSortColumn, the dialog
                // steps and WriteValues all read Context (Constants, MdtStammdaten, Workbook).
                SetRunningContext(workbook);
                ShowDialog();
            }
            catch (Exception exception)
            {
                // Any error is traced and shown to the user, and Successfully becomes false so
                // that Result reports the failure.
                Tracer.Error("SolvaVel", exception);
                ExceptionInfo.ShowException(this, exception);
                Successfully = false;
            }
            finally
            {
                // Runs on success, cancel and exception alike, so the COM references taken above
                // are released on every path.
                if (Worksheet != null)
                {
                    ExcelAccessService.Release(Worksheet);
                }
                if (Context.Workbook != null)
                {
                    ExcelAccessService.Release(workbook);
                }
            }

            // Stays true when the user cancels a dialog, because neither cancel path changes
            // Successfully.
            Result = Successfully;
            base.OnRunStarted();
        }

        /// <summary>
        /// Maps the clicked column to the column name the template dialog sorts by, and sets
        /// textColumn as a side effect.
        /// </summary>
        private string GetSortColumn(int column)
        {
            var constants = Context.Constants;

            // textColumn is the column WriteValues later writes to. It starts as the clicked
            // column, but the text fallbacks below move it to the text column (COL_BS_TEXT in cash
            // workbooks, COL_BS_NAMEORT in goods workbooks), so this method must run before
            // WriteValues.
            textColumn = column;
            // Counter-account and both cost-centre columns are tested before the cash check, so
            // they keep the clicked column in cash and goods workbooks alike.
            if (column == constants.COL_BS_GEGENKTO) return "Gegenkonto";
            if (column == constants.COL_BS_KOST1) return "Kost1";
            if (column == constants.COL_BS_KOST2) return "Kost2";

            // In a cash workbook every other column, even COL_BS_KONTO, falls through to here: it
            // sorts by "Buchungstext" and writes to COL_BS_TEXT.
            if (Context.MdtStammdaten.IsKasse)
            {
                textColumn = constants.COL_BS_TEXT;
                return "Buchungstext";
            }

            // In a goods workbook only the account and goods-type columns keep their own column;
            // any other click falls back to "Text" and COL_BS_NAMEORT.
            if (column == constants.COL_BS_KONTO) return "Konto";
            if (column == constants.COL_BS_WARENART) return "Warenart";
            textColumn = constants.COL_BS_NAMEORT;
            return "Text";
        }

        private object GetTextVorlageKasse(object[,] data, int i)
        {
            return new TextvorlagenKasseObject
            {
                Gegenkonto = GetTextvorlagenValue(data, i, Context.Constants.COL_TXT_GEGENKTO),
                Buchungstext = GetTextvorlagenValue(data, i, Context.Constants.COL_TXT_TEXT1),
                Kost1 = GetTextvorlagenValue(data, i, Context.Constants.COL_TXT_KOST1),
                Kost2 = GetTextvorlagenValue(data, i, Context.Constants.COL_TXT_KOST2)
            };
        }

        private String GetTextvorlagenValue(object[,] data, int i, int index)
        {
            return (data[i, index - Context.Constants.COL_TXT_START + data.GetLowerBound(1)] ?? "").ToString();
        }

        private object GetTextvorlageWare(object[,] data, int i)
        {
            return new TextvorlagenWareObject
            {
                Konto = GetTextvorlagenValue(data, i, Context.Constants.COL_TXT_KONTO),
                Gegenkonto = GetTextvorlagenValue(data, i, Context.Constants.COL_TXT_GEGENKTO),
                Text = GetTextvorlagenValue(data, i, Context.Constants.COL_TXT_TEXT1),
                Warenart = GetTextvorlagenValue(data, i, Context.Constants.COL_TXT_TEXT2),
                Kost1 = GetTextvorlagenValue(data, i, Context.Constants.COL_TXT_KOST1),
                Kost2 = GetTextvorlagenValue(data, i, Context.Constants.COL_TXT_KOST2)
            };
        }

        private dynamic ReadTextvorlagen()
        {
            var data = this.ReadTextvorlagenSheet();

            if (data == null || data.Length == 0)
            {
                if (Context.MdtStammdaten.IsKasse)
                    return new List<TextvorlagenKasseObject>();
                return new List<TextvorlagenWareObject>();
            }

            var liste = new List<dynamic>();

            var lowerBound = data.GetLowerBound(0);
            var upperBound = data.GetUpperBound(0);
            for (var i = lowerBound; i <= upperBound; i++)
            {
                if (Context.MdtStammdaten.IsKasse)
                {
                    var textVorlageKasse = GetTextVorlageKasse(data, i);
                    liste.Add(textVorlageKasse);
                }
                else
                {
                    var textvorlageWare = GetTextvorlageWare(data, i);
                    liste.Add(textvorlageWare);
                }
            }

            return liste;
        }

        private object[,] ReadTextvorlagenSheet()
        {
            object[,] values;
            using (var readTextvorlagenStep = WorkItems.AddNew<ReadTextvorlagenWorkItem>())
            {
                readTextvorlagenStep.Context = Context;
                readTextvorlagenStep.Textvorlagen = true;
                readTextvorlagenStep.Run();
                values = readTextvorlagenStep.Result;
            }
            return values;
        }

        private void ShowDialog()
        {
            // An empty cell's null Value2 is replaced by "", so the dialogs' ToString call always
            // has a value to work on.
            if (IsText)
                ShowTextvorlagenDialog(Range.Value2 ?? "");
            else
                ShowKostenstellenDialog(Range.Value2 ?? "");
        }

        /// <summary>
        /// Shows the cost-centre picker preset with the cell's current text and writes the pick
        /// into the clicked cell.
        /// </summary>
        private void ShowKostenstellenDialog(dynamic strRange)
        {
            using (var kostenstellenDialogStep = WorkItems.AddNew<ShowKostenstellenDialogStep>())
            {
                kostenstellenDialogStep.Context = Context;

                kostenstellenDialogStep.SelectedText = strRange.ToString();
                kostenstellenDialogStep.Run();
                var selectedTextRow = kostenstellenDialogStep.SelectedObject;
                // On cancel nothing is written.
                if (selectedTextRow == null) return; //dlg wurde abgebrochen

                // The cost-centre path always writes in mode 2. Since modi is not 1, only the
                // single selected value is written, into the clicked cell, and no row object is
                // passed.
                textColumn = Range.Column;
                WriteValues(2, null, selectedTextRow.ToString());
            }
        }

        private void ShowTextvorlagenDialog(dynamic strRange)
        {
            using (var textvorlagenDialogStep = WorkItems.AddNew<ShowTextvorlagenDialogStep>())
            {
                textvorlagenDialogStep.Context = Context;

                textvorlagenDialogStep.SelectedText = strRange.ToString();

                // Must run before the dialog and the write, since it also fixes textColumn for
                // WriteValues.
                textvorlagenDialogStep.SortColumn = GetSortColumn(Range.Column);
                textvorlagenDialogStep.Run();
                var selectedText = textvorlagenDialogStep.SelectedTextString;
                // Either value being null counts as a cancel, so a write only happens with both a
                // display string and a row object.
                var any = selectedText == null || textvorlagenDialogStep.SelectedObject == null;
                if (any) return; //dlg wurde abgebrochen

                // The dialog's Modi decides the write: 1 passes the selected row object with
                // WriteSingleValue false, and any other value writes only the selected string.
                WriteValues(textvorlagenDialogStep.Modi, textvorlagenDialogStep.SelectedObject, selectedText ?? "");
            }
        }

        private void WriteSetting(string key, bool value)
        {
            ExcelAccessService.WriteSingleSetting(key, value, Context.Workbook, this);
        }

        /// <summary>
        /// Packs the target column, the clicked row and column, and the sheet name into one
        /// parameter object. WriteSingleValue is true for every modi except 1; for example, the
        /// cost-centre path passes 2 with a null row.
        /// </summary>
        private void WriteValues(int modi, object selectedTextRow, string singleValue)
        {
            var parameter = new Steps.ImportText.WriteTextParams
            {
                Column = textColumn,
                Row = Range.Row,
                ColumnRange = Range.Column,
                RowValue = selectedTextRow,
                SingleValue = singleValue,
                WriteSingleValue = modi != 1,
                WorksheetName = WorksheetName
            };


            using (var writeTextWorkItem = WorkItems.AddNew<WriteTextWorkItem>())
            {
                writeTextWorkItem.WriteTextParameters = parameter;
                // Context is assigned before Run, like in every other sub-step of this class.
                writeTextWorkItem.Context = Context;
                writeTextWorkItem.Run();
            }
        }
    }
}
