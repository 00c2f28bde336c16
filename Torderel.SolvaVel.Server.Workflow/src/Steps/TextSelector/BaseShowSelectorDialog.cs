/*
 * Shared base for selector dialog work items: Context gives workbook access, SelectedText is the
 * input text, and SelectedObject is the result a subclass sets.
 */
using Torderel.SolvaVel.Interface;
using Torderel.Framework.PresentationModel;


namespace Torderel.SolvaVel.Server.Workflow.Steps.TextSelector
{
  public class BaseShowSelectorDialog : UIWorkItem
  {
    public object SelectedObject { get; set; }
    
    public string SelectedText { get; set; }

    public RunningContext Context { get; set; }
  }
}
