/*
 * Tracks one count record for a date: count lines, sums, raw row data, and a string footprint
 * compared later to see whether the date, name or counts changed.
 */
namespace Torderel.SolvaVel.Interface.DataObjects {
  using System;
  using System.Collections.Generic;
  using System.Text;

  public sealed class Zaehlprotokoll {
    public Zaehlprotokoll() {
      ZeilenListe = new List<ZaehlZeile>();
    }

    public DateTime DatumKey { get; set; }
    public List<ZaehlZeile> ZeilenListe { get; }
    public string Name { get; set; }
    public decimal? Gesamtsumme { get; set; }
    public decimal? Tagessaldo { get; set; }
    public decimal? Abweichung { get; set; }
     public int Row { get; set; }
    public object[] RawData { get; set; }

    /// <summary>
    /// Puts the date into slot 0 of a fresh 16-slot RawData array and appends lines for columns 3
    /// to 17, which ZaehlZeile turns into Column 1 to 15.
    /// </summary>
    public void NewRow(DateTime retVal) {
      DatumKey = retVal;
      RawData = new object[MaxColumns];
      RawData[0]= retVal;
      CreateFootprint();

      for (var i = 3; i <= 17; i++) {
        ZeilenListe.Add(new ZaehlZeile(i));
      }


    }

    // simple calc to see whether data is changed, or not
    private string  initialFootprint;

    public void CreateFootprint() {
      initialFootprint = WriteFromObject();
    }

    const int MaxColumns = 16;

    /// <summary>
    /// Before CreateFootprint runs, the stored footprint is null, so this returns true.
    /// </summary>
    public bool IsDirty() {
      return !WriteFromObject().Equals(initialFootprint);
    }

    /// <summary>
    /// The format is date|name, then column.count| per line, e.g. '1.4|'. Wert, sums, Row and
    /// RawData are left out, so changing them does not make IsDirty true.
    /// </summary>
    private string WriteFromObject() {
      var footprint = new StringBuilder();
      footprint.AppendFormat( "{0}|{1}", DatumKey, Name );

      foreach (var zaehlZeile in ZeilenListe)
	  {
        footprint.AppendFormat( "{0}.{1}|", zaehlZeile.Column, zaehlZeile.Anzahl );
      }

      return footprint.ToString();
    }

  }
}
