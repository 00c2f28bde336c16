/*
 * Wraps a worksheet name that is set at construction and can change later.
 */
namespace Torderel.SolvaVel.Interface {
	public sealed class WorkbookSheet {
		public WorkbookSheet(string sheetName) {
			Name = sheetName;
		}
		public string Name { get; set; }
	}
}
