// Stand-in for the service-contact and Service-TAN plug-in Torderel.Serviceanwendungen.Kontakt: both are sign-in
// services of the maker, not available in this installation (the configuration database reports the component
// A0000100 not installed); each call says so to the user.
using System.Collections.Generic;
using System.Windows.Forms;
using Torderel.Framework.PlugInModel;

namespace Torderel.Serviceanwendungen.Kontakt
{
    public interface IKontaktAnlage
    {
        void CreateServiceContact(Dictionary<string, string> contact);
    }

    public interface IServiceTan
    {
        void ShowTan();
    }

    [Service(typeof(IKontaktAnlage))]
    public sealed class KontaktAnlage : IKontaktAnlage
    {
        public void CreateServiceContact(Dictionary<string, string> contact)
        {
            contact.TryGetValue("ProductName", out string product);
            MessageBox.Show($"Ein Service-Kontakt zu \"{product}\" kann in dieser Installation nicht angelegt werden: die Serviceanwendungen sind nicht installiert.",
                "Service-Kontakt", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }

    [Service(typeof(IServiceTan))]
    public sealed class ServiceTan : IServiceTan
    {
        public void ShowTan()
        {
            MessageBox.Show("Eine Service-TAN kann in dieser Installation nicht angezeigt werden: die Serviceanwendungen sind nicht installiert.",
                "Service-TAN", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
