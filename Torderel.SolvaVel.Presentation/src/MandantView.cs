/*
 * Lets the user enter or edit a Mandant's master data by binding the controls to a
 * MandantController. On load, the controller fills its defaults and becomes the binding source's
 * data source, so the designer's text box bindings read and write controller properties as the
 * user types. SetMode then makes fields read-only or hidden based on the controller's IsEditMode,
 * HasExported and RwButtonVisible flags. Validation handlers put messages on the ErrorProvider and
 * derive the fiscal-year end from its beginning. The action manager comes from the controller's
 * WorkItem, so Controller must be set before Load or any status query.
 */
using System;
using System.Collections.Generic;
using System.Data.Sql;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Torderel.Framework.WorkItemModel;
using Torderel.SolvaVel.Interface;
using Torderel.Framework.Windows.Controls;
using System.ComponentModel;
using Torderel.Framework;

namespace Torderel.SolvaVel.Presentation
{
    /// <summary>
    /// Stellt die Steuerelemente für einen neunen Mandanten bereit.
    /// </summary>
    [Torderel.Framework.PresentationModel.SmartParts.SmartPart("Torderel.SolvaVel.Presentation.MandantView")]
    [Torderel.Framework.ActionModel.ActionContext("View")]
    [Torderel.Framework.ObjectBuilder.TypeOptimizer]
    public partial class MandantView : UserControl
    {
        /// <summary>
        /// Filled by the ActionManager property on first use and reused afterwards; stays null
        /// until then.
        /// </summary>
        Torderel.Framework.ActionModel.IActionManager actionManager;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="Torderel.SolvaVel.Presentation.MandantView"/> Klasse.
        /// </summary>
        public MandantView()
        {
            InitializeComponent();
            
            // The designer sets IsExpanded to true, so collapsing here after InitializeComponent
            // makes the "Weitere Einstellungen" panel start closed.
            collapsibleLightweightPanel1.Collapse();
        }


        /// <summary>
        /// Ermittelt, ob Der Mandant angelegt werden kann.
        /// </summary>
        /// <param name="result">Ergebnis der Prüfung</param>
        [Torderel.Framework.ActionModel.ActionStatus("Main.Anlegen")]
        public void CanAnlegen(global::Torderel.Framework.ActionModel.CommandStatusQueryResult result)
        {
            // Controller must be set by the time the action system queries this status, otherwise
            // dereferencing it throws.
            result.Executable = Controller.CanAnlegen();
        }


        /// <summary>
        /// Ruft den RW-Bestand-Button ab.
        /// </summary>
        /// <value>The rw button.</value>
        public global::System.Windows.Forms.Button RwButton
        {
            get
            {
                // The same button also has its Visible bound to RwButtonVisible with update mode
                // Never, and SetMode sets it directly as well.
                return this.btAuswahl;
            }
        }

        /// <summary>
        /// Stellt oder liefert den Controller der jeweiligen View (lokale Instanz im lokalen WorkItem)
        /// </summary>
        [Torderel.Framework.ObjectBuilder.Dependency(NotPresentBehavior = Torderel.Framework.ObjectBuilder.NotPresentBehavior.CreateNew)]
        public MandantController Controller
        {
            get;
            set;
        }

        /// <summary>
        /// Tritt ein, wenn der Actioncontext der View aktiviert werden soll. (nicht auslösen - nur Bedingen, 
        /// wird vom System verwendet).
        /// </summary>
        [Torderel.Framework.EventModel.EventPublication("topic://IActionManager/ActivateActionContext")]
        public event EventHandler ActivateActionContext;

        /// <summary>
        /// Informiert über das Erhalten des Steuerelementfokus.
        /// </summary>
        /// <param name="e"><see cref="T:System.EventArgs"/>, die die Ereignisdaten enthalten.</param>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);

            // Raised only when there are subscribers; the arguments carry this view as the context
            // to activate.
            if (ActivateActionContext != null)
            {
                ActivateActionContext(this, new Torderel.Framework.ActionModel.ActionContextEventArgs(this));
            }
        }

        /// <summary>
        /// Sets the DataSorce of BindingSource and gets visibility of GroupBox.
        /// </summary>
        private void MandantViewLoad(object sender, EventArgs e)
        {
            // Defaults are filled before the controller becomes the data source, so the bindings
            // read them when they first attach.
            this.Controller.FillDefaultValues();
            this.mandantControllerBindingSource.DataSource = this.Controller;
            this.presentationProvider1.OwnerWorkItem = Controller.WorkItem;
            // When the capture-variant group is hidden, its options are never loaded and focus
            // goes to the name field instead.
            this.grpErfassung.Visible = this.Controller.ErfassungVisible;
            if (this.grpErfassung.Visible)
            {
                this.extendedOptionSet1.Items.AddRange(Controller.GetItems());
                this.extendedOptionSet1.Focus();
            }
            else
            {
                this.txtName.Focus();
            }
            // These combo bindings are added in code against Controller directly, not through the
            // binding source like the designer bindings.
            this.cboLand.DataBindings.Add("SelectedValue", this.Controller, "SelectedLand", false, DataSourceUpdateMode.OnPropertyChanged);
            this.cboLand.OwnerWorkItem = Controller.WorkItem;
            this.extendedComboBox2.DataBindings.Add("SelectedValue", this.Controller, "Waehrung", false, DataSourceUpdateMode.OnPropertyChanged);
            this.extendedComboBox2.OwnerWorkItem = Controller.WorkItem;
            // Only a Bitmap is turned into the error icon; any other image type or null keeps the
            // provider's default icon.
            Bitmap errorImage = this.Controller.ErrorProviderImage as Bitmap;
            if (errorImage != null)
            {
                this.errorProvider1.Icon = System.Drawing.Icon.FromHandle(errorImage.GetHicon());
            }           
            this.errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            this.SetMode();
            
            // Wareneingang is three-state: true selects option 0, false option 1, and null leaves
            // nothing selected. The change handler is attached only afterwards, so this initial
            // selection does not write back to the controller.
            if (this.Controller.Wareneingang != null)
            {
                this.extendedOptionSet1.SelectedIndex = (bool)this.Controller.Wareneingang ? 0 : 1;
            }
            this.extendedOptionSet1.SelectedItemChanged += new EventHandler(this.ExtendedOptionSet1_SelectedItemChanged);
            // Re-queries "Main.Anlegen", the action that the ActionStatus attribute ties to
            // CanAnlegen, once the controller holds its loaded values.
            this.ActionManager.QueryStatus(this.ActionManager.GetAction("Main.Anlegen"));

            var form = this.ParentForm;
            // The OK/Cancel panel shows only when there is a parent form whose title starts with
            // "Stammd"; without a parent form it stays hidden.
            this.panel1.Visible = form != null && form.Text.StartsWith("Stammd");
        }

        void ExtendedOptionSet1_SelectedItemChanged(object sender, EventArgs e)
        {
            // Mirrors the load mapping: index 0 gives true, and any other index gives false.
            this.Controller.Wareneingang = this.extendedOptionSet1.SelectedIndex == 0;
        }


        /// <summary>
        /// Setzt den Modus.
        /// </summary>
        private void SetMode()
        {
            this.extendedOptionSet1.Enabled = !this.Controller.HasExported;
            this.RwButton.Visible = this.Controller.RwButtonVisible;
            this.txtBeginn.ReadOnly = this.Controller.IsEditMode;
            this.txtEnde.ReadOnly = this.Controller.IsEditMode;
            // Saldo, Land and currency lock only when the record is both edited and exported,
            // while the dates lock in every edit.
            bool readOnly = this.Controller.IsEditMode && this.Controller.HasExported;
            this.txtSaldo.ReadOnly = readOnly;
            this.cboLand.ReadOnly = readOnly;
            this.chkStandardwert.Visible = !this.Controller.IsEditMode;
            this.chkAlle.Visible = !this.Controller.HasExported;
            this.extendedComboBox2.ReadOnly = readOnly;
        }

        private Torderel.Framework.ActionModel.IActionManager ActionManager
        {
            get
            {
                // Resolved from the controller's WorkItem services once and then cached in the
                // field.
                return (this.actionManager) ?? (this.actionManager = ((Torderel.Framework.WorkItemModel.WorkItem)this.Controller.WorkItem).Services.Get<Torderel.Framework.ActionModel.IActionManager>(true));
            }
        }

        /// <summary>
        /// Switches the currency list between data element 1 (checked) and data element 10001
        /// (unchecked), then restores the selection; if the project inventory is missing, nothing
        /// changes.
        /// </summary>
        private void chkAlle_CheckedChanged(object sender, EventArgs e)
        {
            var inventory = this.Controller.DataelementManager.GetProjectInventory("Torderel.SolvaVel.Dataelements.ProjectInventory");
            if (inventory == null)
            {
                return;
            }
            // Captured before DataSource is replaced, then reapplied at the end.
            object value = this.extendedComboBox2.SelectedValue;
            if (this.chkAlle.Checked)
            {
                var de = inventory.GetDataelement<Torderel.Framework.Dataelements.ISingleValueEnumerationDataelement>(1);
                this.extendedComboBox2.ValueMember = "InternalValue";
                this.extendedComboBox2.DisplayMember = "DisplayString";
                this.extendedComboBox2.DataSource = de.SingleValues;

            }
            else
            {
                var de = inventory.GetDataelement<Torderel.Framework.Dataelements.ISingleValueEnumerationDataelement>(10001);
                this.extendedComboBox2.ValueMember = "InternalValue";
                this.extendedComboBox2.DisplayMember = "DisplayString";
                // Only when switching to the element 10001 list: a null value or one that list
                // lacks falls back to "EUR". For example, "USD" that is not in that list becomes
                // "EUR". When switching to the element 1 list, the old value is reapplied
                // unchecked.
                if (value == null || !de.ContainsSingleValue(value.ToString()))
                {
                    value = "EUR";
                }
                this.extendedComboBox2.DataSource = de.SingleValues;
            }
            this.extendedComboBox2.SelectedValue = value;
        }

        /// <summary>
        /// Wired to txtEnde's Validating, but the icon goes on txtBeginn's inner control. An empty
        /// result from ValidateWj clears the icon, and the event is never cancelled.
        /// </summary>
        private void TxtBeginnValidating(object sender, CancelEventArgs e)
        {
            string error = Controller.ValidateWj();
            var control = txtBeginn.InnerControl;
            this.errorProvider1.SetIconAlignment(control, ErrorIconAlignment.MiddleLeft);
            this.errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            this.errorProvider1.SetError(control, error);
        }

        /// <summary>
        /// Shared by txtName and txtKontenlaenge, and called from txtBeginn_Validated. It re-checks
        /// all four required values from the controller and sets or clears each mark.
        /// </summary>
        private void txtName_Validated(object sender, EventArgs e)
        {
            string error = string.Empty;
            // Null gives "missing"; the valid range is 4 to 8 inclusive, so 3 or 9 gives the
            // "invalid" message.
            if (Controller.Sachkontenlaenge == null)
            {
                error = "Geben Sie eine Sachkontenlänge an.";
            }
            else if (Controller.Sachkontenlaenge < 4 || Controller.Sachkontenlaenge > 8)
            {
                error = "Geben Sie eine gültige Sachkontenlänge an.";
            }
            errorProvider1.SetError(this.txtKontenlaenge, error);

            error = string.Empty;
            if (!Controller.WjBeginn.HasValue)
            {
                error = "Geben Sie einen Wirtschaftsjahresbeginn an.";
            }
            errorProvider1.SetError(this.txtBeginn, error);

            error = string.Empty;
            if (string.IsNullOrEmpty(Controller.Name))
            {
                error = "Geben Sie einen Namen an.";
            }
            errorProvider1.SetError(this.txtName, error);
            error = string.Empty;

            if (Controller.Wareneingang == null)
            {
                error = "Hinterlegen Sie einen Wert.";
            }
            errorProvider1.SetError(this.extendedOptionSet1, error);
        }

        private void txtBeginn_Validating(object sender, CancelEventArgs e)
        {
            // Shorthand entry: exactly four characters without a dot, such as "0104", get the
            // current year's four digits appended to fit the dd.MM.yyyy mask.
            if (this.txtBeginn.Text.Length == 4 && !this.txtBeginn.Text.Contains("."))
            {
                this.txtBeginn.Text += DateTime.Now.Year;
            }
        }


        private void txtBeginn_Validated(object sender, EventArgs e)
        {
            this.txtName_Validated(this, e);
            // With no beginning, the end date is left untouched.
            if (!this.Controller.WjBeginn.HasValue)
            {
                return;
            }
            if (!this.Controller.WjEnde.HasValue)
            {
                // The end is one year minus one day after the beginning: a 01.04. start gives
                // 31.03. of the next year, and a 01.01. start gives 31.12. of the same year.
                this.Controller.WjEnde = this.Controller.WjBeginn.Value.AddYears(1).AddDays(-1);
            }
            else
            {
                // An end date that already exists is never overwritten, only re-checked.
                this.errorProvider1.SetError(txtEnde, Controller.ValidateWj());
            }
        }

        private void btAuswahl_Click(object sender, EventArgs e)
        {
            this.Controller.OnRwStammdatumAuswahl();
        }

        private void MandantView_Enter(object sender, EventArgs e)
        {
            // Runs Validating and Validated for the container's active child whenever the view
            // gains focus, which refreshes the error marks.
            this.Validate();
        }
    }
}
