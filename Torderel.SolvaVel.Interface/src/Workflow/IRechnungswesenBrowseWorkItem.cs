/*
 * Exposes a single read-only result of type RechnungswesenResult to callers.
 */
namespace Torderel.SolvaVel.Interface.Workflow
{
    public interface IRechnungswesenBrowseWorkItem
    {
        RechnungswesenResult Result { get; }
    }
}
