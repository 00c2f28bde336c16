/*
 * Shows the check settings page of the options dialog and ties each check box and radio button to
 * a property of the injected controller. The framework creates the controller through the
 * CreateNew attribute, and the designer hooks EinstellungenPruefungViewLoad to the Load event,
 * where all data bindings are set up and help is attached. Changes in the controls go straight
 * into the controller, which keeps them in the shared WorkbookSettings state.
 */
#region Using Directives

using System.Windows.Forms;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.Help;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.SettingsModel;
using Torderel.Framework.Windows.Controls.SettingsDialog;

#endregion

namespace Torderel.SolvaVel.Presentation.Einstellungen
{
    [SmartPart("Torderel.SolvaVel.Presentation.Einstellungen.EinstellungenPruefungView")]
    [UsedImplicitly]
    public sealed partial class EinstellungenPruefungView : UserControl, IOptionsDialogSmartPart
    {
        #region Constructor

        public EinstellungenPruefungView()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Controller
        /// </summary>
        [CreateNew]
        [UsedImplicitly]
        public EinstellungenPruefungController Controller { get; set; }

        [UsedImplicitly]
        public bool IsAdapter { get; }

        [UsedImplicitly]
        public string Key { get; }

        [UsedImplicitly]
        public ISettings OptionsSettings { get; }

        /// <summary>
        /// The options dialog hosts this control itself as the platform object.
        /// </summary>
        public object PlatformObject
        {
            get { return this; }
        }

        [UsedImplicitly]
        public ISmartPartManager SmartPartManager { get; }

        #endregion

        #region Methods

        #region Settings

        public void DiscardSettings()
        {
        }

        public void ResetSettings()
        {
        }

        public void SaveSettings()
        {
        }

        #endregion

        #region Framework

        /// <summary>
        /// Runs on Load, so Controller must already be set by then. Each binding uses
        /// DataSourceUpdateMode.OnPropertyChanged, so the controller property is written as soon as
        /// a box is ticked, not when the control loses focus.
        /// </summary>
        private void EinstellungenPruefungViewLoad(object sender, System.EventArgs e)
        {
            // General
            cbDatumPruefen.DataBindings.Add("Checked", Controller, "DatumPruefen", false, DataSourceUpdateMode.OnPropertyChanged);
            cbVormonatZulassen.DataBindings.Add("Checked", Controller, "VormonatZulassen", false, DataSourceUpdateMode.OnPropertyChanged);
            // Enabled follows DatumPruefen through VormonatZulassenEnabled, so the previous-month
            // option can only be changed while date checking is on.
            cbVormonatZulassen.DataBindings.Add("Enabled", Controller, "VormonatZulassenEnabled", false, DataSourceUpdateMode.OnPropertyChanged);
            cbMinusprüfung.DataBindings.Add("Checked", Controller, "Minuspruefung", false, DataSourceUpdateMode.OnPropertyChanged);
            cbMinusprüfung.DataBindings.Add("Enabled", Controller, "MinuspruefungEnabled", false, DataSourceUpdateMode.OnPropertyChanged);
            cbSortAndCheck.DataBindings.Add("Checked", Controller, "SortierenUndPruefen", false, DataSourceUpdateMode.OnPropertyChanged);
            rbCheckLine.DataBindings.Add("Checked", Controller, "ZeilenweisePruefen", false, DataSourceUpdateMode.OnPropertyChanged);
            // NotZeilenweisePruefen has no setter. Choosing this button unchecks rbCheckLine,
            // which sits in the same panel, and that binding then writes false to
            // ZeilenweisePruefen.
            rbCheckMonth.DataBindings.Add("Checked", Controller, "NotZeilenweisePruefen", false,
                DataSourceUpdateMode.OnPropertyChanged);
            // Both scope buttons share ZeilenweisePruefenEnabled, which mirrors
            // SortierenUndPruefen.
            rbCheckLine.DataBindings.Add("Enabled", Controller, "ZeilenweisePruefenEnabled", false,
                DataSourceUpdateMode.OnPropertyChanged);
            rbCheckMonth.DataBindings.Add("Enabled", Controller, "ZeilenweisePruefenEnabled", false,
                DataSourceUpdateMode.OnPropertyChanged);
            cbAllowDeleteChecked.DataBindings.Add("Checked", Controller, "AllowDeleteChecked", false,
                DataSourceUpdateMode.OnPropertyChanged);
            cbDefinedKostOnly.DataBindings.Add("Checked", Controller, "DefinedKostOnly", false,
                DataSourceUpdateMode.OnPropertyChanged);
            cbNumericKostOnly.DataBindings.Add("Checked", Controller, "NumericKostOnly", false,
                DataSourceUpdateMode.OnPropertyChanged);
            // KostOnlyEnabled is true only for ToolStand 22 or higher, so with ToolStand 21 both
            // cost-centre boxes stay disabled.
            cbDefinedKostOnly.DataBindings.Add("Enabled", Controller, "KostOnlyEnabled", false,
                DataSourceUpdateMode.OnPropertyChanged);
            cbNumericKostOnly.DataBindings.Add("Enabled", Controller, "KostOnlyEnabled", false,
                DataSourceUpdateMode.OnPropertyChanged);
            // Gets the help manager from the work item's services and attaches help to this page.
            Controller.WorkItem.Services.Get<IHelpManager>().AttachHelp(this);
        }

        #endregion

        #endregion
    }
}
