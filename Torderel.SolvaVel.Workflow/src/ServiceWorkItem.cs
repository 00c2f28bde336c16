/*
 * Creates a service contact through the optional contact service, passing fixed product details.
 */
using Torderel.Framework.PresentationModel;
using Torderel.Serviceanwendungen.Kontakt;
using System.Collections.Generic;

namespace Torderel.SolvaVel.Workflow
{
    internal class ServiceWorkItem : UIWorkItem
    {
        protected override void OnRunStarted()
        {
            // Passing false allows a null result, so nothing happens when the service is absent.
            IKontaktAnlage Kontaktanlage = Services.Get<IKontaktAnlage>(false);
            if (Kontaktanlage != null)
            {
                // The contact service receives these keys and values as plain string pairs.
                var d = new Dictionary<string, string>() { { "ProductName", "Kassen- und Warenerfassung für Office" }, { "ComponentName", "T0000180" }, { "ServiceContactName", "SolvaVel" } };
                Kontaktanlage.CreateServiceContact(d);
            }
        }
    }
}
