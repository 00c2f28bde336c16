namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Interface IStatus.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public interface IStatus {
        /// <summary>
        /// When Success is false, Error holds the reason.
        /// </summary>
        bool Success { get; }
        /// <summary>
        /// Reason for the failure when Success is false.
        /// </summary>
        string Error { get; }
    }
}
