namespace Torderel.SolvaVel.Presentation
{
    /// <summary>
    /// Auflistung der Anzeige-Jahre.
    /// </summary>
    internal enum FilterJahr
    {
        /// <summary>
        /// Alle Jahre
        /// </summary>
        AllYears = 0,

        /// <summary>
        /// Aktuelles Bearbeitungsjahr
        /// </summary>
        CurrentProcessingYear = 1,

        /// <summary>
        /// Die letzten drei Jahre
        /// </summary>
        Last3Years = 2,

        /// <summary>
        /// Aktuelles Kalenderjahr
        /// </summary>
        CurrentCalenderYear = 3
    }
}
