namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Enum AnlageTyp
    /// </summary>
    public enum AnlageTyp {
        /// <summary>
        /// Unknown.
        /// </summary>
        None = 0,
        /// <summary>
        /// The kasse.
        /// </summary>
        Kasse,
        /// <summary>
        /// The ware.
        /// </summary>
        Ware,
        /// <summary>
        /// The einnahmen ausgaben.
        /// </summary>
        EinnahmenAusgaben,
        /// <summary>
        /// The rechnung.
        /// </summary>
        // ReSharper disable once InconsistentNaming
        Rechnung,
        /// <summary>
        /// The kassenerfassung.
        /// </summary>
        Kassenerfassung,
        /// <summary>
        /// The warenerfassung.
        /// </summary>
        Warenerfassung
    }
}
