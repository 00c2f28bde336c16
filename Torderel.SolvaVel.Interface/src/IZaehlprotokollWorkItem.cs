namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Interface for the task item IZaehlprotokollWorkItem.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public interface IZaehlprotokollWorkItem {
        /// <summary>
        /// Gets or sets the worksheet.
        /// </summary>
        /// <value>
        /// The worksheet.
        /// </value>
        object Worksheet { get; set; }

        /// <summary>
        /// Gets or sets the range.
        /// </summary>
        /// <value>
        /// The range.
        /// </value>
        object Range { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether [result].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [result]; otherwise, <c>false</c>.
        /// </value>
        bool Result { get; set; }
    }
}
