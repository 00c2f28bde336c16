namespace Torderel.SolvaVel.Interface.Export
{
    /// <summary>
    /// Export to a plain text (ASCII) file.
    /// </summary>
    public interface IAsciiExport : IExport
    {
    }
}
