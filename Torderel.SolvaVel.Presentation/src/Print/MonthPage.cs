namespace Torderel.SolvaVel.Presentation.Print
{
    /// <summary>
    /// Optional Monatsseite
    /// </summary>
    public enum MonthPage
    {
        /// <summary>
        /// Reguläre Hauptseite
        /// </summary>
        Page,

        /// <summary>
        /// Monatsseite
        /// </summary>
        Month
    }
}
