namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// <see cref="ImportSourceKostenstellenTextvorlagenTyp"/>.
    /// </summary>
    public enum ImportSourceKostenstellenTextvorlagenTyp {
        /// <summary>
        /// The import file
        /// </summary>
        // ReSharper disable once InconsistentNaming
        ImportFile = 1,
        /// <summary>
        /// The import excel
        /// </summary>
        // ReSharper disable once InconsistentNaming
        ImportExcel = 2,
        /// <summary>
        /// The RW Import
        /// </summary>
        // ReSharper disable once InconsistentNaming
        ImportRechnungswesen = 3,
    }
}
