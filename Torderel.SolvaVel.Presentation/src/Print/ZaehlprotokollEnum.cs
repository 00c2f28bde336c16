namespace Torderel.SolvaVel.Presentation.Print
{
    /// <summary>
    /// Optionen zur Druckausgabe des Zählungsprotokolls.
    /// </summary>
    public enum ZaehlprotokollEnum
    {
        /// <summary>
        /// Alle Zählungen
        /// </summary>
        All = 0,

        /// <summary>
        /// Zählungen eines Tages
        /// </summary>
        Day = 1
    }
}
