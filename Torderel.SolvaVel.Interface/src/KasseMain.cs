namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Class <see cref="KasseMain"/>.
    /// </summary>
    public static class KasseMain {
        /// <summary>
        /// Gets the anlegen command name.
        /// </summary>
// ReSharper disable once InconsistentNaming
        public const string Anlegen = "Main.Anlegen";
        
        /// <summary>
        /// Gets the previous command name.
        /// </summary>
        public const string Previous = "Main.Previous";
        
        /// <summary>
        /// Gets the neuanlage command name.
        /// </summary>
        public const string Neuanlage = "Main.Neuanlage";
        
        /// <summary>
        /// Gets the verwaltung command name.
        /// </summary>
        public const string Verwaltung = "Main.Verwaltung";
        
        /// <summary>
        /// Gets the cancel command name.
        /// </summary>
        public const string Cancel = "Main.Cancel";
        
        /// <summary>
        /// Gets the einstellungen command name.
        /// </summary>
        public const string Einstellungen  = "Main.Einstellungen";

        /// <summary>
        /// Gets the info command name.
        /// </summary>
        public const string Info = "Main.Info";

        /// <summary>
        /// Gets the next command name.
        /// </summary>
        public const string Next = "Main.Next";
        
        /// <summary>
        /// Gets the reckungswesen command name.
        /// </summary>
        public const string RwDaten = "Main.RwDaten";
    }
}
