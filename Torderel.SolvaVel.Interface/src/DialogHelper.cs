using System;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.Framework.ServiceModel;

namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Builds the views of a work item and shows them as dialogs; created with
    /// Items.AddNew&lt;DialogHelper&gt;() in the work item that owns the views.
    /// </summary>
    public class DialogHelper {
        private readonly UIWorkItem workItem;

        [InjectionConstructor]
        public DialogHelper([ServiceDependency] UIWorkItem workItem) {
            this.workItem = workItem;
        }

        private IFormProvider FormProvider {
            get { return workItem.Services.Get<IFormProvider>(true); }
        }

        /// <summary>
        /// Builds the view registered under smartPartName in the work item, without showing it.
        /// </summary>
        public ISmartPart AddNewSmartPart(string id, string smartPartName) {
            return workItem.Services.Get<ISmartPartManager>(true).AddNewSmartPart(id, smartPartName, workItem);
        }

        /// <summary>
        /// Builds the form view and shows it modally; true when it was closed with OK.
        /// </summary>
        public bool ShowForm(string formName) {
            return ShowForm(AddNewSmartPart(Guid.NewGuid().ToString(), formName));
        }

        public bool ShowForm(ISmartPart form) {
            return FormProvider.ShowDialog(form.PlatformObject ?? form, workItem);
        }

        /// <summary>
        /// Builds the form view, puts the content view into it and shows it modally; true when it was
        /// closed with OK.
        /// </summary>
        public bool ShowForm(string formName, ISmartPart content) {
            var form = AddNewSmartPart(Guid.NewGuid().ToString(), formName);
            return FormProvider.ShowDialog(form.PlatformObject ?? form, content.PlatformObject ?? content, workItem);
        }

        /// <summary>
        /// Builds the view and shows it in a window of its own, set up by the view's
        /// WindowSmartPartInfo (title, buttons, modal).
        /// </summary>
        public void ShowSmartPart(string smartPartName) {
            var smartPart = AddNewSmartPart(Guid.NewGuid().ToString(), smartPartName);
            var window = workItem.Services.Get<IWorkspaceManager>(true).AddNewWorkspace(null, typeof(ISdiWorkspace), workItem) as IWorkspace;
            window.Show(smartPart);
        }

        public IWaitModelessForm CreateModelessForm() {
            return FormProvider.CreateModelessForm();
        }

        /// <summary>
        /// Processes the pending window messages, so a modeless dialog stays responsive while the
        /// caller waits for it.
        /// </summary>
        public void DoEvents() {
            FormProvider.DoEvents();
        }
    }
}
