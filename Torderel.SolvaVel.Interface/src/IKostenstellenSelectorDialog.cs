namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Interface IKostenstellenSelectorDialog.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public interface IKostenstellenSelectorDialog {
        /// <summary>
        /// Cost center chosen in the dialog; null if none was chosen.
        /// </summary>
        object SelectedObject { get; set; }

        /// <summary>
        /// Display text of the selection.
        /// </summary>
        string SelectedText {get; set;}
        RunningContext Context { get; set; }
    }
}
