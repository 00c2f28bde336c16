namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Interface <see cref="IExportDaten"/>.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public interface IExportDaten {
        /// <summary>
        /// Sheet to export from.
        /// </summary>
        object Worksheet { get; set; }

        /// <summary>
        /// Outcome of the export.
        /// </summary>
        bool Result { get; set; }
    }
}
