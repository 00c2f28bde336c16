/*
 * Extends ExcelSheetAttribute with a range name; its constructor is internal, so only this
 * assembly can apply it.
 */
using System;


namespace Torderel.SolvaVel.Interface.DataObjects {
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class SortSettingsAttribute : ExcelSheetAttribute {
		internal SortSettingsAttribute(string sheet, string range, int column = 0) : base(sheet, column) {
			Range = range;
		}

		public string Range { get; private set; }
	}
}
