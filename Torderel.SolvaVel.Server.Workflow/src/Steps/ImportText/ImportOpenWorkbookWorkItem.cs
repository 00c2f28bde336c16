/*
 * Reads rows from a chosen workbook sheet into Textzeile objects, using a 1-based column number
 * per field where -1 means the field is not mapped. It keeps only rows that HasValue accepts for
 * the Textvorlagen mode. Callers set Workbook, SelectedSheet, Context and the column numbers
 * before running, then read ReturnValue, RetVal and Error. SaveColumns stores the current column
 * choices as environment settings under a key prefix picked by its two flags.
 */
namespace Torderel.SolvaVel.Server.Workflow.Steps.ImportText
{
	using System.Collections.Generic;

	using Torderel.Framework.Diagnostics;
	using Torderel.Framework.PresentationModel;
	using Torderel.Framework.ServiceModel;
	using Torderel.SolvaVel.Interface;

	[UsedImplicitly]
	internal sealed class ImportOpenWorkbookWorkItem : UIWorkItem
	{
		public ImportOpenWorkbookWorkItem()
		{
			ReturnValue = new List<Textzeile>();
		}

		public SetupHeaderColumns ColumnHeaders { get; internal set; }

		public RunningContext Context { get; internal set; }

		public string Error { get; set; }

		public List<Textzeile> ReturnValue { get; set; }

		public bool RetVal { get; set; }

		public int RowStart { get; set; } = 1;

		public int SpalteGegenkonto { get; set; } = -1;

		public int SpalteKost1 { get; set; } = -1;

		public int SpalteKost2 { get; set; } = -1;

		public int SpalteNummer { get; set; } = -1;

		public int SpalteText { get; set; } = -1;

		public int SpalteWarenart { get; set; } = -1;

		public WorkbookSheet SelectedSheet { get; set; }

		public bool Textvorlagen { get; set; }

		public WorkbooksExcelInstance Workbook { get; set; }

		protected override void OnRunStarted()
		{
			if (Workbook == null || SelectedSheet == null)
			{
				Error = "Keine Arbeitsmappe oder Tabellenblatt angegeben";
				return;
			}

			var excelAccessService = Services.Get<IExcelAccessService>(true);

			dynamic app = Context.Workbook.Application;


			// The highest mapped column sets how many columns are read: with SpalteNummer 2,
			// SpalteText 5 and all others -1, max is 5.
			int max = System.Math.Max(SpalteNummer, System.Math.Max(SpalteGegenkonto, System.Math.Max(SpalteKost1, System.Math.Max(SpalteKost2, System.Math.Max(SpalteText, SpalteWarenart)))));

			object[,] rows = excelAccessService.GetSheetData(Workbook, SelectedSheet, app, RowStart, max, this);
			if (rows == null)
			{
				Error = "Es konnten keine Zeilen gelesen werden";
				return;
			}

			// Column numbers are 1-based. When the returned array's columns start at 0, each
			// number is shifted down by one, so SpalteText 3 reads index 2; otherwise it reads
			// index 3.
			int counter = rows.GetLowerBound(1) == 0 ? 1 : 0;

			for (int i = rows.GetLowerBound(0); i <= rows.GetUpperBound(0); i++)
			{
				Textzeile zeile = new Textzeile(ColumnHeaders);

				if (SpalteNummer > 0)
					zeile.Nummer = (rows[i, SpalteNummer - counter] ?? "").ToString();
				if (SpalteGegenkonto > 0)
					zeile.Gegenkonto = (rows[i, SpalteGegenkonto - counter] ?? "").ToString();
				if (SpalteKost1 > 0)
					zeile.Kost1 = (rows[i, SpalteKost1 - counter] ?? "").ToString();
				if (SpalteKost2 > 0)
					zeile.Kost2 = (rows[i, SpalteKost2 - counter] ?? "").ToString();
				if (SpalteWarenart > 0)
					zeile.Warenart = (rows[i, SpalteWarenart - counter] ?? "").ToString();
				if (SpalteText > 0)
					zeile.Text = (rows[i, SpalteText - counter] ?? "").ToString();

				if (zeile.HasValue(Textvorlagen))
					ReturnValue.Add(zeile);
			}

			// RetVal is only set here, so it stays false after either early return that sets
			// Error.
			RetVal = true;
		}

		public void SaveColumns(bool textvorlage, bool kasse)
		{
			var env = Services.Get<IEnvironmentService>(true);

			// Without textvorlage, the number and text columns are stored under KST keys even when
			// unmapped. The other branches skip any column that is not positive, leaving its
			// earlier setting in place.
			if (!textvorlage)
			{
				env.SetSetting("KST_ImportSpalteKonto", SpalteNummer);
				env.SetSetting("KST_ImportSpalteText", SpalteText);

				if (RowStart > 0)
					env.SetSetting("KST_ImportErsteZeile", RowStart);

				return;
			}

			// kasse selects the KE keys, which have no number or Warenart column; otherwise all WE
			// keys are written.
			if (kasse)
			{
				if (SpalteGegenkonto > 0)
					env.SetSetting("KE_ImportSpalteGegenkonto", SpalteGegenkonto);
				if (SpalteText > 0)
					env.SetSetting("KE_ImportSpalteText", SpalteText);
				if (SpalteKost1 > 0)
					env.SetSetting("KE_ImportSpalteKost1", SpalteKost1);
				if (SpalteKost2 > 0)
					env.SetSetting("KE_ImportSpalteKost2", SpalteKost2);

				if (RowStart > 0)
					env.SetSetting("KE_ImportErsteZeile", RowStart);

				return;
			}

			if (SpalteNummer > 0)
				env.SetSetting("WE_ImportSpalteKonto", SpalteNummer);
			if (SpalteGegenkonto > 0)
				env.SetSetting("WE_ImportSpalteGegenkonto", SpalteGegenkonto);
			if (SpalteText > 0)
				env.SetSetting("WE_ImportSpalteText", SpalteText);
			if (SpalteWarenart > 0)
				env.SetSetting("WE_ImportSpalteWarenart", SpalteWarenart);
			if (SpalteKost1 > 0)
				env.SetSetting("WE_ImportSpalteKost1", SpalteKost1);
			if (SpalteKost2 > 0)
				env.SetSetting("WE_ImportSpalteKost2", SpalteKost2);

			if (RowStart > 0)
				env.SetSetting("WE_ImportErsteZeile", RowStart);
		}
	}
}
