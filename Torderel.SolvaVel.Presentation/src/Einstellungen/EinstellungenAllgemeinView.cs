/*
 * Hosts the general settings checkboxes as a settings-dialog part and wires them to
 * EinstellungenAllgemeinController by data binding when the control loads. Each checkbox pushes
 * its Checked value to the controller as soon as it changes. The controller's DirectChangeEnabled
 * decides whether the direct-change checkbox can be used.
 */
using System;
using System.Windows.Forms;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.Windows.Controls.SettingsDialog;
using Torderel.Framework.MicroParts.SettingsDialog;
using Torderel.Framework.PresentationModel.Help;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.SettingsModel;

namespace Torderel.SolvaVel.Presentation.Einstellungen
{
    [SmartPart("Torderel.SolvaVel.Presentation.Einstellungen.EinstellungenAllgemeinView")]
    [UsedImplicitly]
    public sealed partial class EinstellungenAllgemeinView : UserControl, IOptionsDialogSmartPart, ISettingsDialogSmartPart
    {
        public EinstellungenAllgemeinView()
        {
            this.InitializeComponent();
        }

        [Dependency(NotPresentBehavior = NotPresentBehavior.ThrowException)]
        public EinstellungenAllgemeinController Controller { get; set; }

        /// <summary>
        /// Binding happens here rather than in the constructor because Controller is a property
        /// that can only be set after construction. With OnPropertyChanged, a click writes straight
        /// to the controller property.
        /// </summary>
        private void EinstellungenAllgemeinViewLoad(object sender, EventArgs e)
        {
            this.cbLoadBehaviour.DataBindings.Add("Checked", this.Controller, "LoadOnStartup", false, DataSourceUpdateMode.OnPropertyChanged);
            this.cbShowCurrentMonth.DataBindings.Add("Checked", this.Controller, "ShowCurrentMonth", false, DataSourceUpdateMode.OnPropertyChanged);
            this.cbDirectChange.DataBindings.Add("Checked", this.Controller, "DirectChange", false, DataSourceUpdateMode.OnPropertyChanged);
            // DirectChangeEnabled has no setter, so this binding only flows from the controller to
            // the checkbox.
            this.cbDirectChange.DataBindings.Add("Enabled", this.Controller, "DirectChangeEnabled", false, DataSourceUpdateMode.OnPropertyChanged);

            // Help is attached only when the controller has a WorkItem to supply the IHelpManager
            // service.
            if (this.Controller.WorkItem != null)
            {
                this.Controller.WorkItem.Services.Get<IHelpManager>(true).AttachHelp(this);
            }
        }

        /// <summary>
        /// Releases the designer components only on explicit disposal, then lets the base
        /// UserControl clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Order Interface Implementation

        public object PlatformObject
        {
            get { return this; }
        }

        #endregion

        /// <summary>
        /// These getter-only auto properties are never assigned in this class, so they read false
        /// or null.
        /// </summary>
        [UsedImplicitly] public bool IsAdapter { get; }

        [UsedImplicitly] public string Key { get; }

        [UsedImplicitly] public ISettings OptionsSettings { get; }

        public void DiscardSettings()
        {
        }

        public void ResetSettings()
        {
        }

        public void SaveSettings()
        {
        }

        [UsedImplicitly] public ISmartPartManager SmartPartManager { get; }
    }
}
