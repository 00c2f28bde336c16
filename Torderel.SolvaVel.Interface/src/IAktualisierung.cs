
namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// <see cref="IAktualisierung"/>.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public interface IAktualisierung : IWorkbookTransfer {
        /// <summary>
        /// Gets or sets the error status.
        /// </summary>
        /// <value>
        /// The error status.
        /// </value>
        int ErrorStatus { get; set; }
        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        /// <value>
        /// The error message.
        /// </value>
        string ErrorMessage { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="IAktualisierung"/> should work in silent mode.
        /// </summary>
        /// <value>
        ///   <c>true</c> if silent; otherwise, <c>false</c>.
        /// </value>
        bool Silent { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [no update]. No update of the macro. useful for deleting unused workbooks
        /// </summary>
        /// <value>
        ///   <c>true</c> if [no update]; otherwise, <c>false</c>.
        /// </value>
        bool NoUpdate { get; set; }

        /// <summary>
        /// Gets or sets the new workbook.
        /// </summary>
        /// <value>
        /// The new workbook.
        /// </value>
        object NewWorkbook { get; set; }
        
    }
}
