/*
 * Handles application-level menu actions: settings, exit, info and two service dialogs. Each
 * dialog action creates a child work item under the injected UIWorkItem, runs it and disposes it
 * once Run returns. The two service actions share one visibility handler that caches the install
 * check in a nullable field. Before opening their dialog, both service actions make sure the
 * contact plug-in is loaded. Exit asks the presentation manager to close the shell captured at
 * construction.
 */
using Torderel.Framework.ActionModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Environment;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ServiceModel;

namespace Torderel.SolvaVel.Workflow
{
    [ActionContext("Application")]
    public sealed class MainActionContext
    {
        /// <summary>
        /// Parent work item: its WorkItems collection holds every child dialog, and its Services
        /// provide the managers used here.
        /// </summary>
        private readonly UIWorkItem workItem;
        private readonly IShellWorkspace shellWorkspace;

        /// <summary>
        /// Null until CheckService first runs, then holds that result for the lifetime of this
        /// context.
        /// </summary>
        private bool? serviceInstalled;

        [InjectionConstructor]
        public MainActionContext([ServiceDependency]UIWorkItem workItem, [ServiceDependency]IShellWorkItem shellWorkItem)
        {
            this.workItem = workItem;
            // Only the shell is kept, so FileExit can close it later.
            this.shellWorkspace = shellWorkItem.Shell;
        }

        [ActionTarget("Others.Settings")]
        [UsedImplicitly]
        public void Einstellungen()
        {
	        // The using block disposes the child work item as soon as Run returns.
	        using (PropertiesWorkItem item = this.workItem.WorkItems.AddNew<PropertiesWorkItem>())
	        {
		        item.Run();
	        }
        }

        [ActionTarget("File.Exit")]
        [UsedImplicitly]
        public void FileExit()
        {
            this.workItem.Services.Get<IPresentationManager>(true).CloseShell(this.shellWorkspace);
        }

        [ActionTarget("Help.Info")]
        [UsedImplicitly]
        public void Info()
        {
	        using (InfoDialogWorkItem item = this.workItem.WorkItems.AddNew<InfoDialogWorkItem>())
	        {
		        item.Run();
	        }
        }

        [ActionStatus("Help.Service")]
        [ActionStatus("Help.ServiceTan")]
        [UsedImplicitly]
        public void ServiceStatus(CommandStatusQueryResult status)
        {
            // The install check runs only once; the result is cached and used for both service
            // actions.
            if (!this.serviceInstalled.HasValue)
            {
                this.CheckService();
            }

            // A null cache value counts as not installed, so the menu items stay hidden.
            status.Visible = this.serviceInstalled.GetValueOrDefault(false);
        }

        private void CheckService()
        {
            // Uses the component id "A0000100"; the framework's IsSuccessfullyInstalled result
            // decides whether the service items are shown.
            IComponent kwserviceComponent = this.workItem.Services.Get<IEnvironmentManager>(true).GetComponent("A0000100");
            // The result is cached, so an install state that changes after the first query is not
            // seen by this instance.
            this.serviceInstalled = kwserviceComponent.IsSuccessfullyInstalled();
        }

        [ActionTarget("Help.Service")]
        [UsedImplicitly]
        public void Service()
        {
			if (this.CheckServiceContactPlugIn())
			{
				using (ServiceWorkItem serviceWorkItem = this.workItem.WorkItems.AddNew<ServiceWorkItem>())
				{
					serviceWorkItem.Run();
				}
			}
		}

	    /// <summary>
	    /// Loads and activates the contact plug-in on first use; a PlugInException gives false, so
	    /// the service dialog is not opened.
	    /// </summary>
	    private bool CheckServiceContactPlugIn()
	    {
		    try
		    {
				IPlugInManager plugInManager = this.workItem.Services.Get<IPlugInManager>(true);
				// Loading and activating happen only when the plug-in is absent, so repeated
				// clicks do not load it again.
				if (!plugInManager.PlugIns.Contains("Torderel.Serviceanwendungen.Kontakt.KontaktAnlage"))
				{
					plugInManager.LoadPlugIn("Torderel.Serviceanwendungen.Kontakt.KontaktAnlage");
					// Activation follows the load so the plug-in is ready before the caller opens
					// its dialog.
					plugInManager.ActivatePlugIns();
				}

			    return true;
		    }
		    catch (PlugInException)
		    {
			    return false;
		    }
	    }

	    [ActionTarget("Help.ServiceTan")]
        [UsedImplicitly]
        public void ServiceTan()
		{
			// Same guard as Service: if the plug-in fails to load, the action silently does
			// nothing.
			if (this.CheckServiceContactPlugIn())
			{
				using (ServiceTanWorkItem serviceWorkItem = this.workItem.WorkItems.AddNew<ServiceTanWorkItem>())
				{
					serviceWorkItem.Run();
				}
			}
		}
	}
}
