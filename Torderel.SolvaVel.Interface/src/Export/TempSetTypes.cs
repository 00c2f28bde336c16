namespace Torderel.SolvaVel.Interface.Export
{
    /// <summary>
    /// Kind of buffered record held during export; None, at zero, is the default for an
    /// uninitialised value, so a set that was never classified reads as unknown.
    /// </summary>
    public enum TempSetTypes : int
    {
        /// <summary>
        /// Unknown type
        /// </summary>
        None = 0,

        /// <summary>
        /// Contains document information
        /// </summary>
        Vollvorlauf = 1,

        /// <summary>
        /// Contains payment information
        /// </summary>
        Buchungssatz = 2,
    }
}
