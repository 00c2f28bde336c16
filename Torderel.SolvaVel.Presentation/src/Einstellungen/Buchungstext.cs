namespace Torderel.SolvaVel.Presentation.Einstellungen
{
    /// <summary>
    /// Buchungstext aus Kassenbuch Datensatz befüllen.
    /// </summary>
    public enum Buchungstext
    {
        /// <summary>
        /// keine Buchungstext einfügen.
        /// </summary>
        None = 0,

        /// <summary>
        /// Buchungstext aus Ware/Art.
        /// </summary>
        WareArt = 1,

        /// <summary>
        /// Buchungstext aus Name/Ort.
        /// </summary>
        NameOrt = 2,

        /// <summary>
        /// Buchungstext aus Ware & Art und Name & Ort.
        /// </summary>
        Beides = 3
    }
}
