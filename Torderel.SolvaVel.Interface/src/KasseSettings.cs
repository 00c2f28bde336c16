namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Class KasseSettings.
    /// </summary>
    public static class KasseSettings {
        /// <summary>
        /// The changelog command
        /// </summary>
        // ReSharper disable once InconsistentNaming
        public const string Protokoll = "Settings.Protokoll";
    }
}
