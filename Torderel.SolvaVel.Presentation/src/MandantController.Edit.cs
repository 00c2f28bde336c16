using System;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.StateModel;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.Workflow;

namespace Torderel.SolvaVel.Presentation
{/// <summary>
 /// controller für mandant edit
 /// </summary>
	partial class MandantController
	{

		#region Public Properties

		/// <summary>
		/// True wenn der Edit-Modus angeschaltet ist.
		/// </summary>
		[State("EditMode")]
		[UsedImplicitly]
		public bool IsEditMode { get; set; }

		/// <summary>
		/// gibt zurück, ob Exports existieren
		/// </summary>
		[State("Exported")]
		[UsedImplicitly]
		public bool HasExported { get; set; }

		/// <summary>
		/// holt das Flag des Wareneingangs des eingeliederten kontos
		/// </summary>
		[UsedImplicitly]
		public bool? Wareneingang
		{
			get
			{
				return StammdatenInfo.Eingang;
			}
			set
			{
				// Null means no choice has been made yet; CanAnlegen requires a value for records
				// that are not a cash register.
				StammdatenInfo.Eingang = value;
				OnPropertyChanged("Wareneingang");
			}
		}
		#endregion

		#region Event Handler

		/// <summary>
		/// Meldet nach einer Aktualisierung alle Stammdaten-Eigenschaften als geändert.
		/// </summary>
		[EventSubscription("UpdateEvent", ThreadOption.Main)]
		public void OnUpdateEvent(object sender, EventArgs e)
		{
			// Every field is read from StammdatenInfo, which may have been replaced, so all bound
			// properties are raised again.
			OnPropertyChanged("Berater");
			OnPropertyChanged("Konto");
			OnPropertyChanged("Mandant");
			OnPropertyChanged("Saldo");
			OnPropertyChanged("Name");
			OnPropertyChanged("Sachkontenlaenge");
			OnPropertyChanged("SelectedLand");
			OnPropertyChanged("VerrechnungsKonto");
			OnPropertyChanged("WjBeginn");
			OnPropertyChanged("WjEnde");
			OnPropertyChanged("Waehrung");
			
			// Wareneingang is raised as well, although only the edit file declares it.
			OnPropertyChanged("Wareneingang");

		}

		#endregion

	}
}
