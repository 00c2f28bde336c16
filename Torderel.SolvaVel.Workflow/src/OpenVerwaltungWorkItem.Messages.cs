using Torderel.Framework.Messages;

namespace Torderel.SolvaVel.Workflow
{
    public partial class OpenVerwaltungWorkItem
    {
        // A failed start of the Verwaltung is reported with the reason the system gave.
        private void ShowMessages(string message)
        {
            Services.Get<IMessageManager>(true).Show<MessageResult>("KB10019", message);
        }
    }
}
