using System.Collections.Generic;

namespace Torderel.SolvaVel.Server.Workflow.Steps.Export
{
    /// <summary>
    /// Management der BelegInfo-Unterdaten.
    /// </summary>
    internal class BelegInfo
    {
        /// <summary>
        /// Das Waehrungskennzeichen.
        /// </summary>
        private readonly string wkz;
        
        /// <summary>
        /// Das Kontrollfeld für die Existenz einzelner Werte.
        /// </summary>
        private Dictionary<BelegInfoField, string> dictionary = new Dictionary<BelegInfoField, string>();
        
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="BelegInfo"/> Klasse.
        /// </summary>
        /// <param name="wkz">
        /// Das Waehrungskennzeichen.
        /// </param>
        public BelegInfo(string wkz)
        {
            this.wkz = wkz;
        }
        
        /// <summary>
        /// Ruft die Umsatz-Eigenschaft ab oder legt sie fest.
        /// </summary>
        /// <value>
        /// The umsatz.
        /// </value>
        public decimal Umsatz { get; set; }

        /// <summary>
        /// Fuegt das uebergeben Feld mit seinem Wert hinzu.
        /// </summary>
        /// <param name="field">
        /// Das Feld.
        /// </param>
        /// <param name="value">
        /// Der Wert.
        /// </param>
        public void AddField(BelegInfoField field, string value)
        {
            // Dictionary.Add throws ArgumentException when the field was already added, so each
            // field may be set only once per instance.
            this.dictionary.Add(field, value);
        }
        
        /// <summary>
        /// Gets the field.
        /// </summary>
        /// <param name="field">
        /// The field.
        /// </param>
        /// <returns>
        /// The content.
        /// </returns>
        private string GetField(BelegInfoField field)
        {
            string fieldValue;
            // A missing field and a field stored as null both come out as the empty string, so the
            // Get methods below never see null.
            return dictionary.TryGetValue(field, out fieldValue) ? fieldValue ?? string.Empty : string.Empty;
        }

        /// <summary>
        /// Gibt an ob es zwei Datensaetze gibt.
        /// </summary>
        private bool TooLong { get; set; }
        
        /// <summary>
        /// Gets the beleg info kasse.
        /// </summary>
        /// <returns>
        /// The result.
        /// </returns>
        public string GetBelegInfoKasse()
        {
            var belegInfo = string.Format(
                                    "{0}{1}{2}{3}{4}{5}{6}{7}{8}",
                                    this.GetField(BelegInfoField.Umsatz),
                                    this.GetField(BelegInfoField.ReNr),
                                    this.GetField(BelegInfoField.BelNr),
                                    this.GetField(BelegInfoField.Datum),
                                    this.GetField(BelegInfoField.Skonto),
                                    this.GetField(BelegInfoField.Text),
                                    this.GetField(BelegInfoField.Steuer),
                                    this.GetField(BelegInfoField.Ab),
                                    this.GetField(BelegInfoField.Eb));

            var ebDatum = this.GetField(BelegInfoField.EbDatum);
            
            // The voucher info may hold at most 210 characters. When the EbDatum part would push
            // it over, it is left out here and moved to GetBelegInfo2Kasse instead. Example: 200
            // characters of info plus 15 of EbDatum give 215, so only the 200 are returned.
            if (belegInfo.Length + ebDatum.Length > 210)
            {
                // Must be set before GetBelegInfo2Kasse is called; that method reads this flag to
                // decide whether it returns EbDatum.
                this.TooLong = true;
                return belegInfo;
            }
            
            return belegInfo + ebDatum;
        }
        
        /// <summary>
        /// Gets the beleg info2 kasse.
        /// </summary>
        /// <returns>
        /// The result.
        /// </returns>
        public string GetBelegInfo2Kasse()
        {
            // Returns a value only after GetBelegInfoKasse has been called and found the text too
            // long; called earlier, it returns the empty string.
            return this.TooLong ? this.GetField(BelegInfoField.EbDatum) : string.Empty;
        }
        
        /// <summary>
        /// Ermittelt den WaRE-Beleginfo.
        /// </summary>
        /// <returns>
        /// Der WaRE-Beleginfo.
        /// </returns>
        public string GetBelegInfoWare()
        {
            // Falls ein Artikel existiert, braucht man auch eine Position
            if (!string.IsNullOrEmpty(this.GetField(BelegInfoField.Art)))
            {
                // Adds Pos through AddField, so a second call on the same instance throws, because
                // Pos is already present.
                this.AddField(BelegInfoField.Pos, "Pos. 1 ");
            }
            
            // Pos is set above but is not part of this string; only GetRechnungspositionen uses
            // it.
            return string.Format(
                                "{0}{1}{2}{3}{4}{5}{6}{7}",
                                this.GetField(BelegInfoField.Art),
                                this.GetField(BelegInfoField.Datum),
                                this.GetField(BelegInfoField.KdNr),
                                this.GetField(BelegInfoField.ReNr),
                                this.GetField(BelegInfoField.Name),
                                this.GetField(BelegInfoField.Umsatz),
                                this.GetField(BelegInfoField.Steuer),
                                this.GetField(BelegInfoField.Netto));
            
        }

        /// <summary>
        /// Ermittelt den Positions-Beleginfo.
        /// </summary>
        /// <returns>
        /// Die Positionsliste.
        /// </returns>
        public string GetRechnungspositionen()
        {
            if (!string.IsNullOrEmpty(this.GetField(BelegInfoField.Artikel)))
            {
                // Pos is only filled when GetBelegInfoWare has already seen an Art value;
                // otherwise this part is empty.
                return string.Format(
                                    "{0}{1}{2}{3}{4}",
                                    this.GetField(BelegInfoField.Pos),
                                    this.GetField(BelegInfoField.Artikel),
                                    this.GetField(BelegInfoField.Brutto),
                                    this.GetField(BelegInfoField.Steuer),
                                    this.GetField(BelegInfoField.Netto));
            }
            
            return string.Empty;
        }
        
        /// <summary>
        /// Ermittelt die Nachricht.
        /// </summary>
        /// <returns>
        /// Die Nachricht.
        /// </returns>
        public string GetNachricht()
        {
            return this.GetField(BelegInfoField.Nachricht);
        }
    }
}
