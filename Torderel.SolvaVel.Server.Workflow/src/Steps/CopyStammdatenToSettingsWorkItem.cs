/*
 * Fills the context's WorkbookSettings from its MdtStammdaten when the step run starts. Most
 * fields are copied directly, while the Kasse, WarenEingang, country and Verrechnungskonto flags
 * and the business-year dates are derived.
 */
namespace Torderel.SolvaVel.Server.Workflow.Steps {
	using System;

	using Torderel.Framework.Diagnostics;
	using Torderel.SolvaVel.Interface;
	using Torderel.SolvaVel.Interface.DataObjects;
	using Torderel.SolvaVel.Server.Workflow.Base;

	/// <summary>
	/// Trägt die Daten aus den Stammdaten in die Settings.
	/// </summary>
	internal class CopyStammdatenToSettingsWorkItem : StepWorkItem {

		/// <summary>
		/// Must be set before the run starts, because CopyData reads both objects from it.
		/// </summary>
		public RunningContext Context { private get; set; }

		protected override void OnRunStarted() => CopyData();

		private void CopyData(){
			using (Tracer.TraceMethod("SolvaVel", this)){
				Stammdaten stammdaten = this.Context.MdtStammdaten;
				WorkbookSettings settings = this.Context.WorkbookSettings;

				settings.ToolKasse = stammdaten.Typ == AnlageTyp.Kasse;
				// A null Eingang counts as false, and a Kasse setup never gets WarenEingang.
				settings.WarenEingang = !settings.ToolKasse && stammdaten.Eingang == true;
				// Every Land other than Deutschland maps to "AT".
				settings.ToolCountry = stammdaten.Land == LandEnum.Deutschland ? "DE" : "AT";
				settings.BNR = stammdaten.Berater;
				settings.MNR = stammdaten.Mandant;
				settings.MName = stammdaten.Name;
				DateTime wjBeginn = stammdaten.WjBeginn ?? DateTime.Now;
				settings.WJBeginn = wjBeginn;
				settings.KtoNummer = stammdaten.Konto;
				settings.KtoLaenge = stammdaten.KtoLaenge;
				settings.KtoVerrechnung = stammdaten.Verrechnungskonto;
				settings.VerrechnungsKonto = stammdaten.Verrechnungskonto != null;
				settings.KtoSaldoStart = stammdaten.Saldo;
				settings.EingabeWaehrung = stammdaten.Waehrung;
				// A missing WjEnde is written back to the Stammdaten as one year after the
				// beginning minus one day, so a 1 April beginning gives 31 March of the next year.
				if (stammdaten.WjEnde == null){
					stammdaten.WjEnde = wjBeginn.AddYears(1).AddDays(-1);
				}
				settings.WJEnde = stammdaten.WjEnde ?? DateTime.Now;
			}
		}
	}
}
