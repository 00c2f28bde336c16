namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Interface IImportTextWorkItem.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public interface IImportTextWorkItem {
        /// <summary>
        /// Sheet that receives the imported text.
        /// </summary>
        object Worksheet { get; set; }

        /// <summary>
        /// Outcome of the import.
        /// </summary>
        bool Result { get; set; }
    }
}
