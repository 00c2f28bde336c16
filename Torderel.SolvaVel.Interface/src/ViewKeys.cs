namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Class ViewKeys.
    /// </summary>
    public static class ViewKeys
    {
        /// <summary>
        /// The start view
        /// </summary>
        public const string StartView = "Torderel.SolvaVel.Presentation.StartView";

        /// <summary>
        /// The main view
        /// </summary>
        public const string MainView = "Torderel.SolvaVel.Presentation.MainView";

        /// <summary>
        /// The neuanlage view
        /// </summary>
        public const string NeuanlageView = "Torderel.SolvaVel.Presentation.NeuanlageView";

        /// <summary>
        /// The verwaltung view
        /// </summary>
        public const string VerwaltungView = "Torderel.SolvaVel.Presentation.VerwaltungView";

        /// <summary>
        /// The mandant view
        /// </summary>
        public const string MandantView = "Torderel.SolvaVel.Presentation.MandantView";

        /// <summary>
        /// The mandant kasse view
        /// </summary>
        public const string MandantKasseView = "Torderel.SolvaVel.Presentation.MandantKasseView";

        /// <summary>
        /// The settings allgemein view
        /// </summary>
        public const string SettingsAllgemeinView = "Torderel.SolvaVel.Presentation.SettingsAllgemeinView";

        /// <summary>
        /// The settings excel view
        /// </summary>
        public const string SettingsExcelView = "Torderel.SolvaVel.Presentation.SettingsExcelView";
        /// <summary>
        /// The settings system view
        /// </summary>
        public const string SettingsSystemView = "Torderel.SolvaVel.Presentation.SettingsSystemView";


        /// <summary>
        /// Key of the accounting browsing view. The misspelled name is public, so renaming it
        /// breaks callers.
        /// </summary>
        public const string RwBrowsingVuew = "Torderel.SolvaVel.Presentation.RwBrowsingView";
        /// <summary>
        /// The einstellungeneingabe view
        /// </summary>
        public const string EinstellungenEingabeView = "Torderel.SolvaVel.Presentation.Einstellungen.EinstellungenEingabeView";
        /// <summary>
        /// The einstellungenallgemein view
        /// </summary>
        public const string EinstellungenAllgemeinView = "Torderel.SolvaVel.Presentation.Einstellungen.EinstellungenAllgemeinView";
        /// <summary>
        /// The einstellungenanzeige view
        /// </summary>
        public const string EinstellungenAnzeigeView = "Torderel.SolvaVel.Presentation.Einstellungen.EinstellungenAnzeigeView";
        /// <summary>
        /// The einstellungenemail view
        /// </summary>
        public const string EinstellungenEMailView = "Torderel.SolvaVel.Presentation.Einstellungen.EinstellungenEMailView";
        /// <summary>
        /// The einstellungenexport view
        /// </summary>
        public const string EinstellungenExportView = "Torderel.SolvaVel.Presentation.Einstellungen.EinstellungenExportView";
        /// <summary>
        /// The einstellungenpruefung view
        /// </summary>
        public const string EinstellungenPruefungView = "Torderel.SolvaVel.Presentation.Einstellungen.EinstellungenPruefungView";
        /// <summary>
        /// The einstellungensortierung view
        /// </summary>
        public const string EinstellungenSortierungView = "Torderel.SolvaVel.Presentation.Einstellungen.EinstellungenSortierungView";
        /// <summary>
        /// The einstellungenspalten view
        /// </summary>
        public const string EinstellungenSpaltenView = "Torderel.SolvaVel.Presentation.Einstellungen.EinstellungenSpaltenView";
        /// <summary>
        /// The einstellungentextvorlagen view
        /// </summary>
        public const string EinstellungenTextvorlagenView = "Torderel.SolvaVel.Presentation.Einstellungen.EinstellungenTextvorlagenView";
        /// <summary>
        /// Key of the path management view. Unlike the other keys, it does not end in "View".
        /// </summary>
        public const string PfadView = "Torderel.SolvaVel.Presentation.Pfadverwaltung";
    }
}
