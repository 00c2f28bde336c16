using System;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.EventModel;

namespace Torderel.SolvaVel.Interface
{
    /// <summary>
    /// Interface IWaitModelessForm.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public interface IWaitModelessForm : IDisposable {
        /// <summary>
        /// Shows the specified smartpart.
        /// </summary>
        /// <param name="smartpart">The smartpart.</param>
        /// <param name="hwnd">The handle of the excel window, the subwindow should refer to .</param>
        void Show( ISmartPart smartpart, int hwnd );

        /// <summary>
        /// Raised when the modeless form is closed; the bool carries the dialog result.
        /// </summary>
        event EventHandler<DataEventArgs<bool>> DialogClosed;
    }
}
