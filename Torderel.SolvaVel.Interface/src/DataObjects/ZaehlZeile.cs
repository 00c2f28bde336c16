/*
 * Represents one counted denomination: the enum value picks a fixed decimal Wert, Anzahl holds the
 * count, and Column derives a column number from the enum.
 */
namespace Torderel.SolvaVel.Interface.DataObjects {
  using System.Runtime.Serialization;

  public sealed class ZaehlZeile {
	private readonly ZaehlWert wert;

	/// <summary>
	/// Leaves wert at its default 0 and Wert at 0m, so Column returns -2.
	/// </summary>
	public ZaehlZeile() {
		
	}

    /// <summary>
    /// Casts the int straight to ZaehlWert, so Column equals spalte minus 2; Zaehlprotokoll passes
    /// 3 to 17, giving columns 1 to 15.
    /// </summary>
    public ZaehlZeile( int spalte ) : this((ZaehlWert)spalte) { }

    public ZaehlZeile( ZaehlWert wert ) {
      this.wert = wert;

      // An enum value outside the listed cases leaves Wert at 0m.
      switch ( wert ) {
        case ZaehlWert.Wert0_01:
          Wert = 0.01m;
          break;
        case ZaehlWert.Wert0_02:
          Wert = 0.02m;
          break;
        case ZaehlWert.Wert0_05:
          Wert = 0.05m;
          break;
        case ZaehlWert.Wert0_1:
          Wert = 0.1m;
          break;
        case ZaehlWert.Wert0_2:
          Wert = 0.2m;
          break;
        case ZaehlWert.Wert0_5:
          Wert = 0.5m;
          break;
        case ZaehlWert.Wert1:
          Wert = 1m;
          break;
        case ZaehlWert.Wert2:
          Wert = 2m;
          break;
        case ZaehlWert.Wert5:
          Wert = 5m;
          break;
        case ZaehlWert.Wert10:
          Wert = 10m;
          break;
        case ZaehlWert.Wert20:
          Wert = 20m;
          break;
        case ZaehlWert.Wert50:
          Wert = 50m;
          break;
        case ZaehlWert.Wert100:
          Wert = 100m;
          break;
        case ZaehlWert.Wert200:
          Wert = 200m;
          break;
        case ZaehlWert.Wert500:
          Wert = 500m;
          break;
      }
    }

    [DataMember]
    public decimal Wert { get; set; }
    [DataMember]
    public int Anzahl { get; set; }
    [DataMember]
    public int Column => (int)wert - 2;
  }
}
