namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// The export targets.
    /// </summary>
    public enum ExportTarget {
        /// <summary>
        /// The torderel format
        /// </summary>
        TorderelFormat = 0,
        /// <summary>
        /// The torderel XML
        /// </summary>
        // ReSharper disable once InconsistentNaming
        TorderelXml,
        /// <summary>
        /// The ASCII
        /// </summary>
        // ReSharper disable once InconsistentNaming
        Ascii,
        /// <summary>
        /// The export excel
        /// </summary>
        ExportExcel,
        /// <summary>
        /// Master data of the client (Mandantenverwaltungsdaten); cancelled and already exported
        /// rows are taken as well
        /// </summary>
        MdtVerwaltungsdaten
    }
}
