using Torderel.Framework.MicroParts.Wizard;
using Torderel.Framework.Messages;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;

// ReSharper disable once CheckNamespace
namespace Torderel.SolvaVel.Workflow.Neuanlage
{
    /// <summary>
    /// WizardStepWorkItem
    /// </summary>
    internal abstract class WizardStepWorkItem : UIWorkItem
    {
        /// <summary>
        /// Gets SmartPartManager
        /// </summary>
        private ISmartPartManager SmartPartManager
        {
            // Resolved lazily on first use, because Services is not available until the work item
            // is attached.
            get { return smartPartManager ?? (smartPartManager = Services.Get<ISmartPartManager>()); }
        }

        /// <summary>
        /// Gets MessageManager
        /// </summary>
        protected IMessageManager MessageManager
        {
            // Resolved lazily; the true argument asks Services.Get to require the service rather
            // than return null.
            get { return messageManager ?? (messageManager = Services.Get<IMessageManager>(true)); }
        }

        /// <summary>
        /// Gets smartPartManager
        /// </summary>
        private ISmartPartManager smartPartManager;
        
        /// <summary>
        /// Gets messageManager
        /// </summary>
        private IMessageManager messageManager;

        /// <summary>
        /// Gets SmartPartName
        /// </summary>
        protected abstract string SmartPartName { get; }

        /// <summary>
        /// OnInitialized
        /// </summary>
        protected override void OnInitialized()
        {
            // Steps share the Stammdaten of the wizard, so they may only run under a
            // NeuanlageWizardWorkItem; any other parent throws.
            if (!(Parent is NeuanlageWizardWorkItem parent))
            {
                throw new Interface.SolvaVelException("Parent in der Neuanlage passt nicht");
            }

            // Every step holds the same Item instance, so edits made on one page are seen by the
            // later steps and the summary.
            Item = parent.Item;
        }

        /// <summary>
        /// Validate
        /// </summary>
        /// <returns>True or false</returns>
        public abstract bool Validate();
        
        /// <summary>
        /// Gets or sets Node
        /// </summary>
        public WizardNode Node { get; set; }

        /// <summary>
        /// Gets su Page
        /// </summary>
        public ISmartPart Page { get; protected set; }

        /// <summary>
        /// Gets or sets item
        /// </summary>
        protected Interface.Stammdaten Item { get; set; }        
        
        /// <summary>
        /// On Run Started
        /// </summary>
        protected override void OnRunStarted()
        {
            // Must be set before the page is created so the view can bind to the shared Stammdaten
            // when it loads.
            State["Stammdaten"] = Item;

            // Each run adds a fresh smart part keyed by this work item and replaces the previous
            // Page reference.
            Page = SmartPartManager.AddNewSmartPart(Key, SmartPartName, this);
        }
    }
}
