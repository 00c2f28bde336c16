using System;

using Torderel.Framework.MicroParts.Wizard;
using Torderel.Framework.Messages;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;

using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.DataObjects.Export;

namespace Torderel.SolvaVel.Server.Workflow.Steps.Export
{
    /// <summary>
    /// Base class for the work items of the wizard pages.
    /// </summary>
    internal abstract class PageBaseWorkItem : UIWorkItem
    {
        #region Housekeeping

        /// <summary>
        /// Holds the Smartpartobject
        /// </summary>
        protected ISmartPart SmartPart;
        
        /// <summary>
        /// holds the service object for the environment service
        /// </summary>
        private IEnvironmentService _environmentService;

        /// <summary>
        /// Gets the environment service.
        /// </summary>
        /// <value>The environment service.</value>
        protected IEnvironmentService EnvironmentService
        {
            // Resolved on first use and cached; Get with true is expected to fail rather than
            // return null when the service is missing.
            get { return _environmentService ?? (_environmentService = Services.Get<IEnvironmentService>(true)); }
        }

        /// <summary>
        /// Both are filled lazily by the properties below.
        /// </summary>
        private IMessageManager _messageManager;
        private ISmartPartManager _smartPartManager;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the input.
        /// </summary>
        /// <value>The input.</value>
        public InputStruct Input { get; set; }

        /// <summary>
        /// Gets or sets the context.
        /// </summary>
        /// <value>The context.</value>
        public RunningContext Context { get; set; }

        /// <summary>
        /// Gets or sets the page.
        /// </summary>
        /// <value>The page.</value>
        public ISmartPart Page { get { return SmartPart;} set { SmartPart = value; } }

        /// <summary>
        /// Gets or sets the node.
        /// </summary>
        /// <value>The node.</value>
        public WizardNode Node { get; set; }

        /// <summary>
        /// Unlike EnvironmentService, this lookup does not pass true, so it may return null if the
        /// service is not registered.
        /// </summary>
        protected ISmartPartManager SmartPartManager
        {
            get { return _smartPartManager ?? (_smartPartManager = Services.Get<ISmartPartManager>()); }
        }

        /// <summary>
        /// Gets or sets the item.
        /// </summary>
        /// <value>The item.</value>
        public WizardControllerItem Item { get; set; }

        /// <summary>
        /// Resolved lazily with the non-required lookup, like SmartPartManager.
        /// </summary>
        protected IMessageManager MessageManager
        {
            get { return _messageManager ?? (_messageManager = Services.Get<IMessageManager>()); }
        }
        #endregion

        #region Helper 

        /// <summary>
        /// gets the new filename which will be produced while exporting depending on the parameter
        /// </summary>
        /// <returns>The new filename.</returns>
        protected string GetNewFilename(string prefix = "", string extension = "txt", bool timestamp = false)
        {
            // The hh pattern is a 12-hour clock, so a run at 14:05:09 on 3 March gives
            // "_0303020509".
            string ts = timestamp ? string.Format("_{0:MMddhhmmss}", DateTime.Now) : "";
            // Example: prefix "", tool prefix "KB", Mandant 12, year 2023, month 3, no timestamp
            // gives "KB12_2023_3.txt"; the month is not zero-padded.
            return string.Format("{0}{1}{2}_{3}_{4}{5}.{6}", prefix, Context.Constants.TOOLPREFIX, Context.MdtStammdaten.Mandant, Item.Year, Item.Month, ts, extension);
        }

        #endregion

        #region Workflow-Methods

        /// <summary>
        /// Pages override this to block moving on; the base page always accepts.
        /// </summary>
        public virtual bool Validate()
        {
            return true;
        }

        /// <summary>
        /// Hook called before a page is shown; empty by default.
        /// </summary>
        public virtual void PreparePage()
        {
        }

        #endregion
    }
}
