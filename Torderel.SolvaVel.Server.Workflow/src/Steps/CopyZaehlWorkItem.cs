/*
 * Copies the block on the "Zählprotokoll" sheet from the source workbook to the same cells in the
 * target workbook. OnRunStarted reads the values from ROW_ZP_START, columns COL_ZP_START to
 * COL_ZP_WERT_END, via ReadData and writes them to the target. It then reads the COL_ZP_NAME
 * column via ReadName and writes that as well. Each access opens its own sheet wrapper in a using
 * block, and the SupportGoBd flag of the accessed side's Stammdaten goes with every call.
 */
namespace Torderel.SolvaVel.Server.Workflow.Steps {

	using System;

	using Torderel.Framework.Diagnostics;
	using Torderel.SolvaVel.Interface;
	using Torderel.SolvaVel.Server.Workflow.Base;

	internal class CopyZaehlWorkItem : StepWorkItem{
		public NeuanlageContext ContextSource { get; set; }
		public NeuanlageContext ContextTarget { get; set; }

		protected override void OnRunStarted(){
			var data = this.ReadData(this.ContextSource);
			// Without source data the step ends as successful and the target sheet is left
			// unchanged.
			if (data == null){
				this.Success = true;
				return;
			}

			using (ISheetWrapper sheetTar = this.ContextTarget.ExcelLegacyWrapper.FindSheet("Zählprotokoll", this.ContextTarget.Workbook)){
				sheetTar.SetValue2Data(this.ContextTarget.MdtStammdaten.SupportGoBd, this.ContextTarget.Constants.ROW_ZP_START,
				                     this.ContextTarget.Constants.COL_ZP_START, data, false);
			}

			var actualName = this.ReadName(this.ContextSource);
			// By this point the value block has already been written, so a missing name only skips
			// the name column.
			if (actualName == null){
				return;
			}

			using (ISheetWrapper sheetTar = this.ContextTarget.ExcelLegacyWrapper.FindSheet("Zählprotokoll", this.ContextTarget.Workbook)){
				sheetTar.SetValue2Data(this.ContextTarget.MdtStammdaten.SupportGoBd, this.ContextTarget.Constants.ROW_ZP_START, this.ContextTarget.Constants.COL_ZP_NAME,
				                     actualName, false);
			}
		}

		/// <summary>
		/// Reads the single COL_ZP_NAME column, starting at ROW_ZP_START.
		/// </summary>
		private Object[,] ReadName(NeuanlageContext contextSource){
			using (ISheetWrapper sheet = this.ContextSource.ExcelLegacyWrapper.FindSheet("Zählprotokoll", contextSource.Workbook)){
				return sheet.GetData(this.ContextSource.MdtStammdaten.SupportGoBd, contextSource.Constants.ROW_ZP_START, contextSource.Constants.COL_ZP_NAME,
				                    contextSource.Constants.COL_ZP_NAME);
			}
		}

		private Object[,] ReadData(RunningContext context){
			using (ISheetWrapper sheet = this.ContextSource.ExcelLegacyWrapper.FindSheet("Zählprotokoll", context.Workbook)){
				return sheet.GetData(this.ContextSource.MdtStammdaten.SupportGoBd, context.Constants.ROW_ZP_START, context.Constants.COL_ZP_START,
				                     context.Constants.COL_ZP_WERT_END);
			}
		}
	}
}
