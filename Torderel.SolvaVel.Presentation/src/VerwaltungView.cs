/*
 * Shows the data paths in a list and the workbooks of the selected path in a grid, and publishes
 * the marked workbooks to the work item state. The path list is filled at Load from the injected
 * Datenpfade and again on each change of that state. Selecting a path asks the environment service
 * for its workbooks, and a change of GeloeschteDateien reruns that lookup. The buttons have no
 * handlers here; their ActionSource attributes tie their clicks to the named actions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Torderel.Framework.ActionModel;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.StateModel;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Presentation
{
	/// <summary>
	/// Inhalt der Verwaltung: die Datenpfade (State "Datenpfade") und die Arbeitsmappen im gewählten Pfad.
	/// Die markierten Arbeitsmappen stehen in State "SelectedDatei" für die Aktionen der Verwaltung; nach dem Löschen
	/// (State "GeloeschteDateien") werden die Arbeitsmappen des gewählten Pfads neu gelesen.
	/// </summary>
	[SmartPart("Torderel.SolvaVel.Presentation.VerwaltungView")]
	public partial class VerwaltungView : UserControl
	{
		private readonly UIWorkItem workItem;

		public VerwaltungView([ServiceDependency] UIWorkItem workItem, [ServiceDependency] IResourceDataManager resourceDataManager)
		{
			this.workItem = workItem;
			InitializeComponent();
			AddImages(imageList, resourceDataManager);
		}

		[State("Datenpfade")]
		public IList<Pfad> Datenpfade { get; set; }

		[ActionSource("Verwaltung.Open", "Click", Executable = "Enabled")]
		public Button Oeffnen
		{
			get { return btOeffnen; }
		}

		[ActionSource("Verwaltung.Uebernahme", "Click", Executable = "Enabled")]
		public Button Uebernahme
		{
			get { return btUebernahme; }
		}

		[ActionSource("Verwaltung.Delete", "Click", Executable = "Enabled")]
		public Button Loeschen
		{
			get { return btLoeschen; }
		}

		[ActionSource("Verwaltung.Verwalten", "Click", Executable = "Enabled")]
		public Button Verwalten
		{
			get { return btVerwalten; }
		}

		/// <summary>
		/// Die Bilder eines Datenpfads und des aktiven Datenpfads.
		/// </summary>
		internal static void AddImages(ImageList imageList, IResourceDataManager resourceDataManager)
		{
			// These keys are also the image keys FillPfade assigns, so any list it fills needs an
			// image list prepared here.
			foreach (string key in new[] { "Datenpfad", "DatenpfadAktiv" })
				imageList.Images.Add(key, resourceDataManager.Get<Image>(key));
		}

		/// <summary>
		/// Füllt die Liste mit den Pfaden und wählt den aktiven.
		/// </summary>
		internal static void FillPfade(ListView list, IEnumerable<Pfad> pfade)
		{
			// pfade must not be null. Clearing first allows a full refill on every Datenpfade
			// change. Selecting the active path changes the list selection, which loads that
			// path's workbooks.
			list.Items.Clear();
			foreach (Pfad pfad in pfade)
				list.Items.Add(new ListViewItem(pfad.Name, pfad.Aktiv ? "DatenpfadAktiv" : "Datenpfad") { Tag = pfad, Selected = pfad.Aktiv });
		}

		[StateChanged("Datenpfade", ThreadOption.UserInterface)]
		public void OnDatenpfadeChanged(object sender, StateChangedEventArgs e)
		{
			FillPfade(listPfade, e.NewValue as IList<Pfad>);
		}

		[StateChanged("GeloeschteDateien", ThreadOption.UserInterface)]
		public void OnGeloeschteDateienChanged(object sender, StateChangedEventArgs e)
		{
			// The selection handler ignores its arguments, so forwarding the state event rereads
			// the workbooks of the path that is still selected.
			ListPfadeSelectedIndexChanged(sender, e);
		}

		private void VerwaltungViewLoad(object sender, EventArgs e)
		{
			FillPfade(listPfade, Datenpfade);
		}

		private void ListPfadeSelectedIndexChanged(object sender, EventArgs e)
		{
			// Anything other than exactly one selected path leaves the grid empty.
			var pfad = listPfade.SelectedItems.Count == 1 ? (Pfad)listPfade.SelectedItems[0].Tag : null;
			lblHinweis.Text = string.Empty;
			List<Datei> dateien = new List<Datei>();
			if (pfad != null)
			{
				try
				{
					dateien = workItem.Services.Get<IEnvironmentService>(true).GetDateien(pfad.Name, workItem).ToList();
				}
				catch (SolvaVelException ex)
				{
					// The message of a SolvaVelException is shown below the grid and the grid
					// stays empty; other exceptions are not caught.
					lblHinweis.Text = ex.Message;
				}
			}
			gridDateien.DataSource = dateien;
		}

		private void GridDateienSelectionChanged(object sender, EventArgs e)
		{
			var dateien = gridDateien.SelectedRows.Cast<DataGridViewRow>().Select(row => row.DataBoundItem).OfType<Datei>().ToList();
			// When no rows are marked, null is stored rather than an empty list.
			workItem.State["SelectedDatei"] = dateien.Count > 0 ? dateien : null;
		}
	}
}
