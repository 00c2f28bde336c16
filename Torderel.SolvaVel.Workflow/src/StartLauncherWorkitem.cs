/*
 * Shows the start screen. It clears the parent's "Neuanlage" flag, creates the StartView smart
 * part under the name "Start", and shows it in the shell's workspace.
 */
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.Framework.ServiceModel;

namespace Torderel.SolvaVel.Workflow
{
    internal class StartLauncherWorkitem : UIWorkItem
    {
        private readonly ISmartPartManager smartPartManager;

        public StartLauncherWorkitem([ServiceDependency] ISmartPartManager smartPartManager)
        {
            this.smartPartManager = smartPartManager;
        }

        protected override void OnRunStarted()
        {
            // Writes to the parent's State, so other work items under the same parent see the
            // reset flag.
            this.Parent.State["Neuanlage"] = false;
            var r = smartPartManager.AddNewSmartPart("Start", "Torderel.SolvaVel.Presentation.StartView", this);
            IWorkspaceManager mgr = base.Services.Get<IWorkspaceManager>(true);
            ((IWorkspace)base.Services.Get<IShellWorkItem>().Shell).Show(r);
        }
    }
}
