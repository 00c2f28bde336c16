namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Class SolvaVelTraceCategories.
    /// </summary>
    public static class SolvaVelTraceCategories {
        /// <summary>
        /// The solvavel category
        /// </summary>
        public const string SolvaVel = "SolvaVel";

        /// <summary>
        /// The solvavel workbook
        /// </summary>
        // ReSharper disable once InconsistentNaming
        public const string SolvaVelWorkbook = "SolvaVelWorkbook";
    }
}
