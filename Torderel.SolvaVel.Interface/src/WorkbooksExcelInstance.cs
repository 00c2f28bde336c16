/*
 * Pairs a workbook name with its WorkbookSheet list; the constructor starts the list empty, so it
 * stays non-null until reassigned.
 */
using System.Collections.Generic;

using Torderel.Framework.Diagnostics;

namespace Torderel.SolvaVel.Interface {
	public sealed class WorkbooksExcelInstance {
		public WorkbooksExcelInstance() {
			Sheets = new List<WorkbookSheet>();
		}

		[UsedImplicitly]
		public string Name { get; set; }

		[UsedImplicitly]
		public List<WorkbookSheet> Sheets { get; set; }
	}
}
