/*
 * Holds export settings as four strings (workbook, sheet name, month, overwrite), each tagged with
 * a State key, with no logic of its own.
 */
using Torderel.Framework.PresentationModel;
using Torderel.Framework.StateModel;

namespace Torderel.SolvaVel.Presentation.Export {
	public sealed class SummaryExcelController : Controller {
		#region Properties

		/// <summary>
		/// The State key here is Workbook, not NameWorkbook, so anything reading by key must use
		/// that spelling.
		/// </summary>
		[State("Workbook")]
		public string NameWorkbook { get; set; }

		[State("SheetName")]
		public string SheetName { get; set; }

		[State("Month")]
		public string Month { get; set; }

		[State("Overwrite")]
		public string Overwrite { get; set; }
		#endregion
		#region Methods

		#region Constructor

		public SummaryExcelController() {
				}

		#endregion
				#endregion
	}
}
