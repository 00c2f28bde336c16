namespace Torderel.SolvaVel.Interface.DataObjects.Export {
    /// <summary>
    /// Values of the export status column of a booking sheet; an empty cell means not exported yet.
    /// </summary>
    public enum ExportStatus {
        Exported = 1,
        NoExportNecessary = 2,
        Ignore = 3
    }
}
