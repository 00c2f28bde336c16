/*
 * Carries one export problem: row, error text, error flag and an id.
 */
namespace Torderel.SolvaVel.Interface.DataObjects.Export {
  public class ExportError {
    public int Row { get; set; }
    public string ErrorText { get; set; }
    public bool IsError { get; set; }
    public string Id { get; set; }
  }
}
