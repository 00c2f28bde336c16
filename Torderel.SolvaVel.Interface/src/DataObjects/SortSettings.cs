/*
 * Holds a list of SortSetting entries, tied to the SortierSpalten range of the Eintragungen sheet,
 * starting at column 1.
 */
using System.Collections.Generic;

namespace Torderel.SolvaVel.Interface.DataObjects {
	[SortSettingsAttribute("Eintragungen", "SortierSpalten", 1)]
	public class SortSettings : IExcelBusinessObject {
		public SortSettings() {
			List = new List<SortSetting>();
		}
		public List<SortSetting> List { get; set; }
	}
}
