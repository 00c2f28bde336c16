namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Interface <see cref="ISpeichern"/>.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public interface ISpeichern {
        /// <summary>
        /// Workbook to save; SaveAs asks for a new path.
        /// </summary>
        object Workbook { get; set; }

        /// <summary>
        /// True to save under a new path rather than in place.
        /// </summary>
        bool SaveAs { get; set; }

        /// <summary>
        /// Error text and code of the save; check them after the call.
        /// </summary>
        string ErrorMessage { get; set; }
        /// <summary>
        /// Error code of the save.
        /// </summary>
        int ErrorStatus { get; set; }
    }
}
