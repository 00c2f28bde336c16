using Torderel.Framework.PresentationModel;

namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Interface IFormProvider.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public interface IFormProvider {
        /// <summary>
        /// Runs a message looop until message queue is empty waits in the meantime
        /// </summary>
        void DoEvents();

        /// <summary>
        /// Shows the dialog.
        /// </summary>
        /// <param name="dialog">The dialog.</param>
        /// <param name="workItem">The work item.</param>
        /// <returns></returns>
        bool ShowDialog(object dialog, UIWorkItem workItem);

        /// <summary>
        /// Shows the dialog with mainControl as parent.
        /// </summary>
        /// <param name="dialog">The dialog.</param>
        /// <param name="mainControl">The main control.</param>
        /// <param name="workitem">The workitem.</param>
        /// <returns></returns>
        bool ShowDialog(object dialog, object mainControl, UIWorkItem workitem);

        /// <summary>
        /// Creates the modeless form.
        /// </summary>
        /// <returns></returns>
        IWaitModelessForm CreateModelessForm();

        /// <summary>
        /// Shows the help.
        /// </summary>
        /// <param name="id">The help id.</param>
        void ShowHelp(int id, string file);

        /// <summary>
        /// Creates the progress form for the work item. The name is spelled as it stands.
        /// </summary>
        void CreaterProgressForm(UIWorkItem workItem);
    }
}
