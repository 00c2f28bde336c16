namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Type <see cref="ReportItem"/>.
    /// </summary>
    public enum ReportItem
    {
        /// <summary>
        /// Granularity of a report, from day to year.
        /// </summary>
        Day = 0,
        Month,
        Year
    } ;
}
