/*
 * Dialog state held in settable properties: a RunningContext, the selection as text, as an object
 * and as a text string, a sort column and Modi.
 */
namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Interface ITextvorlagenSelectorDialog.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public interface ITextvorlagenSelectorDialog {
        RunningContext Context { get; set; }

        string SelectedText { get; set; }
       
        object SelectedObject { get; set; }
       
        string SelectedTextString { get; set; }
       
        string SortColumn { get; set; }

        int Modi { get; set; }
    }
}
