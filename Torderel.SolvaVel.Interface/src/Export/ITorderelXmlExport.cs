namespace Torderel.SolvaVel.Interface.Export
{
    /// <summary>
    /// Export in the TORDEREL XML format (a compressed package of XML files).
    /// </summary>
    public interface ITorderelXmlExport : IExport
    {
    }
}
