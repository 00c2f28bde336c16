/*
 * Names a worksheet and a start column for whatever it decorates; the column defaults to 0.
 */
using System;

namespace Torderel.SolvaVel.Interface.DataObjects {
	public class ExcelSheetAttribute : Attribute {
		public ExcelSheetAttribute(string sheet, int column = 0) {
			Sheet = sheet;
			StartColumn = column;
		}

		public string Sheet { get; private set; }
		public int StartColumn { get; private set; }
	}
}
