/*
 * Shows four display options of an options-dialog page as check boxes and ties each one to a
 * property of an injected controller when the control loads. The designer part only builds the
 * layout. The Load handler adds two-way bindings for the checked states, and for some boxes also
 * for the enabled state and the caption. Each binding writes to the controller as soon as a box
 * changes, so the page keeps no values of its own. Controller must be set before Load runs,
 * because the handler binds to it and reads its WorkItem.
 */
using System;
using System.Windows.Forms;
using Torderel.Framework.Windows.Controls;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.Windows.Controls.SettingsDialog;
using Torderel.Framework.PresentationModel.Help;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.SolvaVel.Interface.DataObjects;
using Torderel.Framework.Diagnostics;

namespace Torderel.SolvaVel.Presentation.Einstellungen
{
    [SmartPart("Torderel.SolvaVel.Presentation.Einstellungen.EinstellungenAnzeigeView")]
    public sealed partial class EinstellungenAnzeigeView : UserControl, IOptionsDialogSmartPart
    {
        public EinstellungenAnzeigeView()
        {
            InitializeComponent();
        }
        #region Properties

        /// <summary>
        /// Marked for injection by the object builder, which by NotPresentBehavior.CreateNew
        /// creates a controller when none is registered.
        /// </summary>
        [Dependency(NotPresentBehavior = NotPresentBehavior.CreateNew)]
        public EinstellungenAnzeigeController Controller
        {
            get;
            set;
        }
        #endregion

        [UsedImplicitly()]
        public bool IsAdapter
        {
            get;
        }

        [UsedImplicitly()]
        public string Key
        {
            get;
        }

        [UsedImplicitly()]
        public Torderel.Framework.SettingsModel.ISettings OptionsSettings
        {
            get;
        }

        public object PlatformObject
        {
            // The page hands out the control itself as its platform object.
            get { return this; }
        }

        [UsedImplicitly()]
        public ISmartPartManager SmartPartManager
        {
            get;
        }

        #region Implemented Interfaces
        #region ISettingsDialogSmartPart
        /// <summary>
        /// Edits already reach the controller through the bindings as they happen, so this page
        /// holds no pending state to throw away, reset or save.
        /// </summary>
        public void DiscardSettings()
        {
            // Hier gibt es nichts zu tun
        }

        public void ResetSettings()
        {
            // Hier gibt es nichts zu tun
        }

        public void SaveSettings()
        {
            // Hier gibt es nichts zu tun
        }
        #endregion
        #endregion

        #region Events
        #region EinstellungenAnzeigeView
        /// <summary>
        /// With OnPropertyChanged, a click updates the controller property at once instead of
        /// waiting for validation. Formatting is turned off because every bound value is a plain
        /// bool or text.
        /// </summary>
        private void EinstellungenAnzeigeViewLoad(object sender, EventArgs e)
        {
            // LfdNummerReal
            cbLfdNrReal.DataBindings.Add("Checked", Controller, "LfdNummerReal", false,
                                        DataSourceUpdateMode.OnPropertyChanged);
            // This box and the date-on-status box both take Enabled from the same NotSupportsGobd
            // property, so they turn on and off together.
            cbLfdNrReal.DataBindings.Add("Enabled", Controller, "NotSupportsGobd", false,
                                        DataSourceUpdateMode.OnPropertyChanged);

            // ShowDateOnStatus
            cbShowDateOnStatus.DataBindings.Add("Checked", Controller, "ShowDateOnStatus", false,
                                        DataSourceUpdateMode.OnPropertyChanged);
            cbShowDateOnStatus.DataBindings.Add("Enabled", Controller, "NotSupportsGobd", false,
                                        DataSourceUpdateMode.OnPropertyChanged);

            // BestandImmerZeigen
            cbBestandImmerZeigen.DataBindings.Add("Checked", Controller, "BestandImmerZeigen", false,
                                        DataSourceUpdateMode.OnPropertyChanged);

            // ShowEinAusOnSaldo
            cbShowEinAusOnSaldo.DataBindings.Add("Checked", Controller, "ShowEinAusOnSaldo", false,
                                        DataSourceUpdateMode.OnPropertyChanged);
            // Once bound, the caption comes from ShowEinAusOnSaldoText and replaces the designer
            // text. Enabled follows a separate controller property.
            cbShowEinAusOnSaldo.DataBindings.Add("Text", Controller, "ShowEinAusOnSaldoText", false,
                                        DataSourceUpdateMode.OnPropertyChanged);
            cbShowEinAusOnSaldo.DataBindings.Add("Enabled", Controller, "BuchenAnzeigeShEnabled", false,
                                        DataSourceUpdateMode.OnPropertyChanged);

            Controller.WorkItem.Services.Get<IHelpManager>().AttachHelp(this);
        }
        #endregion
        #endregion
    }
}
