using Torderel.Framework.PresentationModel;

namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Interface IPresentationService.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public interface IPresentationService {
        /// <summary>
        /// Creates the progress form.
        /// </summary>
        /// <param name="progressWorkItem">The progress work item.</param>
        void CreateProgressForm(UIWorkItem progressWorkItem);
    }
}
