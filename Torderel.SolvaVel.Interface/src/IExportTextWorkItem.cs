namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Interface <see cref="IExportTextWorkItem"/>.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public interface IExportTextWorkItem {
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
        ///   <c>true</c> if [result]; otherwise, <c>false</c>.
        /// </value>
        bool Result { get; set; }
    }
}
