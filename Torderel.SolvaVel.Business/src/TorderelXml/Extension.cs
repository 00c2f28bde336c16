namespace Torderel.SolvaVel.Business.TorderelXml
{
    /// <summary>
    /// Erweiterung des Ledger-Exports: ob die Kassen-GUID (Verbindung KASSE-Bestellung) mit exportiert wird
    /// </summary>
    public enum Extension
    {
        None,
        KassenGuid
    }
}
