namespace Torderel.SolvaVel.Presentation.Buchungen
{
    partial class InputBuchungForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.inputBuchungControllerBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.splitBuchungenBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.txtDatum = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.txtUmsatz = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.txtBuSchluessel = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.txtGegenkonto = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.txtBelegfeld1 = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.txtBelegfeld2 = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.txtKonto = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.txtKost1 = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.txtKost2 = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.txtBuchungstext = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.txtKostMenge = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.txtSkonto = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.txtUst = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.txtWarenart = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.txtBezahlt = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.lblEinnahmeAusgabe = new System.Windows.Forms.Label();
            this.cbEinnahmeAusgabe = new System.Windows.Forms.ComboBox();
            this.btUmsatz = new System.Windows.Forms.Button();
            this.btGegenkonto = new System.Windows.Forms.Button();
            this.btKost1 = new System.Windows.Forms.Button();
            this.btBuchungstext = new System.Windows.Forms.Button();
            this.btWarenart = new System.Windows.Forms.Button();
            this.btUebernehmen = new System.Windows.Forms.Button();
            this.btClear = new System.Windows.Forms.Button();
            this.btSplit = new System.Windows.Forms.Button();
            this.btEdit = new System.Windows.Forms.Button();
            this.btDelete = new System.Windows.Forms.Button();
            this.btOk = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.chkCarryAutoIncrement = new System.Windows.Forms.CheckBox();
            this.gridBuchungen = new Torderel.Framework.Windows.Controls.ExtendedGrid();
            this.lblGesamt = new System.Windows.Forms.Label();
            this.lblRest = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.inputBuchungControllerBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitBuchungenBindingSource)).BeginInit();
            this.SuspendLayout();
            // inputBuchungControllerBindingSource
            this.inputBuchungControllerBindingSource.DataSource = typeof(Torderel.SolvaVel.Presentation.Buchungen.InputBuchungController);
            // txtDatum
            this.txtDatum.AutoSetCaption = false;
            this.txtDatum.Caption = "Datum:";
            this.txtDatum.FormatString = "dd.MM.yyyy";
            this.txtDatum.Location = new System.Drawing.Point(12, 12);
            this.txtDatum.Name = "txtDatum";
            this.txtDatum.Size = new System.Drawing.Size(95, 40);
            this.txtDatum.TabIndex = 0;
            // lblEinnahmeAusgabe
            this.lblEinnahmeAusgabe.AutoSize = true;
            this.lblEinnahmeAusgabe.Location = new System.Drawing.Point(115, 14);
            this.lblEinnahmeAusgabe.Name = "lblEinnahmeAusgabe";
            this.lblEinnahmeAusgabe.Text = "E/A:";
            // cbEinnahmeAusgabe
            this.cbEinnahmeAusgabe.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.inputBuchungControllerBindingSource, "EinnahmeAusgabe", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbEinnahmeAusgabe.Items.AddRange(new object[] { "E", "A" });
            this.cbEinnahmeAusgabe.Location = new System.Drawing.Point(115, 30);
            this.cbEinnahmeAusgabe.MaxLength = 1;
            this.cbEinnahmeAusgabe.Name = "cbEinnahmeAusgabe";
            this.cbEinnahmeAusgabe.Size = new System.Drawing.Size(45, 21);
            this.cbEinnahmeAusgabe.TabIndex = 1;
            // txtUmsatz
            this.txtUmsatz.AutoSetCaption = false;
            this.txtUmsatz.Caption = "Umsatz:";
            this.txtUmsatz.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.inputBuchungControllerBindingSource, "Umsatz", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtUmsatz.FormatString = "#,##0.00";
            this.txtUmsatz.TorderelFormatType = Torderel.Framework.Windows.Controls.FormatType.Numeric;
            this.txtUmsatz.Location = new System.Drawing.Point(168, 12);
            this.txtUmsatz.Name = "txtUmsatz";
            this.txtUmsatz.Size = new System.Drawing.Size(110, 40);
            this.txtUmsatz.TabIndex = 2;
            // txtBuSchluessel
            this.txtBuSchluessel.AutoSetCaption = false;
            this.txtBuSchluessel.Caption = "BU:";
            this.txtBuSchluessel.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.inputBuchungControllerBindingSource, "BuSchluessel", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtBuSchluessel.MaxLength = 2;
            this.txtBuSchluessel.Location = new System.Drawing.Point(312, 12);
            this.txtBuSchluessel.Name = "txtBuSchluessel";
            this.txtBuSchluessel.Size = new System.Drawing.Size(40, 40);
            this.txtBuSchluessel.TabIndex = 3;
            // txtGegenkonto
            this.txtGegenkonto.AutoSetCaption = false;
            this.txtGegenkonto.Caption = "Gegenkonto:";
            this.txtGegenkonto.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.inputBuchungControllerBindingSource, "Gegenkonto", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtGegenkonto.Location = new System.Drawing.Point(360, 12);
            this.txtGegenkonto.Name = "txtGegenkonto";
            this.txtGegenkonto.Size = new System.Drawing.Size(100, 40);
            this.txtGegenkonto.TabIndex = 4;
            // txtBelegfeld1
            this.txtBelegfeld1.AutoSetCaption = false;
            this.txtBelegfeld1.Caption = "Belegfeld 1:";
            this.txtBelegfeld1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.inputBuchungControllerBindingSource, "Belegfeld1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtBelegfeld1.Location = new System.Drawing.Point(12, 58);
            this.txtBelegfeld1.Name = "txtBelegfeld1";
            this.txtBelegfeld1.Size = new System.Drawing.Size(120, 40);
            this.txtBelegfeld1.TabIndex = 5;
            // txtBelegfeld2
            this.txtBelegfeld2.AutoSetCaption = false;
            this.txtBelegfeld2.Caption = "Belegfeld 2:";
            this.txtBelegfeld2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.inputBuchungControllerBindingSource, "Belegfeld2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtBelegfeld2.Location = new System.Drawing.Point(140, 58);
            this.txtBelegfeld2.Name = "txtBelegfeld2";
            this.txtBelegfeld2.Size = new System.Drawing.Size(120, 40);
            this.txtBelegfeld2.TabIndex = 6;
            // txtKonto
            this.txtKonto.AutoSetCaption = false;
            this.txtKonto.Caption = "Konto:";
            this.txtKonto.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.inputBuchungControllerBindingSource, "Konto", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtKonto.Location = new System.Drawing.Point(268, 58);
            this.txtKonto.Name = "txtKonto";
            this.txtKonto.Size = new System.Drawing.Size(90, 40);
            this.txtKonto.TabIndex = 7;
            // txtKost1
            this.txtKost1.AutoSetCaption = false;
            this.txtKost1.Caption = "KOST1:";
            this.txtKost1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.inputBuchungControllerBindingSource, "Kost1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtKost1.Location = new System.Drawing.Point(366, 58);
            this.txtKost1.Name = "txtKost1";
            this.txtKost1.Size = new System.Drawing.Size(90, 40);
            this.txtKost1.TabIndex = 8;
            // txtKost2
            this.txtKost2.AutoSetCaption = false;
            this.txtKost2.Caption = "KOST2:";
            this.txtKost2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.inputBuchungControllerBindingSource, "Kost2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtKost2.Location = new System.Drawing.Point(490, 58);
            this.txtKost2.Name = "txtKost2";
            this.txtKost2.Size = new System.Drawing.Size(90, 40);
            this.txtKost2.TabIndex = 9;
            // txtBuchungstext
            this.txtBuchungstext.AutoSetCaption = false;
            this.txtBuchungstext.Caption = "Buchungstext:";
            this.txtBuchungstext.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.inputBuchungControllerBindingSource, "Buchungstext", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtBuchungstext.Location = new System.Drawing.Point(12, 104);
            this.txtBuchungstext.Name = "txtBuchungstext";
            this.txtBuchungstext.Size = new System.Drawing.Size(330, 40);
            this.txtBuchungstext.TabIndex = 10;
            // txtKostMenge
            this.txtKostMenge.AutoSetCaption = false;
            this.txtKostMenge.Caption = "Kost-Menge:";
            this.txtKostMenge.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.inputBuchungControllerBindingSource, "KostMenge", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtKostMenge.Location = new System.Drawing.Point(376, 104);
            this.txtKostMenge.Name = "txtKostMenge";
            this.txtKostMenge.Size = new System.Drawing.Size(70, 40);
            this.txtKostMenge.TabIndex = 11;
            // txtSkonto
            this.txtSkonto.AutoSetCaption = false;
            this.txtSkonto.Caption = "Skonto:";
            this.txtSkonto.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.inputBuchungControllerBindingSource, "Skonto", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtSkonto.FormatString = "#,##0.00";
            this.txtSkonto.TorderelFormatType = Torderel.Framework.Windows.Controls.FormatType.Numeric;
            this.txtSkonto.Location = new System.Drawing.Point(452, 104);
            this.txtSkonto.Name = "txtSkonto";
            this.txtSkonto.Size = new System.Drawing.Size(70, 40);
            this.txtSkonto.TabIndex = 12;
            // txtUst
            this.txtUst.AutoSetCaption = false;
            this.txtUst.Caption = "USt in %:";
            this.txtUst.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.inputBuchungControllerBindingSource, "Ust", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtUst.FormatString = "#,##0.00";
            this.txtUst.TorderelFormatType = Torderel.Framework.Windows.Controls.FormatType.Numeric;
            this.txtUst.Location = new System.Drawing.Point(528, 104);
            this.txtUst.Name = "txtUst";
            this.txtUst.Size = new System.Drawing.Size(70, 40);
            this.txtUst.TabIndex = 13;
            // txtWarenart
            this.txtWarenart.AutoSetCaption = false;
            this.txtWarenart.Caption = "Warenart:";
            this.txtWarenart.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.inputBuchungControllerBindingSource, "Warenart", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtWarenart.Location = new System.Drawing.Point(12, 150);
            this.txtWarenart.Name = "txtWarenart";
            this.txtWarenart.Size = new System.Drawing.Size(200, 40);
            this.txtWarenart.TabIndex = 14;
            // txtBezahlt
            this.txtBezahlt.AutoSetCaption = false;
            this.txtBezahlt.Caption = "Bezahlt am/durch:";
            this.txtBezahlt.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.inputBuchungControllerBindingSource, "Bezahlt", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtBezahlt.Location = new System.Drawing.Point(246, 150);
            this.txtBezahlt.Name = "txtBezahlt";
            this.txtBezahlt.Size = new System.Drawing.Size(200, 40);
            this.txtBezahlt.TabIndex = 15;
            // btUmsatz
            this.btUmsatz.Location = new System.Drawing.Point(280, 29);
            this.btUmsatz.Name = "btUmsatz";
            this.btUmsatz.Size = new System.Drawing.Size(24, 22);
            this.btUmsatz.TabStop = false;
            this.btUmsatz.Text = "...";
            this.btUmsatz.Click += new System.EventHandler(this.BtUmsatzClick);
            // btGegenkonto
            this.btGegenkonto.Location = new System.Drawing.Point(462, 29);
            this.btGegenkonto.Name = "btGegenkonto";
            this.btGegenkonto.Size = new System.Drawing.Size(24, 22);
            this.btGegenkonto.TabStop = false;
            this.btGegenkonto.Text = "...";
            this.btGegenkonto.Click += new System.EventHandler(this.BtGegenkontoClick);
            // btKost1
            this.btKost1.Location = new System.Drawing.Point(458, 75);
            this.btKost1.Name = "btKost1";
            this.btKost1.Size = new System.Drawing.Size(24, 22);
            this.btKost1.TabStop = false;
            this.btKost1.Text = "...";
            this.btKost1.Click += new System.EventHandler(this.BtKost1Click);
            // btBuchungstext
            this.btBuchungstext.Location = new System.Drawing.Point(344, 121);
            this.btBuchungstext.Name = "btBuchungstext";
            this.btBuchungstext.Size = new System.Drawing.Size(24, 22);
            this.btBuchungstext.TabStop = false;
            this.btBuchungstext.Text = "...";
            this.btBuchungstext.Click += new System.EventHandler(this.BtBuchungstextClick);
            // btWarenart
            this.btWarenart.Location = new System.Drawing.Point(214, 167);
            this.btWarenart.Name = "btWarenart";
            this.btWarenart.Size = new System.Drawing.Size(24, 22);
            this.btWarenart.TabStop = false;
            this.btWarenart.Text = "...";
            this.btWarenart.Click += new System.EventHandler(this.BtWarenartClick);
            // chkCarryAutoIncrement
            this.chkCarryAutoIncrement.AutoSize = true;
            this.chkCarryAutoIncrement.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.inputBuchungControllerBindingSource, "CarryAutoIncrement", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkCarryAutoIncrement.Location = new System.Drawing.Point(12, 202);
            this.chkCarryAutoIncrement.Name = "chkCarryAutoIncrement";
            this.chkCarryAutoIncrement.TabIndex = 16;
            this.chkCarryAutoIncrement.Text = "Belegfeld 1 automatisch hochzählen";
            // btUebernehmen
            this.btUebernehmen.Location = new System.Drawing.Point(300, 198);
            this.btUebernehmen.Name = "btUebernehmen";
            this.btUebernehmen.Size = new System.Drawing.Size(100, 23);
            this.btUebernehmen.TabIndex = 17;
            this.btUebernehmen.Text = "Übernehmen";
            this.btUebernehmen.Click += new System.EventHandler(this.BtUebernehmenClick);
            // btClear
            this.btClear.Location = new System.Drawing.Point(405, 198);
            this.btClear.Name = "btClear";
            this.btClear.Size = new System.Drawing.Size(110, 23);
            this.btClear.TabIndex = 18;
            this.btClear.Text = "Zeile leeren";
            this.btClear.Click += new System.EventHandler(this.BtClearClick);
            // btSplit
            this.btSplit.Location = new System.Drawing.Point(520, 198);
            this.btSplit.Name = "btSplit";
            this.btSplit.Size = new System.Drawing.Size(88, 23);
            this.btSplit.TabIndex = 19;
            this.btSplit.Text = "Aufteilen";
            this.btSplit.Click += new System.EventHandler(this.BtSplitClick);
            // gridBuchungen
            this.gridBuchungen.Location = new System.Drawing.Point(12, 232);
            this.gridBuchungen.MultiSelect = true;
            this.gridBuchungen.Name = "gridBuchungen";
            this.gridBuchungen.NoDataPrompt = "Noch keine Buchungen übernommen.";
            this.gridBuchungen.Size = new System.Drawing.Size(596, 178);
            this.gridBuchungen.TabIndex = 20;
            this.gridBuchungen.SelectionChanged += new System.EventHandler<Torderel.Framework.Windows.Controls.SelectionChangedEventArgs>(this.GridBuchungenSelectionChanged);
            // lblGesamt
            this.lblGesamt.Location = new System.Drawing.Point(12, 422);
            this.lblGesamt.Name = "lblGesamt";
            this.lblGesamt.Size = new System.Drawing.Size(200, 18);
            // lblRest
            this.lblRest.Location = new System.Drawing.Point(220, 422);
            this.lblRest.Name = "lblRest";
            this.lblRest.Size = new System.Drawing.Size(200, 18);
            // btEdit
            this.btEdit.Location = new System.Drawing.Point(440, 418);
            this.btEdit.Name = "btEdit";
            this.btEdit.Size = new System.Drawing.Size(80, 23);
            this.btEdit.TabIndex = 21;
            this.btEdit.Text = "Bearbeiten";
            this.btEdit.Click += new System.EventHandler(this.BtEditClick);
            // btDelete
            this.btDelete.Location = new System.Drawing.Point(528, 418);
            this.btDelete.Name = "btDelete";
            this.btDelete.Size = new System.Drawing.Size(80, 23);
            this.btDelete.TabIndex = 22;
            this.btDelete.Text = "Löschen";
            this.btDelete.Click += new System.EventHandler(this.BtDeleteClick);
            // btOk
            this.btOk.Location = new System.Drawing.Point(440, 455);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(80, 23);
            this.btOk.TabIndex = 23;
            this.btOk.Text = "Buchen";
            this.btOk.Click += new System.EventHandler(this.BtOkClick);
            // btCancel
            this.btCancel.Location = new System.Drawing.Point(528, 455);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(80, 23);
            this.btCancel.TabIndex = 24;
            this.btCancel.Text = "Abbrechen";
            this.btCancel.Click += new System.EventHandler(this.BtCancelClick);
            // InputBuchungForm
            this.AcceptButton = this.btUebernehmen;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(620, 490);
            this.Controls.Add(this.txtDatum);
            this.Controls.Add(this.lblEinnahmeAusgabe);
            this.Controls.Add(this.cbEinnahmeAusgabe);
            this.Controls.Add(this.txtUmsatz);
            this.Controls.Add(this.txtBuSchluessel);
            this.Controls.Add(this.txtGegenkonto);
            this.Controls.Add(this.txtBelegfeld1);
            this.Controls.Add(this.txtBelegfeld2);
            this.Controls.Add(this.txtKonto);
            this.Controls.Add(this.txtKost1);
            this.Controls.Add(this.txtKost2);
            this.Controls.Add(this.txtBuchungstext);
            this.Controls.Add(this.txtKostMenge);
            this.Controls.Add(this.txtSkonto);
            this.Controls.Add(this.txtUst);
            this.Controls.Add(this.txtWarenart);
            this.Controls.Add(this.txtBezahlt);
            this.Controls.Add(this.btUmsatz);
            this.Controls.Add(this.btGegenkonto);
            this.Controls.Add(this.btKost1);
            this.Controls.Add(this.btBuchungstext);
            this.Controls.Add(this.btWarenart);
            this.Controls.Add(this.chkCarryAutoIncrement);
            this.Controls.Add(this.btUebernehmen);
            this.Controls.Add(this.btClear);
            this.Controls.Add(this.btSplit);
            this.Controls.Add(this.gridBuchungen);
            this.Controls.Add(this.lblGesamt);
            this.Controls.Add(this.lblRest);
            this.Controls.Add(this.btEdit);
            this.Controls.Add(this.btDelete);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.btCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputBuchungForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Buchen";
            this.Load += new System.EventHandler(this.InputBuchungFormLoad);
            ((System.ComponentModel.ISupportInitialize)(this.inputBuchungControllerBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitBuchungenBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.BindingSource inputBuchungControllerBindingSource;
        private System.Windows.Forms.BindingSource splitBuchungenBindingSource;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtDatum;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtUmsatz;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtBuSchluessel;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtGegenkonto;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtBelegfeld1;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtBelegfeld2;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtKonto;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtKost1;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtKost2;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtBuchungstext;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtKostMenge;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtSkonto;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtUst;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtWarenart;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtBezahlt;
        private System.Windows.Forms.Label lblEinnahmeAusgabe;
        private System.Windows.Forms.ComboBox cbEinnahmeAusgabe;
        private System.Windows.Forms.Button btUmsatz;
        private System.Windows.Forms.Button btGegenkonto;
        private System.Windows.Forms.Button btKost1;
        private System.Windows.Forms.Button btBuchungstext;
        private System.Windows.Forms.Button btWarenart;
        private System.Windows.Forms.CheckBox chkCarryAutoIncrement;
        private System.Windows.Forms.Button btUebernehmen;
        private System.Windows.Forms.Button btClear;
        private System.Windows.Forms.Button btSplit;
        private System.Windows.Forms.Button btEdit;
        private System.Windows.Forms.Button btDelete;
        private System.Windows.Forms.Button btOk;
        private System.Windows.Forms.Button btCancel;
        private Torderel.Framework.Windows.Controls.ExtendedGrid gridBuchungen;
        private System.Windows.Forms.Label lblGesamt;
        private System.Windows.Forms.Label lblRest;
    }
}
