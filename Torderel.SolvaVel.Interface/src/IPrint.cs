namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Inteface IPrint.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public interface IPrint : IStatus {
        /// <summary>
        /// Sheet and workbook that the print applies to.
        /// </summary>
        object Worksheet { get; set; }

        /// <summary>
        /// Workbook that the print applies to.
        /// </summary>
        object Workbook { get; set; }
    }
}
