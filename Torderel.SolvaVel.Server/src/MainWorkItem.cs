/*
 * Declares an internal UIWorkItem subclass that adds no members.
 */
using Torderel.Framework.PresentationModel;

namespace Torderel.SolvaVel.Server
{
    internal sealed class MainWorkItem : UIWorkItem
    {

    }
}
