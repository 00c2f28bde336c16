using System;
using System.ComponentModel;

namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Ein Mandant und Wirtschaftsjahr aus dem Rechnungswesen.
    /// </summary>
    public class RechnungswesenResult {
        public int Berater { get; set; }
        public int Mandant { get; set; }
        public string Name { get; set; }
        public short Sachkontenlaenge { get; set; }
        public DateTime WjBeginn { get; set; }
        public DateTime WjEnde { get; set; }
        public string Waehrung { get; set; }
        public string Datenpfad { get; set; }

        /// <summary>
        /// Set when the user has chosen this entry.
        /// </summary>
        [Browsable(false)]
        public bool Result { get; set; }
    }
}
