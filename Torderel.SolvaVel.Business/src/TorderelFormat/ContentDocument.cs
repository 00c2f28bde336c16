namespace Torderel.SolvaVel.Business.TorderelFormat
{
    using System.Collections.Generic;
    using Torderel.SolvaVel.Business.TorderelXml;

    /// <summary>
    /// Inhalt eines TORDEREL-Dokuments: Konto und Zeitraum (yyyyMMdd) des Vorlaufs und seine Buchungen
    /// </summary>
    internal sealed class ContentDocument
    {
        public string Konto { get; private set; }

        public string ZeitraumVon { get; set; }

        public string ZeitraumBis { get; set; }

        public List<CashLedger> Buchungen { get; } = new List<CashLedger>();

        public void SetKonto(string konto)
        {
            this.Konto = konto;
        }

        public void AddBuchung(CashLedger buchung)
        {
            this.Buchungen.Add(buchung);
        }
    }
}
