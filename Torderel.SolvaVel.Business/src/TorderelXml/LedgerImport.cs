using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Business.TorderelXml
{
    /// <summary>
    /// LedgerImport class represent the root xml element
    /// </summary>
    [ComVisible(false)]
    [XmlRoot(Namespace = "http://xml.vendor.example/bedi/tps/invoice/v030")]
    public class LedgerImport
    {

        /// <summary>
        /// Beinhaltet die Kassen der zu exportierenden Transaktionen
        /// </summary>
        private List<CashLedger> liste;

        /// <summary>
        /// Create a new LedgerImport instance
        /// </summary>
        public LedgerImport()
        {
            // The list is never null after construction; AddBuchung relies on this, although the
            // Kasse setter can replace it with null.
            liste = new List<CashLedger>();
        }

        /// <summary>
        /// Create a new LedgerImport instance
        /// </summary>
        /// <param name="cashLedgerExtension">Flag to export kassenguid</param>
        public LedgerImport(Extension cashLedgerExtension) : this()
        {
            // The value is stored in a private field, which XmlSerializer ignores, so it never
            // appears in the output.
            this.cashLedgerExtension = cashLedgerExtension;
        }

        [XmlAttribute]
        public string generator_info = "Vendor eG";

        [XmlAttribute]
        public string generating_system = "Kassen- und Warenerfassung f. Office";

        [XmlAttribute]
        public string version = "3.0";

        [XmlAttribute]
        public string xml_data = "Kopie nur zur Verbuchung berechtigt nicht zum Vorsteuerabzug";

        /// <summary>
        /// Serialized as xsi:schemaLocation, pairing the root namespace with the XSD file name.
        /// </summary>
        [XmlAttribute(Namespace = @"http://www.w3.org/2001/XMLSchema-instance")]
        public string schemaLocation = "http://xml.vendor.example/bedi/tps/invoice/v030 Belegverwaltung_online_ledger_import_v010.xsd";

        /// <summary>
        /// Element zur Verbindung KASSE-Bestellung
        /// </summary>
        private Extension cashLedgerExtension;

        /// <summary>
        /// gets/sets the list of possible invoice elements
        /// </summary>
        [XmlElement("cashLedger")]
        public List<CashLedger> Kasse
        {
            get { return liste; }
            set { liste = value; }
        }

        /// <summary>
        /// Create a new cash item and adds it to the list
        /// </summary>
        /// <returns>The new created cash item</returns>
        public CashLedger AddBuchung()
        {
            var ledger = new CashLedger();
            liste.Add(ledger);
            return ledger;
        }

        /// <summary>
        /// Add an existing cash item to the list
        /// </summary>
        /// <param name="c">The new cash item</param>
        /// <returns>The cash item</returns>
        public CashLedger AddBuchung(CashLedger c)
        {
            // Null is ignored and handed back unchanged, so the list never gets a null entry from
            // this method.
            if (c != null)
            {
                liste.Add(c);
            }
            return c;
        }
    }
}
