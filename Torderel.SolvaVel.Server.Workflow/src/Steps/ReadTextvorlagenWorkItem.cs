/*
 * Reads a block of cells from either the text-template sheet or the cost sheet of the context's
 * workbook, chosen by the Textvorlagen flag, and keeps the array in Result.
 */
using System;
using Torderel.Framework.PresentationModel;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Server.Workflow.Steps
{
    // werden Textvorlagen gelesen.

    internal class ReadTextvorlagenWorkItem : UIWorkItem
    {
        public RunningContext Context { get; set; }

        public bool Textvorlagen { get; set; }

        public Object[,] Result { get; set; }

        protected override void OnRunStarted()
        {
            Result = ReadData();
        }

        public Object[,] ReadData()
        {
            Object[,] result = null;

            // The sheet wrapper is disposed once the range has been read; only the array is
            // returned.
            using (ISheetWrapper sheet = Context.ExcelLegacyWrapper.FindSheet(
                Textvorlagen ? Context.Constants.TAB_TEXTE : Context.Constants.TAB_KOST, Context.Workbook))
            {
                // Start column, end column and start row all switch on the same flag, so both
                // sheets go through the one GetRangeData call.
                var startCol = Textvorlagen ? Context.Constants.COL_TXT_START : Context.Constants.COL_KOST_START;
                var endCol = Textvorlagen ? Context.Constants.COL_TXT_END : Context.Constants.COL_KOST_END;
                var startRow = Textvorlagen ? Context.Constants.ROW_TXT_START : Context.Constants.ROW_KOST_START;
                result = sheet.GetRangeData(Context.MdtStammdaten.SupportGoBd, startRow, startCol, -1, endCol, false);
            }
            return result;
        }
    }
}
