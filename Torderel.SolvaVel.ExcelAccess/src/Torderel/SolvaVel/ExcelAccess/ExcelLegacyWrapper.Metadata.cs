/*
 * Has Excel run the target workbook's own UpdateMetadata macro on the worksheet behind a sheet
 * wrapper.
 */
using System;
using Torderel.SolvaVel.Interface;
using Torderel.Framework.Diagnostics;
using Excel = Microsoft.Office.Interop.Excel; 

namespace Torderel.SolvaVel.ExcelAccess
{
    [UsedImplicitly]
    public sealed partial class ExcelLegacyWrapper : IExcelLegacyWrapper, IDisposable
    {
        internal static int MsoTriStateMsoFalse = 0;
        internal static int MsoTriStateMsoTrue = -1;


        private void UpdateMetadata(dynamic contextTargetWorkbook, ISheetWrapper sheetTarget)
        {
            // Quoting the workbook name, as in 'Book1.xlsm'!UpdateMetadata, makes Excel take the
            // macro from that workbook.
            var component = "'" + contextTargetWorkbook.Name + "'!UpdateMetadata";

            // Throws unless sheetTarget is a SheetWrapper.
            contextTargetWorkbook.Application.Run(component, ((SheetWrapper)sheetTarget).Sheet);
        }
    }
}
