/*
 * Builds a two-column table of captions and values for the new-record summary and refills the
 * values each time SummaryChanged arrives. The constructor creates one caption label and one value
 * label per Zeilen row, named from its state key. The handler finds them again by those names, so
 * both places must use the same prefixes.
 */
using System;
using System.Windows.Forms;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.ServiceModel;

namespace Torderel.SolvaVel.Presentation
{
	/// <summary>
	/// Zusammenfassung der Neuanlage: zeigt die Werte, die der Assistent vor dem Anzeigen in den State schreibt.
	/// </summary>
	[SmartPart("SummaryNewView")]
	public partial class SummaryNewView : UserControl
	{
		// State-Schlüssel, Beschriftung und der Schlüssel, der die Zeile ein- oder ausblendet.
		private static readonly string[,] Zeilen =
		{
			{ "Erfassungsvariante", "Erfassungsvariante:", null },
			{ "Eingang", "Eingang / Ausgang:", "IsEingangVisible" },
			{ "GoBd", "GoBD-konform:", null },
			{ "BeraterMandant", "Berater / Mandant:", null },
			{ "Name", "Name:", null },
			{ "Wirtschaftsjahr", "Wirtschaftsjahr:", null },
			{ "Konto", "Kassenkonto:", "IsKontoVisible" },
			{ "KtoLaenge", "Sachkontenlänge:", "IsKtoLaengeVisible" },
			{ "Saldo", "Anfangssaldo:", null },
			{ "Laendereinstellung", "Ländereinstellung:", null },
			{ "Waehrung", "Währung:", null },
			{ "Verrechnungskonto", "Verrechnungskonto:", null },
		};

		private readonly UIWorkItem workItem;

		public SummaryNewView([ServiceDependency] UIWorkItem workItem)
		{
			this.workItem = workItem;
			InitializeComponent();
			for (int i = 0; i < Zeilen.GetLength(0); i++)
			{
				// Table row i is Zeilen row i; for example, Konto gives capKonto and lblKonto in
				// row 6.
				table.Controls.Add(new Label { Name = "cap" + Zeilen[i, 0], Text = Zeilen[i, 1], AutoSize = true }, 0, i);
				table.Controls.Add(new Label { Name = "lbl" + Zeilen[i, 0], AutoSize = true }, 1, i);
			}
		}

		[EventSubscription("SummaryChanged", ThreadOption.UserInterface)]
		public void OnSummaryChanged(object sender, EventArgs e)
		{
			for (int i = 0; i < Zeilen.GetLength(0); i++)
			{
				// A row with a visibility key is hidden only when that key holds bool false. Null,
				// missing or non-bool values keep it visible, as do rows without a key; for
				// example, IsKontoVisible = false hides the Kassenkonto row.
				bool visible = Zeilen[i, 2] == null || workItem.State[Zeilen[i, 2]] as bool? != false;
				table.Controls["cap" + Zeilen[i, 0]].Visible = visible;
				table.Controls["lbl" + Zeilen[i, 0]].Visible = visible;
				// A null state value shows as empty text.
				table.Controls["lbl" + Zeilen[i, 0]].Text = Convert.ToString(workItem.State[Zeilen[i, 0]]);
			}
		}
	}
}
