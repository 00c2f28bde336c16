namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Interface IWorkbookTransfer.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public interface IWorkbookTransfer {
        /// <summary>
        /// Gets or sets the workbook.
        /// </summary>
        /// <value>
        /// The workbook.
        /// </value>
        object Workbook { get; set; }
    }
}
