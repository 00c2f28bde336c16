/*
 * Plain data holder for a sheet name with sort text, sort values and maximum counts, with no
 * logic.
 */
namespace Torderel.SolvaVel.Server.Workflow.Steps {

	using System;

	internal sealed class CopyStruct{
		public String SheetName { get; set; }
		public String Sorttext { get; set; }
		public Int32 Sortopt { get; set; }
		public Int32 MaxLfdNr { get; set; }
		public Int32 MaxLines { get; set; }
		public Int32 Sortnum { get; set; }
	}
}
