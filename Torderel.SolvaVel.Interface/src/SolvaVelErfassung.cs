namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Class SolvaVelErfassung.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public static class SolvaVelErfassung {
        /// <summary>
        /// The kassenerfassung
        /// </summary>
        public const string Kassenerfassung = "Kassenerfassung";
        /// <summary>
        /// The kassenbuch
        /// </summary>
        public const string Kassenbuch = "Kassenbuch";

        /// <summary>
        /// The wareneingang
        /// </summary>
        public const string Wareneingang = "Wareneingang";
        /// <summary>
        /// The warenausgang
        /// </summary>
        public const string Warenausgang = "Warenausgang";
        /// <summary>
        /// The wareneingangsbuch
        /// </summary>
        public const string Wareneingangsbuch = "Wareneingangsbuch";
        /// <summary>
        /// The warenausgangsbuch
        /// </summary>
        public const string Warenausgangsbuch = "Warenausgangsbuch";
        /// <summary>
        /// The rechnungsbuch
        /// </summary>
        public const string Rechnungsbuch = "Rechnungsbuch";

        /// <summary>
        /// The rechnungseingang
        /// </summary>
        public const string Rechnungseingang = "Rechnungseingang";
        /// <summary>
        /// The rechnungsausgang
        /// </summary>
        public const string Rechnungsausgang = "Rechnungsausgang";
        /// <summary>
        /// The warenbuch
        /// </summary>
        public const string Warenbuch = "Warenbuch";
    }
}
