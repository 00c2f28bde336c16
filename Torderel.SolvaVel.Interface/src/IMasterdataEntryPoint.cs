namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Entry point for editing the master data (Stammdaten) of a workbook.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public interface IMasterdataEntryPoint {
        object Workbook { get; set; }
    }
}
