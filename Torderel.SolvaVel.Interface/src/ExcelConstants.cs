namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Class <see cref="ExcelConstants"/>.
    /// </summary>
    public static class ExcelConstants {
        /// <summary>
        /// Sheet names.
        /// </summary>
        public static class SheetName {
            /// <summary>
            /// The sheet setting
            /// </summary>
            public const string Setting = "Eintragungen"; // the sheet with the settings data;
        }

        /// <summary>
        /// Excel settings.
        /// </summary>
        public static class ExcelSettings {
            /// <summary>
            /// The Tool-Kasse
            /// </summary>
            public const string ToolKasse = "ToolKasse";
        }
    }
    
}
