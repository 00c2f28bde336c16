using Torderel.Framework.PresentationModel;

namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Base of the work items whose work runs with a progress display: BeforeWork (false stops the
    /// run), DoWork (on a background worker while the progress form is shown, or directly when the
    /// setting "ShowProgress" is "0") and AfterWork. The running order is up to the derived work
    /// item; see ProgressServerWorkflowWorkItem and ProgressLauncherWorkItem.
    /// </summary>
    public class ProgressWorkItem : UIWorkItem {
        /// <summary>
        /// The workbook the work is done for, if any.
        /// </summary>
        public RunningContext Context { get; set; }

        /// <summary>
        /// Window handle of the Excel application; the progress form is shown in front of it.
        /// </summary>
        public int Hwnd { get; set; }

        protected virtual bool BeforeWork() {
            return true;
        }

        protected virtual void DoWork() {
        }

        protected virtual void AfterWork() {
        }

        protected virtual void OnRunCompletedAsync() {
        }

        /// <summary>
        /// Shows the current step: the text goes to the states "Caption" and "CaptionProgress" and to
        /// the progress form, once it exists.
        /// </summary>
        public void SetCaption(string caption) {
            State["Caption"] = caption;
            State["CaptionProgress"] = caption;
            (Items.Get("ProgressForm") as IProgressForm)?.SetCaption(caption);
        }
    }
}
