/*
 * Holds one text template row with six string fields, filled cell by cell through SetValue;
 * DisplayName supplies readable captions for Text and both Kost columns.
 */
using System.ComponentModel;

namespace Torderel.SolvaVel.Interface.DataObjects {
  public sealed class TextvorlagenWareObject : ISelectorObject {
	  public string Konto { get; set; }

	  public string Gegenkonto { get; set; }

	  [DisplayName( "Name / Ort" )]
	  public string Text { get; set; }

	  public string Warenart { get; set; }

	  [DisplayName( "Kostenstelle 1" )]
	  public string Kost1 { get; set; }

	  [DisplayName( "Kostenstelle 2" )]
	  public string Kost2 { get; set; }

	  /// <summary>
	  /// Columns 1 to 6 map in declaration order, so 4 sets Warenart; 0, 7 or any other number
	  /// leaves the object unchanged. Columns 2, 5 and 6 hit the same properties as in
	  /// TextvorlagenKasseObject.
	  /// </summary>
	  public void SetValue( int column, string value ) {
		  switch ( column ) {
			  case 1:
				  Konto = value;
				  break;
			  case 2:
				  Gegenkonto = value;
				  break;
			  case 3:
				  Text = value;
				  break;
			  case 4:
				  Warenart = value;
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
