/*
 * Holds a month string with three int counts, Gesamt, Exportiert and Offen; Checked is marked not
 * browsable, so property grids hide it.
 */
namespace Torderel.SolvaVel.Interface.DataObjects.Export {
  using System.ComponentModel;

  public class ExportMonth {
    [Browsable(false)]
    public bool Checked { get; set; }
    public string Monat { get; set; }
    public int Gesamt { get; set; }
    public int Exportiert { get; set; }
    public int Offen { get; set; }
  }
}
