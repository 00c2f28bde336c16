/*
 * Fills the dialog from Controller on Load and, on OK, copies the user's two choices back to
 * Controller and calls WriteBack. Controller must be set before the form loads.
 */
using System;
using System.Windows.Forms;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;

namespace Torderel.SolvaVel.Presentation
{
	/// <summary>
	/// Dialog der Jahres- und Datenübernahme: Art der Übernahme und Erfassungsvariante der neuen Arbeitsmappe.
	/// </summary>
	[SmartPart("JahresDatenUebernahmeView")]
	public partial class JahresDatenUebernahmeView : Form
	{
		public JahresDatenUebernahmeView()
		{
			InitializeComponent();
		}

		[Dependency(NotPresentBehavior = NotPresentBehavior.CreateNew)]
		public JahresDatenUebernahmeController Controller { get; set; }

		private void JahresDatenUebernahmeViewLoad(object sender, EventArgs e)
		{
			// Ohne Auswahl der Art bleibt nur die Jahresübernahme.
			grpArt.Visible = Controller.TargetVisible;
			// A Jahresuebernahme of null counts like false here, so with the group shown it
			// preselects Datenübernahme.
			rbJahresuebernahme.Checked = !Controller.TargetVisible || Controller.Jahresuebernahme == true;
			rbDatenuebernahme.Checked = !rbJahresuebernahme.Checked;
			rbGobd.Text = Controller.GobdText;
			lblGobd.Text = Controller.KasseUnter;
			rbNoGobd.Text = Controller.NoGobdText;
			lblNoGobd.Text = Controller.NoGobdUnterText;
			// Vorgewählt ist die Variante der bisherigen Arbeitsmappe.
			rbGobd.Checked = Controller.GobdTarget ?? Controller.GobdSource;
			// Setting each partner to the complement leaves exactly one button of each pair
			// checked.
			rbNoGobd.Checked = !rbGobd.Checked;
			lblNotExported.Visible = Controller.NotExportedVisible;
			lblNotExported.Text = "Es wurden noch nicht alle Buchungen exportiert " + Controller.NotExportedText;
		}

		private void BtOkClick(object sender, EventArgs e)
		{
			// Both values are assigned before WriteBack, which runs last so it sees the new
			// selection.
			Controller.Jahresuebernahme = rbJahresuebernahme.Checked;
			Controller.GobdTarget = rbGobd.Checked;
			Controller.WriteBack();
		}
	}
}
