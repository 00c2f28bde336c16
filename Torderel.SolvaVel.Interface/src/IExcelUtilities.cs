namespace Torderel.SolvaVel.Interface
{
    /// <summary>
    /// IExcelUtilities
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public interface IExcelUtilities
    {
        /// <summary>
        /// Gets the contents of the excelsheet. May or may not include only the used range.
        /// Caller needs to take care of special cases r x k &lt;= (1,1)
        /// </summary>
        /// <param name="sheet">The sheet.</param>
        /// <param name="formular">if the formular is asked </param>
        /// <returns>the data</returns>
        object[,] ReadSheetData(string sheet, bool formular=false);

        /// <summary>
        /// Gets the application member.
        /// </summary>
        /// <param name="membername">The membername.</param>
        /// <returns></returns>
        object GetApplicationMember(string membername);

        /// <summary>
        /// reads the data of the given range
        /// </summary>
        /// <param name="sheet">The sheet.</param>
        /// <param name="range">The range.</param>
        /// <returns></returns>
        object[,] ReadRangeData(string sheet, string range);

        /// <summary>
        /// Writes the cell value.
        /// </summary>
        /// <param name="sheet">The sheet.</param>
        /// <param name="row">The row.</param>
        /// <param name="column">The column.</param>
        /// <param name="o">The o.</param>
        void WriteCellValue(string sheet, int row, int column, object o);

        /// <summary>
        /// Activates the specified workbook.
        /// </summary>
        /// <param name="workbook">The workbook.</param>
        void Activate(object workbook);

        /// <summary>
        /// Fills the sheet with given array data.
        /// </summary>
        /// <param name="sheetSheet">The sheet sheet.</param>
        /// <param name="data">The data.</param>
        void FillSheetData(string sheetSheet, object[,] data);
    }
}
