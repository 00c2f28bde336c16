namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Interface <see cref="IDatenuebernahme"/>.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public interface IDatenuebernahme : IStatus, IWorkbookTransfer {
        /// <summary>
        /// Gets or sets a value indicating whether [show only jahresuebernahme].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [show only jahresuebernahme]; otherwise, <c>false</c>.
        /// </value>
        bool ShowOnlyJahresuebernahme { get; set; }

        /// <summary>
        /// Suppresses user prompts during the transfer.
        /// </summary>
        bool Silent { get; set; }

        /// <summary>
        /// Target workbook of the transfer, typed as object so the interface does not reference
        /// Excel types.
        /// </summary>
        object NewWorkbook { get; set; }
    }
}
