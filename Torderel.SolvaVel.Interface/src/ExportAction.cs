namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Enum ExportAction
    /// </summary>
    public enum ExportAction {
        /// <summary>
        /// The export
        /// </summary>
        Export,
        /// <summary>
        /// The redo export
        /// </summary>
        RedoExport,
        /// <summary>
        /// The send existing email
        /// </summary>
        // ReSharper disable once InconsistentNaming
        SendExistingEmail
    }
}
