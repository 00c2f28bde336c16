namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Class RegexContants.
    /// </summary>
    public static class RegexConstants {
        /// <summary>
        /// The belegfeld1 pattern
        /// </summary>
        public const string BelegPattern = "^[a-zA-Z0-9äöüÄÖÜß\\$\\+\\-\\&%/]+$";

        /// <summary>
        /// The pattern to replace non matching characters (warning: different complement to pattern);
        /// </summary>
        public const string BelegReplacePattern = "[^a-zA-Z0-9äöüÄÖÜß\\$\\+\\-\\&%/]";
    }
}
