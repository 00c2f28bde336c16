/*
 * Shows a service TAN when that optional service is registered.
 */
using Torderel.Framework.PresentationModel;
using Torderel.Serviceanwendungen.Kontakt;

namespace Torderel.SolvaVel.Workflow
{
    public class ServiceTanWorkItem : UIWorkItem
    {
        protected override void OnRunStarted()
        {
            // Passing false allows the lookup to come back null, so a missing service is skipped.
            IServiceTan serviceTan = Services.Get<IServiceTan>(false);
            if (serviceTan != null)
            {
                serviceTan.ShowTan();
            }
        }
    }
}
