/*
 * Shows the sorting options of a settings dialog and binds its controls to the injected
 * EinstellungenSortierungController when the control loads. The dropdown lists the controller's
 * SortSettingList by Name, and its selection is bound to SortSetting. The two checkboxes bind
 * Checked and Enabled to the controller's flag and Enabled properties. Every binding updates the
 * controller on each property change, so edits reach the controller and its State as they happen.
 */
using System;
using System.Windows.Forms;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.Help;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.SettingsModel;
using Torderel.Framework.Windows.Controls.SettingsDialog;

namespace Torderel.SolvaVel.Presentation.Einstellungen
{
    [SmartPart("Torderel.SolvaVel.Presentation.Einstellungen.EinstellungenSortierungView")]
    [UsedImplicitly]
    public sealed partial class EinstellungenSortierungView : UserControl, IOptionsDialogSmartPart
    {
        public EinstellungenSortierungView()
        {
            InitializeComponent();
        }

        [Dependency(NotPresentBehavior = NotPresentBehavior.CreateNew), UsedImplicitly]
        public EinstellungenSortierungController Controller { get; set; }

        [UsedImplicitly]
        public bool IsAdapter { get; }

        [UsedImplicitly]
        public string Key { get; }

        [UsedImplicitly]
        public ISettings OptionsSettings { get; }

        public object PlatformObject => this;

        [UsedImplicitly]
        public ISmartPartManager SmartPartManager { get; }

        public void DiscardSettings()
        {
        }

        public void ResetSettings()
        {
        }

        public void SaveSettings()
        {
        }

        private void EinstellungenSortierungViewLoad(object sender, EventArgs e)
        {
            // Replaces the designer's type-only data source with the live controller; every
            // binding below goes through bindingSource1.
            bindingSource1.DataSource = Controller;

            // The list is filled before SelectedItem is bound so that the bound SortSetting can be
            // matched among its items.
            ddSpalten.DataSource = Controller.SortSettingList;
            ddSpalten.DisplayMember = "Name";

            ddSpalten.DataBindings.Add("SelectedItem", bindingSource1, "SortSetting", false, DataSourceUpdateMode.OnPropertyChanged);


            cbSortAllPages.DataBindings.Add("Checked", bindingSource1, "SortAllPages", false, DataSourceUpdateMode.OnPropertyChanged);
            cbSortAllPages.DataBindings.Add("Enabled", bindingSource1, "SortAllPagesEnabled", false, DataSourceUpdateMode.OnPropertyChanged);
            cbSortTextAsNumber.DataBindings.Add("Checked", bindingSource1, "SortTextAsNumber", false, DataSourceUpdateMode.OnPropertyChanged);
            cbSortTextAsNumber.DataBindings.Add("Enabled", bindingSource1, "SortTextAsNumberEnabled", false, DataSourceUpdateMode.OnPropertyChanged);              

            Controller.WorkItem.Services.Get<IHelpManager>().AttachHelp(this);
        }
    }
}
