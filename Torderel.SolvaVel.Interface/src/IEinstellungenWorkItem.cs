namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Interface for the task item IEinstellungenWorkItem.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public interface IEinstellungenWorkItem {
        /// <summary>
        /// Gets or sets the worksheet.
        /// </summary>
        /// <value>
        /// The worksheet.
        /// </value>
        object Worksheet { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [result].
        /// </summary>
        /// <value>
        /// The result.
        /// </value>
        bool Result { get; set; }
    }
}
