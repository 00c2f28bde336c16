namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Class <see cref="KasseNew"/>.
    /// </summary>
    public static class KasseNew {
        /// <summary>
        /// Gets the zaehlprotokoll command name.
        /// </summary>
        public const string Paper = "New.Paper"; // zaehlprotokoll

        /// <summary>
        /// Gets the abschließen command name.
        /// </summary>
        public const string Checked = "New.Checked"; // abschließen
    }
}
