namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Marks a data object that the Excel object layer reads from and writes to a workbook; the
    /// ExcelSheet or SortSettings attribute on the class says where.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public interface IExcelBusinessObject {
    }
}
