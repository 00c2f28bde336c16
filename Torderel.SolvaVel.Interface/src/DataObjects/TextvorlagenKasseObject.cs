/*
 * Holds one text template row with Gegenkonto, Buchungstext, Kost1 and Kost2, filled cell by cell
 * through SetValue; DisplayName gives both Kost columns readable captions.
 */
using System.ComponentModel;

namespace Torderel.SolvaVel.Interface.DataObjects {
  public sealed class TextvorlagenKasseObject : ISelectorObject {
	  public string Gegenkonto { get; set; }

	  public string Buchungstext { get; set; }

	  [DisplayName( "Kostenstelle 1" )]
	  public string Kost1 { get; set; }

	  [DisplayName( "Kostenstelle 2" )]
	  public string Kost2 { get; set; }

	  /// <summary>
	  /// Only columns 2, 3, 5 and 6 are stored; 1, 4 and any other number are silently ignored.
	  /// </summary>
	  public void SetValue( int i, string value ) {
		  switch ( i ) {
			  case 2:
				  Gegenkonto = value;
				  break;
			  case 3:
				  Buchungstext = value;
				  break;
			  case 5:
				  Kost1 = value;
				  break;
			  case 6:
				  Kost2 = value;
				  break;
		  }
	  }

  }
}
