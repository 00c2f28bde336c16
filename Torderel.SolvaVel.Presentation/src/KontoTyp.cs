namespace Torderel.SolvaVel.Presentation
{
    /// <summary>
    /// Enumeration über Kontotypen.
    /// </summary>
    public enum KontoTyp
    {
        /// <summary>
        ///   Selektionseinträge nicht eingeschränkt.
        /// </summary>
        Alle = 0,

        /// <summary>
        ///   Person
        /// </summary>
        Personenkonten = 1,

        /// <summary>
        ///   Sachkonto
        /// </summary>
        Sachkonten = 2
    }
}
