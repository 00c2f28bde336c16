using System;
using System.Drawing;
using System.Windows.Forms;
using Torderel.Framework.ActionModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;

namespace Torderel.SolvaVel.Presentation
{
	/// <summary>
	/// Startseite des Programms mit den Schaltflächen für Neuanlage, Verwaltung, Rechnungswesen-Daten,
	/// Protokoll und Schliessen. Die Assistenten (Neuanlage, Export) nehmen dieselbe Ansicht unter dem
	/// Namen "StartView" als Start- und Endseite, die sie nicht anzeigen.
	/// </summary>
	[TypeOptimizer]
	[SmartPart("Torderel.SolvaVel.Presentation.StartView")]
	public partial class StartView : UserControl
	{
		private readonly UIWorkItem workItem;

		public StartView([ServiceDependency] UIWorkItem workItem, [ServiceDependency] IResourceDataManager resourceDataManager)
		{
			this.workItem = workItem;
			InitializeComponent();
			// Die großen Schaltflächen zeigen Text und Bild ihrer Aktion aus den Ressourcen.
			foreach (Button button in new[] { btNeuanlage, btVerwaltung })
			{
				button.Image = resourceDataManager.Get<Image>(button.Tag + "_LargeImage");
				button.Text = resourceDataManager.Get<string>(button.Tag + "_Text") ?? button.Text;
			}
		}

		/// <summary>
		/// Die Schaltfläche Schliessen, an die Aktion "File.Exit" gebunden.
		/// </summary>
		[ActionSource("File.Exit", "Click", Executable = "Enabled")]
		public Button Schliessen
		{
			get { return btSchliessen; }
		}

		// Tag der übrigen Schaltflächen ist die Id ihrer Aktion.
		private void ActionButtonClick(object sender, EventArgs e)
		{
			workItem.Services.Get<IActionManager>(true).GetAction((string)((Control)sender).Tag)?.Execute();
		}
	}
}
