/*
 * Fills the wizard's state with display-ready text for the summary page, built from the shared
 * Stammdaten item. It then raises SummaryChanged so the view can refresh. Validate always passes,
 * so this step never blocks finishing.
 */
using System;
using Torderel.Framework.EventModel;

// ReSharper disable once CheckNamespace
namespace Torderel.SolvaVel.Workflow.Neuanlage
{
    /// <summary>
    /// SummaryWorkItem
    /// </summary>
    internal class SummaryWorkItem : WizardStepWorkItem
    {
        /// <summary>
        /// SummaryChanged event
        /// </summary>
        [EventPublication("SummaryChanged")]
        public event EventHandler SummaryChanged;

        /// <summary>
        /// Gets Smart Part Name
        /// </summary>
        protected override string SmartPartName
        {
            get
            {
                return "SummaryNewView";
            }
        }

        /// <summary>
        /// Validate 
        /// </summary>
        /// <returns>always true</returns>
        public override bool Validate()
        {
            return true;
        }
        
        /// <summary>
        /// shows wizard summary
        /// </summary>
        public void ShowZusammenfassung()
        {
            // A null Berater or Mandant leaves its side empty, so a missing Berater gives text
            // starting with " / ".
            State["BeraterMandant"] = $"{Item.Berater?.ToString() ?? ""} / {Item.Mandant?.ToString() ?? ""}";
            State["Erfassungsvariante"] = Item.ErfassungsText;
            State["GoBd"] = Item.SupportGoBd ? "Ja" : "Nein";
            // IsKasse switches rows: a Kasse shows Konto and hides Eingang and Kontenlänge, and
            // every other item does the reverse.
            State["IsEingangVisible"] = !Item.IsKasse;
            State["Eingang"] = Item.IsKasse ? "" : Item.IsWareneingang ? "Eingang" : "Ausgang";
            State["Name"] = Item.Name;
            // A missing date is not blanked: GetValueOrDefault yields DateTime.MinValue, and its
            // short date is printed.
            State["Wirtschaftsjahr"] = Item.WjBeginn.GetValueOrDefault().ToShortDateString() +
                                       " - " + Item.WjEnde.GetValueOrDefault().ToShortDateString();
            State["Saldo"] = !Item.Saldo.HasValue ? "" : Item.Saldo.ToString();
            State["IsKontoVisible"] = Item.IsKasse;
            State["Konto"] = Item.IsKasse ? Item.Konto.ToString() : "";
            State["IsKtoLaengeVisible"] = !Item.IsKasse;
            // A null account length is shown as 0.
            State["KtoLaenge"] = Item.KtoLaenge.GetValueOrDefault();
            // Any Land other than Deutschland is shown as Österreich.
            State["Laendereinstellung"] = Item.Land == Interface.LandEnum.Deutschland ? "Deutschland" : "Österreich";
            // A missing currency is shown as EUR.
            State["Waehrung"] = Item.Waehrung ?? "EUR";
            State["Verrechnungskonto"] = Item.Verrechnungskonto?.ToString() ?? "";

            // Raised only after every entry is written, so handlers read a complete summary.
            SummaryChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
