using Torderel.Framework.Messages;
using Torderel.Framework.PresentationModel;
namespace Torderel.SolvaVel.Server.Workflow.Base
{
    /// <summary>
    /// Diese Klasse stellt die Erweiterung der Klasse WorkItem dar.
    /// </summary>
    internal class StepWorkItem : UIWorkItem
    {
        IMessageManager messageManager;

        /// <summary>
        /// Messagemanager Zugriff
        /// </summary>
        protected IMessageManager MessageManager
        {
            // Resolved on first access and then cached for later calls.
            get { return this.messageManager ?? (this.messageManager = Services.Get<IMessageManager>(true)); }
        }

        /// <summary>
        /// Success Flag
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// Fehlercode
        /// </summary>
        public string Error { get; set; }
    }
}
