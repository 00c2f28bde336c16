/*
 * Pairs an untyped worksheet object with a boolean result flag, both settable.
 */
namespace Torderel.SolvaVel.Interface.Pdf
{
    public interface IImportDaten
    {
        object Worksheet { get; set; }
        bool Result { get; set; }
    }
}
