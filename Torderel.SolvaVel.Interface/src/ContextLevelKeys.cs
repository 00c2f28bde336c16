namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Class ContextLevelKeys
    /// </summary>
    public static class ContextLevelKeys {
        /// <summary>
        /// The application
        /// </summary>
        public const string Application = "Application";
        /// <summary>
        /// The view
        /// </summary>
        public const string View = "View";
        /// <summary>
        /// The main frame
        /// </summary>
        public const string MainFrame = "MainFrame";
    }
}
