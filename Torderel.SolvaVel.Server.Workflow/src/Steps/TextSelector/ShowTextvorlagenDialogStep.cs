/*
 * Fills the dialog State from the template sheet, a stored selection mode and three workbook
 * flags, then shows the "SelectorTextvorlagenView" form. If ShowForm returns true, each flag the
 * user changed is written back to the workbook settings, to the workbook through
 * ExcelAccessService and to the private copy. The selected row, single value and mode are then
 * stored, and the mode is saved for the next run. If ShowForm returns false, nothing is written
 * back and Modi, SelectedObject and SelectedTextString keep their earlier values.
 */
using System.Collections.Generic;
using Torderel.Framework.Diagnostics;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.DataObjects;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace Torderel.SolvaVel.Server.Workflow.Steps.TextSelector
{
    [UsedImplicitly]
    [WorkItem(typeof(ITextvorlagenSelectorDialog))]
    public sealed class ShowTextvorlagenDialogStep : BaseShowSelectorDialog, ITextvorlagenSelectorDialog
    {
        #region Constructor

        public ShowTextvorlagenDialogStep([ServiceDependency] IEnvironmentService environment)
        {
            EnvironmentService = environment;
        }

        #endregion

        #region Properties

        public IEnvironmentService EnvironmentService { get; }
        private IExcelAccessService excelAccessService;

        private bool NoOverwriteWithEmpty { get; set; }

        private bool NopOnLocked { get; set; }

        private bool OverwriteFields { get; set; }
        #endregion

        #region Overrides and Public-Stuff

        public string SortColumn { get; set; }

        public int Modi { get; set; }

        public string SelectedTextString { get; set; }

        protected override void OnRunStarted()
        {
            State["SelectedTextvorlage"] = SelectedText;
            State["Textvorlagen"] = ReadTextvorlagen();
            uint? setting = EnvironmentService.GetSetting("TextSelectionMode");
            // The mode defaults to 1 when no TextSelectionMode setting is stored.
            int mode = 1;
            if (setting.HasValue)
            {
                mode = (int) setting.Value;
            }
            State["SelectionModus"] = mode;
            State["SortColumn"] = SortColumn;

            // A null workbook flag counts as false, so the dialog always receives a bool.
            NopOnLocked = Context.WorkbookSettings.NopOnLocked ?? false;
            State["NopOnLocked"] = NopOnLocked;

            NoOverwriteWithEmpty = Context.WorkbookSettings.NoOverwriteWithEmpty ?? false;
            State["NoOverwriteWithEmpty"] = NoOverwriteWithEmpty;

            OverwriteFields = Context.WorkbookSettings.OverwriteFields;
            State["OverwriteFields"] = OverwriteFields;

            if (Items.AddNew<DialogHelper>().ShowForm("SelectorTextvorlagenView"))
            {
                // The form must leave a bool under this key; otherwise the cast throws. A flag is
                // written only when it differs from the value shown, so unchanged flags cause no
                // workbook write.
                var c = (bool) State["NopOnLocked"];
                if (c != NopOnLocked)
                {
                    Context.WorkbookSettings.NopOnLocked = c;
                    WriteSetting("NopOnLocked", c);
                    NopOnLocked = c;
                }

                var b = (bool) State["NoOverwriteWithEmpty"];
                if (b != NoOverwriteWithEmpty)
                {
                    Context.WorkbookSettings.NoOverwriteWithEmpty = b;
                    WriteSetting("NoOverwriteWithEmpty", b);
                    NoOverwriteWithEmpty = b;
                }

                var o = (bool) State["OverwriteFields"];
                if (o != OverwriteFields)
                {
                    Context.WorkbookSettings.OverwriteFields = o;
                    WriteSetting("OverwriteFields", o);
                    OverwriteFields = o;
                }

                // The form must leave an int under TextSelection, or the cast throws.
                Modi = (int) State["TextSelection"];
                SelectedObject = State["SelectedTextRow"];
                // A null SingleValue becomes an empty string rather than null.
                SelectedTextString = (State["SingleValue"] ?? "").ToString();

                EnvironmentService.SetSetting("TextSelectionMode", Modi);
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// The service is resolved on first use and then cached in the field.
        /// </summary>
        private IExcelAccessService ExcelAccessService => excelAccessService ?? (excelAccessService = Services.Get<IExcelAccessService>(true));

        private void WriteSetting(string key, bool value)
        {
            ExcelAccessService.WriteSingleSetting(key, value, Context.Workbook, this);
        }

        #endregion

        #region Helper

        /// <summary>
        /// A missing or empty sheet still yields a typed empty list, chosen by IsKasse. Otherwise
        /// each array row becomes one Kasse or Ware object in a List&lt;object&gt;.
        /// </summary>
        private object ReadTextvorlagen()
        {
            object[,] data = ReadTextvorlagenSheet();
            if (data == null || data.Length == 0)
            {
                if (Context.MdtStammdaten.IsKasse)
                {
                    return new List<TextvorlagenKasseObject>();
                }
                return new List<TextvorlagenWareObject>();
            }

            var list = new List<object>();
            // The loop uses the array's own bounds, so it works whatever its lower bound is.
            for (int i = data.GetLowerBound(0); i <= data.GetUpperBound(0); i++)
            {
                if (Context.MdtStammdaten.IsKasse)
                {
                    object obj = GetTextVorlageKasse(data, i);
                    list.Add(obj);
                }
                else
                {
                    object obj = GetTextvorlageWare(data, i);
                    list.Add(obj);
                }
            }

            return list;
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

        private string GetTextvorlagenValue(object[,] data, int i, int index)
        {
            // This maps a constant column number to an array column: index minus COL_TXT_START
            // plus the array's lower bound. For example, with COL_TXT_START 3, index 5 and lower
            // bound 1, it reads column 3. A null cell gives "".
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

        private object[,] ReadTextvorlagenSheet()
        {
            // The read item is disposed after Run. Its Result is returned before disposal happens.
            using (ReadTextvorlagenWorkItem dvTemp = WorkItems.AddNew<ReadTextvorlagenWorkItem>())
            {
                dvTemp.Context = Context;
                dvTemp.Textvorlagen = true;
                dvTemp.Run();
                return dvTemp.Result;
            }
        }

        #endregion
    }
}
