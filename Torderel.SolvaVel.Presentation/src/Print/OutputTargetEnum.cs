namespace Torderel.SolvaVel.Presentation.Print
{
    /// <summary>
    ///   Auflistung für die Optionen zur Druckausgabe.
    /// </summary>
    public enum OutputTargetEnum
    {
        /// <summary>
        ///   Eigabeblatt (modern gestaltete Liste)
        /// </summary>
        InputSheet = 0,

        /// <summary>
        ///   Kassenbuchprintout im Altformat (Excel)
        /// </summary>
        Report = 1,

        /// <summary>
        /// Zählungsprotokoll
        /// </summary>
        Zaehlprotokoll = 2
    }
}
