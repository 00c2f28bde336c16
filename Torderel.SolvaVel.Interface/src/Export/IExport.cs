using System.Collections.Generic;


namespace Torderel.SolvaVel.Interface.Export
{
    /// <summary>
    /// Enthält die Felder des importierten Datensatzes
    /// </summary>
    /// <remarks>
    /// Torderel-Format-Feldnamen für die Spalten im EXTF-Header
    /// </remarks>
    public enum FieldNames
    {
        /// <summary>
        /// Members are declared without explicit values, so inserting or reordering a name shifts
        /// every later ordinal; any code that relies on the numeric value or the declaration order
        /// would see different fields.
        /// </summary>
        umsatz,
        gegenkonto,
        datum,
        konto,
        text,
        waehrungskennung,
        buschluessel,
        belegfeld1,
        belegfeld2,
        kost1,
        kost2,
        kostmenge,
        skonto,
        egid,
        steuersatz,
        basiswaehrungsbetrag,
        waehrungskennungbw,
        kurs,
        zusatzinfoart,
        zusatzinfoinhalt,
        beleginfoart1,
        beleginfoinhalt1,
        beleginfoart2,
        beleginfoinhalt2,
        beleginfoart3,
        beleginfoinhalt3,
        beleginfoart4,
        beleginfoinhalt4,
        beleginfoart5,
        beleginfoinhalt5,
        beleginfoart6,
        beleginfoinhalt6,
        beleginfoart7,
        beleginfoinhalt7,
        beleginfoart8,
        beleginfoinhalt8,
        summe,
        datentraegernummer,
        anwendungsnummer,
        dfvkennzeichen,
        berater,
        mandant,
        abrechnungsnummer,
        datumvon,
        datumbis,
        pnseite,
        passwort,
        anwendungsinfo,
        versionskennzeichen,
        beschreibung,
        schluesselwoerter,
        /// <summary>
        /// Marked as a special case, so it may not map one to one onto a single header column the
        /// way most of the names do.
        /// </summary>
        zeitraum,    // Sonderfall: Zeitraum
        mandantenbezeichnung,
        beschreibungzeitraum,// Sonderfall: Beschreibung Zeitraum
        kassenname,
        wjbeginn,
        sachkontenlaenge,
        festschreibung,
        wkz,
        diktatkuerzel,
        stueck,
        gewicht,
        lfdNr,
        eb,
        ab 
    }


    /// <summary>
    /// Export writer used in the order Open, WriteHeader, WriteRow for each booking, then Close;
    /// Close returns the name of the file it produced.
    /// </summary>
    public interface IExport
    {        
        /// <summary>
        /// Returns a short status code; the values in ExportReturnValues look intended for it, with
        /// zero meaning success.
        /// </summary>
        short Open(string destinationPath, string destinationFile = null);

        /// <summary>
        /// Header schreiben
        /// </summary>
        /// <remarks>
        /// EXTF -  Torderel Kasse im Ausgabeformat als Buchungsliste
        /// KWX  -  Kassenformat in Torderel-Software und in den meisten Fremdprogrammen als Buchungliste
        /// DTVF -  Kassenformat in älteren Fremdprogrammen als Buchungliste
        /// </remarks>
        bool WriteHeader(SortedList<FieldNames, string> itemHeaderInfo);

        
        /// <summary>
        /// A row can carry fewer fields than the header defines; each value is passed as text, so
        /// any formatting of amounts and dates happens before the call.
        /// </summary>
        bool WriteRow(Dictionary<FieldNames, string> row);
        short Close(out string filename);

    }
}
