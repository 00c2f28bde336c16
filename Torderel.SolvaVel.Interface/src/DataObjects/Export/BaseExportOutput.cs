/*
 * Shared export request data: an action, month and year strings, and a target list that the
 * constructor creates empty and that can never be replaced.
 */
namespace Torderel.SolvaVel.Interface.DataObjects.Export {
  using System.Collections.Generic;

  public abstract class BaseExportOutput {
    public BaseExportOutput() {
      Targets = new List<IOutputTarget>( 1 );
    }

    public ExportAction Action { get; set; }
    public List<IOutputTarget> Targets { get; }
    public string Monat { get; set; }
    public string Jahr { get; set; }
  }
}
