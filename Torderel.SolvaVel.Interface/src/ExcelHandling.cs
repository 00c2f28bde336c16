namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Enum Excel Handling
    /// </summary>
    public enum ExcelHandling
    {
        /// <summary>
        /// The screen updating
        /// </summary>
        ScreenUpdating,
        /// <summary>
        /// The enable events
        /// </summary>
        EnableEvents
    }
}
