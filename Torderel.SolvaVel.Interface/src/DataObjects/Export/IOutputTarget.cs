namespace Torderel.SolvaVel.Interface.DataObjects.Export {
    /// <summary>
    /// One target of an export order (see ExportOutputTarget).
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public interface IOutputTarget {
    }
}
