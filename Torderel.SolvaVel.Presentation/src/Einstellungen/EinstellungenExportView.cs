/*
 * Options-dialog page that edits export settings by binding its controls to an
 * EinstellungenExportController. The Dependency attribute on Controller fills in the controller,
 * creating a new one when none is present. On Load the view points bindingSource1 at that
 * controller and binds the text boxes and check boxes; the option set and the Buchungstexte list
 * were bound at design time through the same source. Every binding uses OnPropertyChanged, so each
 * edit reaches the controller at once rather than when focus leaves the control.
 */
using System.Windows.Forms;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.SettingsModel;
using Torderel.Framework.Windows.Controls.SettingsDialog;

namespace Torderel.SolvaVel.Presentation.Einstellungen
{
    [SmartPart("Torderel.SolvaVel.Presentation.Einstellungen.EinstellungenExportView")]
    [UsedImplicitly]
    public sealed partial class EinstellungenExportView : UserControl, IOptionsDialogSmartPart
    {
        public EinstellungenExportView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// These get-only properties have no initializer, so they keep their default values, false
        /// or null.
        /// </summary>
        [UsedImplicitly]
        public bool IsAdapter { get; }

        [UsedImplicitly]
        public string Key { get; }

        [UsedImplicitly]
        public ISettings OptionsSettings { get; }

        [UsedImplicitly]
        public ISmartPartManager SmartPartManager { get; }

        public void DiscardSettings()
        {
        }

        private void EinstellungenExportViewLoad(object sender, System.EventArgs e)
        {
            // Replaces the design-time controller type with the injected instance, so the bindings
            // below and the designer's option-set and Buchungstexte bindings all read and write
            // this controller.
            bindingSource1.DataSource = Controller;
            txtBNR.DataBindings.Add("Text", bindingSource1, "Berater", false, DataSourceUpdateMode.OnPropertyChanged);
            txtMNR.DataBindings.Add("Text", bindingSource1, "Mandant", false, DataSourceUpdateMode.OnPropertyChanged);
            txtKtoLaenge.DataBindings.Add("Text", bindingSource1, "KtoLaenge", false, DataSourceUpdateMode.OnPropertyChanged);
            txtKtoVerrechnung.DataBindings.Add("Text", bindingSource1, "KtoVerrechnung", false, DataSourceUpdateMode.OnPropertyChanged);
            cbExpandDatum.DataBindings.Add("Checked", bindingSource1, "ExpandDatum", false, DataSourceUpdateMode.OnPropertyChanged);
            cbVorlaufNichtSortieren.DataBindings.Add("Checked", bindingSource1, "VorlaufNichtSortieren", false, DataSourceUpdateMode.OnPropertyChanged);
            cbNameOrtZuerst.DataBindings.Add("Checked", bindingSource1, "NameOrtZuerst", false, DataSourceUpdateMode.OnPropertyChanged);
            // Checked and Enabled of the same box are bound to separate controller properties, so
            // the controller decides when this option can be changed.
            cbNameOrtZuerst.DataBindings.Add("Enabled", bindingSource1, "NameOrtZuerstEnabled", false, DataSourceUpdateMode.OnPropertyChanged);
            cbKostAsStueck.DataBindings.Add("Checked", bindingSource1, "KostAsStueck", false, DataSourceUpdateMode.OnPropertyChanged);
            cbKostAsStueck.DataBindings.Add("Enabled", bindingSource1, "KostAsStueckEnabled", false, DataSourceUpdateMode.OnPropertyChanged);
        }

        /// <summary>
        /// Returns the PlatformObject from the ISmartPart interface
        /// </summary>
        public object PlatformObject
        {
            get { return this; }
        }

        public void ResetSettings()
        {
        }


        public void SaveSettings()
        {
        }
    }
}
