using System;
using System.Windows.Forms;
using Torderel.Framework.ActionModel;
using Torderel.Framework.EventModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.StateModel;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Presentation
{
	/// <summary>
	/// Seite "Erfassungsvariante" der Neuanlage: Kasse, Ware und die beiden Vorerfassungen zur Auswahl.
	/// </summary>
	[TypeOptimizer]
	[ActionContext("View")]
	[SmartPart("Torderel.SolvaVel.Presentation.NeuanlageView")]
	public partial class Neuanlage2View : UserControl
	{
		private readonly UIWorkItem workItem;

		public Neuanlage2View([ServiceDependency] UIWorkItem workItem, [ServiceDependency] IPresentationManager presentationManager)
		{
			this.workItem = workItem;
			InitializeComponent();
		}

		/// <summary>
		/// Die Stammdaten der Neuanlage; die Auswahl setzt ihren Typ.
		/// </summary>
		[State("Stammdaten")]
		public Stammdaten StammdatenInfo { get; set; }

		[EventPublication("topic://IActionManager/ActivateActionContext")]
		public event EventHandler ActivateActionContext;

		/// <summary>
		/// Weiter geht es erst, wenn eine Variante gewählt ist.
		/// </summary>
		[ActionStatus("Main.Next")]
		public void CanAnlegen(CommandStatusQueryResult result)
		{
			result.Executable = StammdatenInfo.Typ != AnlageTyp.None;
		}

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			ActivateActionContext?.Invoke(this, new ActionContextEventArgs(this));
		}

		// Die Varianten entstehen erst beim Anzeigen, und nur die Auswahl des Anwenders ändert den Typ:
		// der Assistent schaltet bei jeder Änderung die Stammdatenseiten um, die es beim Aufbau noch nicht gibt.
		private void Neuanlage2ViewLoad(object sender, EventArgs e)
		{
			foreach (AnlageTyp typ in new[] { AnlageTyp.Kasse, AnlageTyp.Ware, AnlageTyp.EinnahmenAusgaben, AnlageTyp.Rechnung })
			{
				var details = workItem.Items.AddNew<NeuDetailsControl>();
				details.Typ = typ;
				details.Checked = StammdatenInfo.Typ == typ;
				details.CheckedChanged += DetailsCheckedChanged;
				pnlVarianten.Controls.Add(details);
			}
		}

		private void DetailsCheckedChanged(object sender, EventArgs e)
		{
			var details = (NeuDetailsControl)sender;
			if (!details.Checked)
				return;
			foreach (NeuDetailsControl other in pnlVarianten.Controls)
				other.Checked = other == details;
			StammdatenInfo.Typ = details.Typ;
			var info = new InfoDetails(details.Typ);
			lblGobd.Text = info.Label1;
			lblFunktionsumfang.Text = info.Funktionsumfang;
		}
	}
}
