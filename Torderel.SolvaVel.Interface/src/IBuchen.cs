namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Interface for the task item IBuchen.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public interface IBuchen {
        /// <summary>
        /// Gets or sets the row.
        /// </summary>
        /// <value>
        /// The row.
        /// </value>
        int Row { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [split changes].
        /// </summary>
        /// <value>
        /// The split changes.
        /// </value>
        bool Split { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="IBuchen"/> is success.
        /// </summary>
        /// <value>
        /// The success.
        /// </value>
        bool Success { get; set; }

        /// <summary>
        /// Gets or sets the worksheet.
        /// </summary>
        /// <value>
        /// The worksheet.
        /// </value>
        object Worksheet { get; set; }
    }
}
