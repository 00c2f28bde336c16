
namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Interface ITextWriteWorkItem.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public interface ITextWriteWorkItem {
        /// <summary>
        /// Gets or sets the range.
        /// </summary>
        /// <value>
        /// The range.
        /// </value>
        object Range { get; set; }

        /// <summary>
        /// Gets or sets the column.
        /// </summary>
        /// <value>
        /// The column.
        /// </value>
        int Column { get; set; }

        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        string Data { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [write single value].
        /// </summary>
        /// <value>
        /// The write single value.
        /// </value>
        bool WriteSingleValue { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [result].
        /// </summary>
        /// <value>
        /// The result.
        /// </value>
        bool Result { get; set; }
    }
}
