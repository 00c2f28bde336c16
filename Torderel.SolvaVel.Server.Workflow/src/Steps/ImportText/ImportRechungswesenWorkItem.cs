/*
 * Builds a list of Textzeile entries from the client's accounts by running a child
 * KontenplanWorkItem for the configured account range. It then converts the child's general-ledger
 * and business-partner tables into rows. Context must be set before running; afterwards Result
 * holds the rows, Successfully tells whether reading worked, and Error carries the child's message
 * on failure.
 */
using System.Collections.Generic;
using System.Data;

using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Server.Workflow.Steps.ImportText
{
	internal class ImportRechungswesenWorkItem : UIWorkItem
	{
		[InjectionConstructor]
		public ImportRechungswesenWorkItem()
		{
			Result = new List<Textzeile>();
		}

		public SetupHeaderColumns ColumnsHeaderColumns { get; set; }

		public RunningContext Context { get; internal set; }

		public List<Textzeile> Result { get; private set; }

		public int KontoVon { get; set; }

		public int KontoBis { get; set; }

		public bool Personenkonten { get; set; }

		public bool Sachkonten { get; set; }

		public string Error { get; set; }

		public bool Successfully { get; set; }

		protected override void OnRunStarted()
		{
			ReadKonten();
		}

		private void ReadKonten()
		{
			// The child work item is disposed when reading ends, including after the cancel path.
			using (KontenplanWorkItem kontenplan = WorkItems.AddNew<KontenplanWorkItem>())
			{
				kontenplan.Berater = Context.MdtStammdaten.Berater.GetValueOrDefault();
				kontenplan.Mandant = Context.MdtStammdaten.Mandant.GetValueOrDefault();
				kontenplan.WjBeginn = Context.MdtStammdaten.WjBeginn;
				kontenplan.KontoVon = KontoVon;
				kontenplan.KontoBis = KontoBis;
				kontenplan.ReadKontenplan = Sachkonten;
				kontenplan.ReadGeschaeftsparnter = Personenkonten;
				kontenplan.Run();

				if (kontenplan.Result)
				{
					// A user cancel counts as unsuccessful but clears Error, so callers can tell
					// it apart from a failure.
					if (kontenplan.CancelUser)
					{
						Successfully = false;
						Error = null;
						return;
					}

					// Ledger accounts are appended before business partners when both are
					// requested.
					if (Sachkonten)
						ReadKontenplan(kontenplan.Kontenplan, kontenplan.KontenlaengenErweiterung);

					if (Personenkonten)
						ReadGeschaeftspartner(kontenplan.Geschaeftspartner, kontenplan.KontenlaengenErweiterung);

					Successfully = true;
				}
				else
				{
					Successfully = false;
					Error = kontenplan.Error;
				}
			}
		}

		private void ReadGeschaeftspartner(DataTable readGeschaeftsparnter, int kontenlaengenErweiterung)
		{
			// A missing or empty table adds nothing.
			if (readGeschaeftsparnter == null || readGeschaeftsparnter.Rows.Count == 0)
				return;

			foreach (DataRow row in readGeschaeftsparnter.Rows)
			{
				var zeile = new Textzeile(ColumnsHeaderColumns);

				var str = row["KontoNr"].ToString();
				// The trailing extension digits are cut from the account number: "12345000" with
				// an extension of 4 gives "1234".
				zeile.Gegenkonto = str.Substring(0, str.Length - kontenlaengenErweiterung);

				zeile.Text = row["KontoBezeichnungKurz"].ToString();
				Result.Add(zeile);
			}
		}

		private void ReadKontenplan(DataTable kontenplanKontenplan, int span)
		{
			if (kontenplanKontenplan == null || kontenplanKontenplan.Rows.Count == 0)
				return;

			foreach (DataRow row in kontenplanKontenplan.Rows)
			{
				var zeile = new Textzeile(ColumnsHeaderColumns);

				var str = row["KontoNr"].ToString();
				zeile.Gegenkonto = str.Substring(0, str.Length - span);

				// Ledger rows take their text from Beschriftung, where partner rows use the short
				// name KontoBezeichnungKurz.
				zeile.Text = row["Beschriftung"].ToString();
				Result.Add(zeile);
			}
		}
	}
}
