/*
 * Lets the user manage the data paths held in the work item state "Pfade": add a folder that is
 * typed in or picked in a browse dialog, and activate or delete the selected entry. Each change
 * goes through the environment service, then Reload reads the list back, stores it in state and
 * refills the list view. Load only shows what the state already holds, so Pfade must be set before
 * it runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.StateModel;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Presentation
{
	/// <summary>
	/// Verwaltet die Datenpfade (State "Pfade"): hinzufügen, löschen und als aktiv setzen.
	/// </summary>
	[SmartPart("Torderel.SolvaVel.Presentation.Pfadverwaltung")]
	public partial class Pfadverwaltung : UserControl, ISmartPartInfoProvider
	{
		private readonly UIWorkItem workItem;

		public Pfadverwaltung([ServiceDependency] UIWorkItem workItem, [ServiceDependency] IResourceDataManager resourceDataManager)
		{
			this.workItem = workItem;
			InitializeComponent();
			VerwaltungView.AddImages(imageList, resourceDataManager);
		}

		[State("Pfade")]
		public IList<Pfad> Pfade { get; set; }

		public event EventHandler RefreshSmartPartInfo;

		public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
		{
			return infoProvider.GetSmartPartInfo(smartPartInfoType);
		}

		private IEnvironmentService EnvironmentService
		{
			get { return workItem.Services.Get<IEnvironmentService>(true); }
		}

		private Pfad SelectedPfad
		{
			// Gives null unless exactly one item is selected, and casts that item's Tag to Pfad.
			get { return listPfade.SelectedItems.Count == 1 ? (Pfad)listPfade.SelectedItems[0].Tag : null; }
		}

		// Der Eintrag der bereits geöffneten Erfassungen ("<...>") ist kein Datenpfad.
		private void ShowPfade()
		{
			VerwaltungView.FillPfade(listPfade, Pfade.Where(pfad => !pfad.Name.StartsWith("<")));
		}

		private void Reload()
		{
			// Writes the fresh list to both the state and the property, so later readers of
			// "Pfade" see the change.
			workItem.State["Pfade"] = Pfade = EnvironmentService.ReadPfade();
			ShowPfade();
		}

		private void PfadverwaltungLoad(object sender, EventArgs e)
		{
			ShowPfade();
		}

		private void BtDurchsuchenClick(object sender, EventArgs e)
		{
			using (var dialog = new FolderBrowserDialog { SelectedPath = txtPfad.Text })
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
					txtPfad.Text = dialog.SelectedPath;
			}
		}

		private void BtHinzufuegenClick(object sender, EventArgs e)
		{
			string pfad = txtPfad.Text.Trim();
			// Nothing is added when the text is empty after trimming or the check returns false.
			if (pfad.Length == 0 || !EnvironmentService.CheckUnsafeDatenpfad(pfad, true, workItem))
				return;
			EnvironmentService.AddDatenpfad(pfad);
			// The box is cleared only after a path has been added.
			txtPfad.Text = string.Empty;
			Reload();
		}

		private void BtAktivierenClick(object sender, EventArgs e)
		{
			Pfad pfad = SelectedPfad;
			// Activation needs a single selection and a passing check, called here with false.
			if (pfad == null || !EnvironmentService.CheckUnsafeDatenpfad(pfad.Name, false, workItem))
				return;
			EnvironmentService.SetActiveDatenpfad(pfad);
			Reload();
		}

		private void BtLoeschenClick(object sender, EventArgs e)
		{
			Pfad pfad = SelectedPfad;
			if (pfad == null)
				return;
			// Deleting runs no check.
			EnvironmentService.DeleteDatenpfad(pfad);
			Reload();
		}
	}
}
