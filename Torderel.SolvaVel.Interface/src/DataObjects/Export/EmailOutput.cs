/*
 * Adds a selected email and a list of attachment names to the shared export data.
 */
namespace Torderel.SolvaVel.Interface.DataObjects.Export {
  using System.Collections.Generic;

  public sealed class EmailOutput : BaseExportOutput {
    public EMail SelectedEmail { get; set; }

    public List<string> Attachements { get; set; }
  }
}
