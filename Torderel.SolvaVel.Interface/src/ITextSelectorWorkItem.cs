namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Interface <see cref="ITextSelectorWorkItem"/>.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public interface ITextSelectorWorkItem {
        /// <summary>
        /// Gets or sets a value indicating whether this instance is text.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is text; otherwise, <c>false</c>.
        /// </value>
        bool IsText { get; set; }
        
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
