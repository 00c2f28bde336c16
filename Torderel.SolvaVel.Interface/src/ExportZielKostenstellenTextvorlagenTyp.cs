namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// The type of exporting KostenstellenTextvorlagen
    /// </summary>
    public enum ExportZielKostenstellenTextvorlagenTyp {
        /// <summary>
        /// None means no export target; values 1 and 2 match ImportFile and ImportExcel in the
        /// import enum.
        /// </summary>
        None = 0,
        ExportFile = 1,
        ExportExcel = 2,
    }
}
