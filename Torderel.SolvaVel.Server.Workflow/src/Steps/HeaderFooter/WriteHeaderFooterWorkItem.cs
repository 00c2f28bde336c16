/*
 * Stores the six header and footer patterns of HeaderFooterStruct in the print settings sheet
 * named "Druckeinstellungen". The rows are chosen by PrintType and form the same block that
 * ReadHeaderFooterWorkItem reads. The sheet is unprotected for the writes and protected again
 * afterwards, and COM failures during the writes are rethrown as SolvaVelException.
 */
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Server.Workflow.Base;

namespace Torderel.SolvaVel.Server.Workflow.Steps.HeaderFooter
{
    class WriteHeaderFooterWorkItem : StepWorkItem
    {
        public HeaderFooterStruct HeaderFooterStruct { get; set; }

        public PrintTypeEnum PrintType { get; set; }

        public RunningContext Context { get; set; }

        protected override void OnRunStarted()
        {
            int row = PrintType == PrintTypeEnum.Erfassung ? Context.Constants.ROW_PRINTSET_ERFASSUNG : Context.Constants.ROW_PRINTSET_BERICHT;
            int col = Context.Constants.COL_PRINTSET_TEXT;

            using (ISheetWrapper printsetSheetWrapper = Context.ExcelLegacyWrapper.FindSheet("Druckeinstellungen", Context.Workbook))
            {
                object[,] values = printsetSheetWrapper.GetRangeData(
                    password: Context.MdtStammdaten.SupportGoBd, 
                    rowstart: row, 
                    colstart: col,
                    rowend: row + 5, 
                    colend: col, 
                    formular: false);
                
                var firstRow = values.GetLowerBound(0);
                var firstCol = values.GetLowerBound(1);

                // The result is kept so that the finally block re-protects the sheet only when
                // this call succeeded.
                bool unprotectOk = printsetSheetWrapper.UnprotectSheet(Context.MdtStammdaten.SupportGoBd);

                values[firstRow, firstCol] = this.HeaderFooterStruct.HeaderLeft;
                values[firstRow + 1, firstCol] = this.HeaderFooterStruct.HeaderCenter;
                values[firstRow + 2, firstCol] = this.HeaderFooterStruct.HeaderRight;
                values[firstRow + 3, firstCol] = this.HeaderFooterStruct.FooterLeft;
                values[firstRow + 4, firstCol] = this.HeaderFooterStruct.FooterCenter;
                values[firstRow + 5, firstCol] = this.HeaderFooterStruct.FooterRight;

                try
                {
                    // SetValue takes sheet coordinates, so it uses row and col directly rather
                    // than the array indices above. Rows row to row + 5 hold the left, center and
                    // right header, then the left, center and right footer.
                    printsetSheetWrapper.SetValue(row, col, this.HeaderFooterStruct.HeaderLeft);
                    printsetSheetWrapper.SetValue(row + 1, col, this.HeaderFooterStruct.HeaderCenter);
                    printsetSheetWrapper.SetValue(row + 2, col, this.HeaderFooterStruct.HeaderRight);
                    // When SupportGoBd is set, the left footer cell is not written and keeps its
                    // stored value.
                    if (!Context.MdtStammdaten.SupportGoBd)
                        printsetSheetWrapper.SetValue(row + 3, col, this.HeaderFooterStruct.FooterLeft);
                    printsetSheetWrapper.SetValue(row + 4, col, this.HeaderFooterStruct.FooterCenter);
                    printsetSheetWrapper.SetValue(row + 5, col, this.HeaderFooterStruct.FooterRight);
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    // Only COMException is wrapped, with the block's first row and the column in
                    // the message. Other exceptions pass through unchanged, and in both cases the
                    // finally block still runs.
                    throw new SolvaVelException($"Konnte Werte für Kopf- und Fusszeilen nicht setzen ({row}, {col})", ex);
                }
                finally
                {
                    if (unprotectOk)
                        printsetSheetWrapper.ProtectSheet(Context.MdtStammdaten.SupportGoBd);
                }
            }
        }
    }
}
