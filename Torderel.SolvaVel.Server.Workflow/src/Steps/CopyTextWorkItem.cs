/*
 * Copies the text-template sheet from a source workbook into a target workbook as one workflow
 * step. OnRunStarted finds both sheets, turns off target events if they were on, unprotects the
 * target sheet, reads the source block and writes it to the target. A Version below 2 first sends
 * the data through ParseOldData, which converts it into the current column layout. Success and
 * Error report the outcome, and the finally block restores the Excel application settings.
 */
using System;
using Torderel.Framework.Diagnostics;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Server.Workflow.Base;


namespace Torderel.SolvaVel.Server.Workflow.Steps
{
	/// <summary>
	///  Klasse CopyTextWorkItem <br />
	///  Beschreibung: WorkItem zum Kopieren der Text-Vorlagen
	///  </summary>
	internal class CopyTextWorkItem : StepWorkItem
	{

		#region Properties

		/// <summary>
		/// Source and target contexts and Version are write-only from outside and must be set
		/// before the step runs.
		/// </summary>
		public NeuanlageContext ContextSource
		{
			private get;
			set;
		}
		public NeuanlageContext ContextTarget
		{
			private get;
			set;
		}
		/// <summary>
		/// A value of 2 or higher means the source already uses the current row and column
		/// constants.
		/// </summary>
		public decimal Version
		{
			private get;
			set;
		}
		#endregion

		#region Methods

		/// <summary>Funktion soll die Methode "Kopieren der Text-Vorlagen" ausführen.
		/// </summary>
		protected override void OnRunStarted()
		{
			using (Tracer.TraceMethod("SolvaVel", this))
			{
				using (ISheetWrapper textsheetSource = ContextSource.ExcelLegacyWrapper.FindSheet(ContextSource.Constants.TAB_TEXTE, ContextSource.Workbook))
				using (ISheetWrapper textsheetTarget = ContextTarget.ExcelLegacyWrapper.FindSheet(ContextTarget.Constants.TAB_TEXTE, ContextTarget.Workbook))
				{
					// Both settings are read before the try block so the finally block can restore
					// them even after an early return.
					bool enableEvents = ContextSource.ExcelLegacyWrapper.GetApplicationMember("EnableEvents");
					bool screenUpdating = ContextTarget.ExcelLegacyWrapper.GetApplicationMember("ScreenUpdating");

					try
					{
						// A missing sheet ends the step with Success false, but the finally block
						// still runs.
						if (textsheetSource == null)
						{
							Error = "In der Quelldatei wurden keine Textvorlagen gefunden.";
							Success = false;

							return;
						}

						if (textsheetTarget == null)
						{
							Error = "In der Zieldatei wurde das Arbeitsblatt für die Textvorlagen nicht gefunden.";
							Success = false;

							return;
						}

						if (enableEvents)
						{
							ContextTarget.ExcelLegacyWrapper.SetEnableEvents(false, ContextTarget.Workbook.Application);
						}

						// Records whether this call removed protection, so protection is reapplied
						// only in that case.
						var sheetUnprotected = textsheetTarget.UnprotectSheet(ContextTarget.MdtStammdaten.SupportGoBd);

						// Version chooses which start-row and end-column constants bound the
						// source block.
						var enddataSource = Version >= 2M ? (object[,])textsheetSource.GetData(ContextSource.MdtStammdaten.SupportGoBd, ContextSource.Constants.ROW_TXT_START, ContextSource.Constants.COL_TXT_END) : (object[,])textsheetSource.GetData(ContextSource.MdtStammdaten.SupportGoBd, ContextSource.Constants.OLD_ROW_TXT_START, ContextSource.Constants.OLD_COL_TXT_END);

						// An empty source block means there is nothing to copy and counts as
						// success.
						if (enddataSource == null)
						{
							Success = true;

							return;
						}

						if (Version >= 2M)
						{
							textsheetTarget.SetData(ContextTarget.MdtStammdaten.SupportGoBd, ContextTarget.Constants.ROW_TXT_START, ContextTarget.Constants.COL_TXT_END, enddataSource, false);
						}
						else
						{
							// Old rows keep the text and its account and cost entries together in
							// one cell, so they must be split before writing.
							var dataToCopy = ParseOldData(textsheetTarget, enddataSource);
							textsheetTarget.SetData(ContextTarget.MdtStammdaten.SupportGoBd, ContextTarget.Constants.ROW_TXT_START, ContextTarget.Constants.COL_TXT_END, dataToCopy, false);
						}

						if (sheetUnprotected)
						{
							textsheetTarget.ProtectSheet(ContextTarget.MdtStammdaten.SupportGoBd);
						}

						Success = true;
					}
					finally
					{
						ContextSource.ExcelLegacyWrapper.SetEnableEvents(enableEvents, ContextSource.Workbook.Application);
						ContextTarget.ExcelLegacyWrapper.SetScreenUpdating(screenUpdating, ContextTarget.Workbook.Application);
					}
				}
			}
		}

		private object[,] ParseOldData(ISheetWrapper textsheetTarget, object[,] data)
		{
			using (Tracer.TraceMethod("SolvaVel", this, textsheetTarget, data))
			{
				// Reads the target's current block so that columns which are not parsed keep their
				// values; its row count is taken from the bounds of data.
				object[,] dataComplete = textsheetTarget.GetRangeData(ContextTarget.MdtStammdaten.SupportGoBd, ContextTarget.Constants.ROW_TXT_START, 1, ContextTarget.Constants.ROW_TXT_START + data.GetLowerBound(0) + data.GetUpperBound(0) + 1, ContextTarget.Constants.COL_TXT_END, false);

				for (int i = data.GetLowerBound(0); i <= data.GetUpperBound(0); i++)
				{

					try
					{
						// Example: "Rent [4210;100;200]" loses "]" and splits at "[" into "Rent "
						// and "4210;100;200". The text becomes "Rent", 4210 goes to the account
						// column, 100 to KOST1 and 200 to KOST2. A null cell yields empty text.
						var textKontoKST = (data[i, ContextSource.Constants.OLD_COL_TXT_TEXT1]?.ToString() ?? string.Empty).Replace("]", "").Split('[');
						dataComplete[i, ContextTarget.Constants.COL_TXT_TEXT1] = textKontoKST[0].Trim();
							
						if (textKontoKST.Length <= 1)
						{
							continue;
						}

						var kontoKST = textKontoKST[1].Split(';');
						
						// IsKasse decides whether the first entry lands in COL_TXT_KONTO or
						// COL_TXT_GEGENKTO.
						dataComplete[i, ContextTarget.MdtStammdaten.IsKasse ? ContextTarget.Constants.COL_TXT_KONTO : ContextTarget.Constants.COL_TXT_GEGENKTO] = kontoKST[0].Trim();
							
						if (kontoKST.Length == 1)
						{
							continue;
						}
						
						dataComplete[i, ContextTarget.Constants.COL_TXT_KOST1] = kontoKST[1].Trim();

						if (kontoKST.Length == 2)
						{
							continue;
						}
						
						dataComplete[i, ContextTarget.Constants.COL_TXT_KOST2] = kontoKST[2].Trim();
					}
					catch (ArgumentOutOfRangeException ex)
					{
						// An ArgumentOutOfRangeException is only traced, and the loop continues
						// with the next row.
						Tracer.Error("SolvaVel", ex);
					}
				}

				// The caller writes this merged block to the target sheet.
				return dataComplete;
			}
		}
		#endregion
	}
}
