using Torderel.SolvaVel.Interface.DataObjects;

namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Everything a workflow step needs about the workbook it works on. The entry points fill it in
    /// this order: Workbook, WorkbookSettings, MdtStammdaten (from the settings), Constants (from the
    /// master data) and the ExcelLegacyWrapper.
    /// </summary>
    public class RunningContext {
        /// <summary>
        /// The Excel workbook (late bound).
        /// </summary>
        public dynamic Workbook { get; set; }

        public WorkbookSettings WorkbookSettings { get; set; }

        public Stammdaten MdtStammdaten { get; set; }

        /// <summary>
        /// Sheet layout of the book type (Kasse or Ware) given by MdtStammdaten.
        /// </summary>
        public SheetConstants Constants { get; set; }

        public IExcelLegacyWrapper ExcelLegacyWrapper { get; set; }
    }
}
