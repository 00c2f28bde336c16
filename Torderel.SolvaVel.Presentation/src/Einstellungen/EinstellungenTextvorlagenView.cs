/*
 * Settings page that shows the text-template options as checkboxes and links them to an injected
 * `EinstellungenTextvorlagenController`. The constructor only builds the layout. The `Load`
 * handler then points `bindingSource1` at the controller and binds each checkbox's `Checked`
 * state, and for some its `Enabled` state, to controller properties. Because every binding uses
 * `OnPropertyChanged`, each click is written into the controller at once. For that reason the
 * save, reset and discard methods do nothing here. `Load` needs `Controller` to be set already,
 * because it also reads the shortcut text and the help service from it.
 */
using System;
using System.Windows.Forms;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.MicroParts.SettingsDialog;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.Help;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.SettingsModel;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.Windows.Controls.SettingsDialog;

namespace Torderel.SolvaVel.Presentation.Einstellungen
{
    [UsedImplicitly]
    [SmartPart("Torderel.SolvaVel.Presentation.Einstellungen.EinstellungenTextvorlagenView")]
    public sealed partial class EinstellungenTextvorlagenView : System.Windows.Forms.UserControl, IOptionsDialogSmartPart
    {
        public EinstellungenTextvorlagenView()
        {
            // Builds the controls only; `Controller` can't be set yet, since property injection
            // runs after construction, so all bindings wait for `Load`.
            InitializeComponent();
        }

        #region Participants

        /// <summary>
        /// Must be assigned before `Load`, which dereferences it for the bindings, the shortcut
        /// text and the work item's services.
        /// </summary>
        [Dependency(NotPresentBehavior = NotPresentBehavior.CreateNew)]
        public EinstellungenTextvorlagenController Controller { get; set; }

        #endregion

        #region Implementation of IOptionsSmartPart

        [UsedImplicitly]
        public ISettings OptionsSettings { get; }

        #endregion

        #region Implementation of IWindow

        /// <summary>
        /// The control itself is the platform window object.
        /// </summary>
        public object PlatformObject
        {
            get { return this; }
        }

        #endregion

        #region Implementation of IKeyedObject

        [UsedImplicitly]
        public string Key { get; }


        #endregion

        #region ISmartPartDataSource Members

        [UsedImplicitly]
        public bool IsAdapter { get; }

        #endregion

        #region Implementation of ISettingsDialogSmartPart

        /// <summary>
        /// Nothing to do: each checkbox change has already been pushed into the controller by the
        /// bindings created in `Load`.
        /// </summary>
        public void DiscardSettings()
        {
        }

        public void ResetSettings()
        {
        }

        public void SaveSettings()
        {
        }

        private void ExtendedLabel3Load(object sender, EventArgs e)
        {
        }

        private void CbAutoTextInCheckedChanged(object sender, EventArgs e)
        {
        }

        #endregion

        #region Implementation of ISmartPart

        [UsedImplicitly]
        public ISmartPartManager SmartPartManager { get; }

        private void EinstellungenTextvorlagenViewLoad(object sender, System.EventArgs e)
        {
            // Replaces the design-time controller type with the live instance, so the named
            // properties below resolve against real values.
            this.bindingSource1.DataSource = this.Controller;
            // `OnPropertyChanged` writes the value on every toggle rather than on validation;
            // `false` turns off formatting.
            this.cbOverwrite.DataBindings.Add("Checked", this.bindingSource1, "Overwrite", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            this.cbNopOnLocked.DataBindings.Add("Checked", this.bindingSource1, "NopOnLocked", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            this.cbNoOverwriteWithEmpty.DataBindings.Add("Checked", this.bindingSource1, "NoOverwriteWithEmpty", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            // `Enabled` follows a controller property, so the controller decides when this option
            // is available.
            this.cbNoOverwriteWithEmpty.DataBindings.Add("Enabled", this.bindingSource1, "NoOverwriteWithEmptyEnabled", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);

            this.cbAutoTextInsert.DataBindings.Add("Checked", this.bindingSource1, "AutoTextInsert", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            this.cbAutoTextInsert.DataBindings.Add("Enabled", this.bindingSource1, "AutoTextInsertEnabled", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            this.cbAutoKontoInsert.DataBindings.Add("Checked", this.bindingSource1, "AutoKontoInsert", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            this.cbAutoTextInsertSingle.DataBindings.Add("Checked", this.bindingSource1, "AutoTextInsertSingle", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            this.cbAutoTextInsertAlways.DataBindings.Add("Checked", this.bindingSource1, "AutoTextInsertAlways", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            this.cbAutoTextInsertSingle.DataBindings.Add("Enabled", this.bindingSource1, "AutoTextInsertSingleEnabled", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            this.cbAutoTextInsertAlways.DataBindings.Add("Enabled", this.bindingSource1, "AutoTextInsertAlwaysEnabled", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);

            // Overwrites the designer text and places the controller's shortcut at `{0}`.
            extendedLabel2.Text = string.Format("Das Einfügen von Textvorschlägen aus den Vorlagen kann über die Tastenkombination {0} aufgerufen werden.", Controller.TextSchnellzugriff);

            // Looks up the help manager in the work item's service collection and attaches help to
            // this view.
            Controller.WorkItem.Services.Get<IHelpManager>().AttachHelp(this);
        }
        #endregion

        private void EinstellungenTextvorlagenViewKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Removes itself after the first key release, so it runs at most once per
            // subscription.
            this.KeyUp -= this.EinstellungenTextvorlagenViewKeyUp;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // `bindingSource1` was created with `components` as its container, so disposing the
            // container also disposes the binding source.
            if (disposing && (components != null))
            {
                this.KeyUp -= this.EinstellungenTextvorlagenViewKeyUp;
                components.Dispose();
            }
            // Runs on both paths, including when `disposing` is false and only the base cleanup
            // applies.
            base.Dispose(disposing);
        }
    }
}
