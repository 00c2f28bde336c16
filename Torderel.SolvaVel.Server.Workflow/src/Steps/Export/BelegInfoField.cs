namespace Torderel.SolvaVel.Server.Workflow.Steps.Export
{
    /// <summary>
    /// Felder der Beleginformationen einer Buchungszeile
    /// </summary>
    enum BelegInfoField
    {
        /// <summary>
        /// Umsatz
        /// </summary>
        Umsatz,
        /// <summary>
        /// Rechnungsnummer
        /// </summary>
        ReNr,
        /// <summary>
        /// Belegnummer
        /// </summary>
        BelNr,
        /// <summary>
        /// Datum des Beleges
        /// </summary>
        Datum,
        /// <summary>
        /// Skonto
        /// </summary>
        Skonto,
        /// <summary>
        /// Text
        /// </summary>
        Text,
        /// <summary>
        /// Steuer
        /// </summary>
        Steuer,
        /// <summary>
        /// Buchungstextschlüssel
        /// </summary>
        Ab,
        /// <summary>
        /// Gegenkonto
        /// </summary>
        Eb,
        /// <summary>
        /// Buchungsdatum
        /// </summary>
        EbDatum,
        /// <summary>
        /// Buchungssatz
        /// </summary>
        Nachricht,
        /// <summary>
        /// Art des Datensatzes gemäß Fremdenverkehrsabgabeschlüssel
        /// </summary>
        Art,
        /// <summary>
        /// Gast- und Kurkartennummer
        /// </summary>
        KdNr,
        /// <summary>
        /// Gast- und Kurkartenbezeichnung
        /// </summary>
        Name,
        /// <summary>
        /// Bemessungsgrundlage für die Kurtaxe
        /// </summary>
        Netto,
        /// <summary>
        /// Kurtaxbasis (Personenanzahl)
        /// </summary>
        Pos,
        /// <summary>
        /// Nicht definiert
        /// </summary>
        Artikel,
        /// <summary>
        ///  Umsatz sollte nur an Gast angelehnt sein - BEB Brutto als Gesamt-KU
        /// </summary>
        Brutto = 17,
    }
}
