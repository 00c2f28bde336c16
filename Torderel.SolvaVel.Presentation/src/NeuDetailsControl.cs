using System;
using System.Drawing;
using System.Windows.Forms;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ServiceModel;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Presentation
{
	/// <summary>
	/// Eine Erfassungsvariante der Neuanlage zum Auswählen: Bild, Bezeichnung und Beschreibung.
	/// </summary>
	[TypeOptimizer]
	public partial class NeuDetailsControl : UserControl
	{
		private readonly UIWorkItem workItem;
		private readonly IPresentationManager presentationManager;
		private AnlageTyp typ;

		public NeuDetailsControl([ServiceDependency] UIWorkItem workItem, [ServiceDependency] IPresentationManager presentationManager)
		{
			this.workItem = workItem;
			this.presentationManager = presentationManager;
			InitializeComponent();
			picture.Image = GetImage("New.Paper");
		}

		/// <summary>
		/// Tritt ein, wenn die Variante an- oder abgewählt wird.
		/// </summary>
		public event EventHandler CheckedChanged;

		/// <summary>
		/// Die Erfassungsvariante; setzt Bezeichnung und Beschreibung.
		/// </summary>
		public AnlageTyp Typ
		{
			get { return typ; }
			set
			{
				typ = value;
				var info = new InfoDetails(value);
				Name = value.ToString();
				rbCaption.Text = info.Caption;
				lblHeader.Text = info.Header;
			}
		}

		public bool Checked
		{
			get { return rbCaption.Checked; }
			set { rbCaption.Checked = value; }
		}

		private void RbCaptionCheckedChanged(object sender, EventArgs e)
		{
			picture.Image = GetImage(rbCaption.Checked ? "New.Checked" : "New.Paper");
			CheckedChanged?.Invoke(this, e);
		}

		// Ein Klick auf Bild oder Beschreibung wählt die Variante ebenfalls.
		private void DetailsClick(object sender, EventArgs e)
		{
			rbCaption.Checked = true;
		}

		private Image GetImage(string key)
		{
			return (presentationManager.GetPresentation(key, workItem) ?? presentationManager.AddNewPresentation(key, workItem))?.Image;
		}
	}
}
