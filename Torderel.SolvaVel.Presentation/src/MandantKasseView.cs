/*
 * Lets the user edit a client's master data in a WinForms user control whose fields are bound to
 * an injected MandantController, with an ErrorProvider to flag problems. On Load the controller
 * fills its defaults and becomes the binding source, and SetMode then sets read-only and
 * visibility flags from IsEditMode and HasExported. The Validated events of the name, account and
 * both fiscal-year boxes all run ValidateValues, and the fiscal-year handler also fills in a
 * missing end date. The Controller property must be set before Load or CanAnlegen runs, since both
 * read it directly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Torderel.Framework.ActionModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Messages;
using Torderel.Framework.Dataelements;
using Torderel.Framework.EventModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.WorkItemModel;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Presentation
{
    [ActionContext("View")]
    [SmartPart("Torderel.SolvaVel.Presentation.MandantKasseView")]
    [TypeOptimizer]
    public sealed partial class MandantKasseView : UserControl
    {
        [InjectionConstructor]
        public MandantKasseView()
        {
            this.InitializeComponent();
            // Collapsing between SuspendLayout and ResumeLayout makes the layout update once,
            // after the panel has collapsed.
            this.SuspendLayout();
            this.collapsibleLightweightPanel1.Collapse();
            this.ResumeLayout();
        }

        #region Eigenschaften

        [ActionStatus("Main.Anlegen")]
        [Torderel.Framework.Diagnostics.UsedImplicitly]
        public void CanAnlegen(CommandStatusQueryResult result)
        {
            // The enabled state of the "Main.Anlegen" command is taken from the controller on
            // every status query.
            result.Executable = this.Controller.CanAnlegen();
        }

        [Dependency(NotPresentBehavior = NotPresentBehavior.CreateNew)]
        public MandantController Controller { get; set; }

        [EventPublication("topic://IActionManager/ActivateActionContext")]
        [Torderel.Framework.Diagnostics.UsedImplicitly]
        public event EventHandler ActivateActionContext;

        #endregion

        #region Second level

        #region Events

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            // Each time focus enters the view, it publishes itself as the active action context.
            this.ActivateActionContext?.Invoke(this, new ActionContextEventArgs(this));
        }

        private void MandantViewLoad(object sender, EventArgs e)
        {
            //Datenquelle für Controls und ErrorProvider setzen
            this.Controller.FillDefaultValues();
            // FillDefaultValues runs before the DataSource is assigned, so the bound boxes show
            // the filled values on their first read.
            this.mandantControllerBindingSource.DataSource = this.Controller;
            this.presentationProvider1.OwnerWorkItem = this.Controller.WorkItem;

            this.txtName.Focus();

            // The two combo boxes bind straight to the controller, not through the binding source.
            // extendedComboBox2 and the currency link label are both bound to Waehrung.
            this.cboLand.DataBindings.Add(new Binding("SelectedValue", this.Controller, "SelectedLand", false, DataSourceUpdateMode.OnPropertyChanged));
            this.cboLand.OwnerWorkItem = this.Controller.WorkItem;
            this.extendedComboBox2.DataBindings.Add("SelectedValue", this.Controller, "Waehrung", false, DataSourceUpdateMode.OnPropertyChanged);
            this.extendedComboBox2.OwnerWorkItem = this.Controller.WorkItem;

            #region ErrorProvider

            // Only a Bitmap becomes the error icon. Any other image leaves the default icon in
            // place.
            var bm = this.Controller.ErrorProviderImage as Bitmap;
            if (bm != null)
            {
                this.errorProvider1.Icon = Icon.FromHandle(bm.GetHicon());
            }
            this.errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            #endregion

            this.SetMode();
        }

        private void SetMode()
        {
            this.btAuswahl.Visible = this.Controller.RwButtonVisible;
            this.txtBeginn.ReadOnly = this.Controller.IsEditMode;
            this.txtEnde.ReadOnly = this.Controller.IsEditMode;

            // Example: in edit mode with no export, the start and end dates are locked but the
            // balance, account, country and currency stay editable. Once HasExported is also true,
            // those are locked as well, and btKontonummer appears so the account can be unlocked.
            bool isReadOnly = this.Controller.IsEditMode && this.Controller.HasExported;
            this.txtSaldo.ReadOnly = isReadOnly;
            this.txtKonto.ReadOnly = isReadOnly;
            this.cboLand.ReadOnly = isReadOnly;
            this.chkStandardwert.Visible = !this.Controller.IsEditMode;
            this.chkAlle.Visible = !this.Controller.HasExported;
            this.extendedComboBox2.ReadOnly = isReadOnly;
            this.btKontonummer.Visible = this.Controller.HasExported;
            Form ownerForm = this.ParentForm;
            // The OK/Cancel panel shows only when the hosting form's title starts with "Stammd".
            // Without a parent form it stays hidden.
            this.panel1.Visible = ownerForm != null && ownerForm.Text.StartsWith("Stammd");
        }
        
        private void ChkAlleCheckedChanged(object sender, EventArgs e)
        {
            // If the inventory is missing, the currency list is left unchanged.
            var dben = this.Controller.DataelementManager.GetProjectInventory("Torderel.SolvaVel.Dataelements.ProjectInventory");
            if (dben == null)
            {
                return;
            }

            // The current selection is saved first because swapping the DataSource changes the
            // selection. It is put back at the end.
            var value = this.extendedComboBox2.SelectedValue;
            if (this.chkAlle.Checked)
            {
                var dbe = dben.GetDataelement<ISingleValueEnumerationDataelement>(1);
                this.extendedComboBox2.ValueMember = "InternalValue";
                this.extendedComboBox2.DisplayMember = "DisplayString";
                this.extendedComboBox2.DataSource = dbe.SingleValues;
            }
            else
            {
                // Element 10001 gives the shorter list. A selection that is not in it falls back
                // to "EUR", so "USD" becomes "EUR" if the short list lacks it.
                var dbe = dben.GetDataelement<ISingleValueEnumerationDataelement>(10001);
                this.extendedComboBox2.ValueMember = "InternalValue";
                this.extendedComboBox2.DisplayMember = "DisplayString";
                if (!dbe.ContainsSingleValue(value.ToString()))
                {
                    value = "EUR";
                }
                this.extendedComboBox2.DataSource = dbe.SingleValues;
            }
            this.extendedComboBox2.SelectedValue = value;
        }

        private void TxtBeginnValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A four-digit entry with no dot, such as "0101", gets the current year appended to
            // make a full date.
            if (txtBeginn.Text.Length == 4 && !this.txtBeginn.Text.Contains("."))
            {
                this.txtBeginn.Text += DateTime.Now.Year;
            }
        }

        private void LlTorderelKasseLinkClicked(object sender, EventArgs e)
        {
            if (this.collapsibleLightweightPanel1.IsExpanded)
            {
                this.collapsibleLightweightPanel1.Collapse();
            }
            else
            {
                this.collapsibleLightweightPanel1.Expand();
            }
        }

        private void BtKontonummerClick(object sender, EventArgs e)
        {
            // The message appears only after an export. Either way the account box is unlocked and
            // the button disabled, so it works once per view.
            if (this.Controller.HasExported)
            {
                ((WorkItem)this.Controller.WorkItem).Services.Get<IMessageManager>(true).Show<MessageResult>("KB10054");
            }

            this.txtKonto.ReadOnly = false;
            this.btKontonummer.Enabled = false;
        }

        private void btAuswahl_Click(object sender, EventArgs e)
        {
            // The checks run again after the selection, against whatever values the controller now
            // holds.
            this.Controller.OnRwStammdatumAuswahl();
            this.ValidateValues();
        }

        private void TxtKontoValidated(object sender, EventArgs e)
        {
            this.ValidateValues();
        }

        private void ValidateValues()
        {
            var errorText = string.Empty;

            // A zero account counts as missing. A value of 100000000 or more has more than eight
            // digits, which matches txtKonto's eight-digit mask: 12345678 passes and 123456789
            // fails.
            if (this.Controller.Konto == 0)
            {
                errorText = "Geben Sie ein Konto an.";
            }
            else if (this.Controller.Konto >= 100000000)
            {
                errorText = "Geben Sie eine gültiges Konto an.";
            }

            // An empty error text clears the mark on txtKonto.
            errorProvider1.SetError(txtKonto, errorText);

            //Wi.Jahr
            errorText = string.Empty;
            if (!this.Controller.WjBeginn.HasValue)
            {
                errorText = "Geben Sie einen Wirtschaftsjahresbeginn an.";
            }

            errorProvider1.SetError(txtBeginn, errorText);

            //Name
            errorText = string.Empty;
            if (string.IsNullOrEmpty(this.Controller.Name))
            {
                errorText = "Geben Sie einen Namen an.";
            }

            errorProvider1.SetError(txtName, errorText);
        }

        private void txtBeginn_Validated(object sender, EventArgs e)
        {
            this.ValidateValues();

            if (!this.Controller.WjBeginn.HasValue)
            {
                return;
            }

            if (!this.Controller.WjEnde.HasValue)
            {
                // Example: a start of 1 July gives an end of 30 June in the next year. The method
                // returns early, so the end it just derived is not checked by ValidateWj.
                this.Controller.WjEnde = this.Controller.WjBeginn.Value.AddYears(1).AddDays(-1);
                return;
            }

            // When both dates are set, the controller's ValidateWj result is shown on txtEnde.
            errorProvider1.SetError(txtEnde, this.Controller.ValidateWj());
        }
        #endregion

        #endregion
    }
}
