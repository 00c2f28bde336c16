namespace Torderel.SolvaVel.Presentation.Einstellungen
{
    partial class EinstellungenExportView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			this.extendedTableLayoutPanel1 = new Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel();
			this.extendedGroupBox2 = new Torderel.Framework.Windows.Controls.ExtendedGroupBox();
			this.extendedTableLayoutPanel3 = new Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel();
			this.txtKtoVerrechnung = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
			this.txtKtoLaenge = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
			this.extendedGroupBox5 = new Torderel.Framework.Windows.Controls.ExtendedGroupBox();
			this.cbKostAsStueck = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			this.extendedGroupBox4 = new Torderel.Framework.Windows.Controls.ExtendedGroupBox();
			this.extendedOptionSet1 = new Torderel.Framework.Windows.Controls.ExtendedOptionSet();
			this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
			this.buchungstexteBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
			this.cbNameOrtZuerst = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			this.extendedGroupBox3 = new Torderel.Framework.Windows.Controls.ExtendedGroupBox();
			this.cbVorlaufNichtSortieren = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			this.cbExpandDatum = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			this.extendedGroupBox1 = new Torderel.Framework.Windows.Controls.ExtendedGroupBox();
			this.extendedTableLayoutPanel2 = new Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel();
			this.txtMNR = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
			this.txtBNR = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
			this.extendedTableLayoutPanel1.SuspendLayout();
			this.extendedGroupBox2.SuspendLayout();
			this.extendedTableLayoutPanel3.SuspendLayout();
			this.extendedGroupBox5.SuspendLayout();
			this.extendedGroupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buchungstexteBindingSource1)).BeginInit();
			this.extendedGroupBox3.SuspendLayout();
			this.extendedGroupBox1.SuspendLayout();
			this.extendedTableLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// extendedTableLayoutPanel1
			// 
			this.extendedTableLayoutPanel1.ColumnCount = 1;
			this.extendedTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.extendedTableLayoutPanel1.Controls.Add(this.extendedGroupBox2, 0, 2);
			this.extendedTableLayoutPanel1.Controls.Add(this.extendedGroupBox5, 0, 8);
			this.extendedTableLayoutPanel1.Controls.Add(this.extendedGroupBox4, 0, 6);
			this.extendedTableLayoutPanel1.Controls.Add(this.extendedGroupBox3, 0, 4);
			this.extendedTableLayoutPanel1.Controls.Add(this.extendedGroupBox1, 0, 0);
			this.extendedTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.extendedTableLayoutPanel1.Location = new System.Drawing.Point(22, 15);
			this.extendedTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.extendedTableLayoutPanel1.Name = "extendedTableLayoutPanel1";
			this.extendedTableLayoutPanel1.RowCount = 9;
			this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
			this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
			this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
			this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
			this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.extendedTableLayoutPanel1.Size = new System.Drawing.Size(468, 415);
			this.extendedTableLayoutPanel1.TabIndex = 0;
			// 
			// extendedGroupBox2
			// 
			this.extendedGroupBox2.Controls.Add(this.extendedTableLayoutPanel3);
			this.extendedGroupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.extendedGroupBox2.Location = new System.Drawing.Point(3, 73);
			this.extendedGroupBox2.Name = "extendedGroupBox2";
			this.extendedGroupBox2.Size = new System.Drawing.Size(462, 49);
			this.extendedGroupBox2.TabIndex = 5;
			this.extendedGroupBox2.Text = "Konto";
			// 
			// extendedTableLayoutPanel3
			// 
			this.extendedTableLayoutPanel3.ColumnCount = 2;
			this.extendedTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.extendedTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.extendedTableLayoutPanel3.Controls.Add(this.txtKtoVerrechnung, 1, 0);
			this.extendedTableLayoutPanel3.Controls.Add(this.txtKtoLaenge, 0, 0);
			this.extendedTableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.extendedTableLayoutPanel3.Location = new System.Drawing.Point(0, 13);
			this.extendedTableLayoutPanel3.Name = "extendedTableLayoutPanel3";
			this.extendedTableLayoutPanel3.RowCount = 1;
			this.extendedTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.extendedTableLayoutPanel3.Size = new System.Drawing.Size(462, 36);
			this.extendedTableLayoutPanel3.TabIndex = 0;
			// 
			// txtKtoVerrechnung
			// 
			this.txtKtoVerrechnung.Caption = "Verrechnungskonto";
			this.txtKtoVerrechnung.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Top;
			this.txtKtoVerrechnung.CaptionWidth = 100;
			this.txtKtoVerrechnung.TorderelFormatType = Torderel.Framework.Windows.Controls.FormatType.None;
			this.txtKtoVerrechnung.FormatString = "####0";
			this.txtKtoVerrechnung.InputMask = "######";
			this.txtKtoVerrechnung.Location = new System.Drawing.Point(210, 10);
			this.txtKtoVerrechnung.Margin = new System.Windows.Forms.Padding(10, 10, 0, 0);
			this.txtKtoVerrechnung.Name = "txtKtoVerrechnung";
			this.txtKtoVerrechnung.Size = new System.Drawing.Size(190, 22);
			this.txtKtoVerrechnung.TabIndex = 1;
			// 
			// txtKtoLaenge
			// 
			this.txtKtoLaenge.Caption = "Sachkontennummernlänge";
			this.txtKtoLaenge.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Top;
			this.txtKtoLaenge.CaptionWidth = 130;
			this.txtKtoLaenge.TorderelFormatType = Torderel.Framework.Windows.Controls.FormatType.None;
			this.txtKtoLaenge.Enabled = false;
			this.txtKtoLaenge.FormatString = "####0";
			this.txtKtoLaenge.InputMask = "######";
			this.txtKtoLaenge.Location = new System.Drawing.Point(10, 10);
			this.txtKtoLaenge.Margin = new System.Windows.Forms.Padding(10, 10, 0, 0);
			this.txtKtoLaenge.Name = "txtKtoLaenge";
			this.txtKtoLaenge.Size = new System.Drawing.Size(190, 22);
			this.txtKtoLaenge.TabIndex = 0;
			// 
			// extendedGroupBox5
			// 
			this.extendedGroupBox5.Controls.Add(this.cbKostAsStueck);
			this.extendedGroupBox5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.extendedGroupBox5.Location = new System.Drawing.Point(3, 355);
			this.extendedGroupBox5.Name = "extendedGroupBox5";
			this.extendedGroupBox5.Size = new System.Drawing.Size(462, 57);
			this.extendedGroupBox5.TabIndex = 4;
			this.extendedGroupBox5.Text = "Zuordnung der Spalten KOST1 und Kost-Menge";
			// 
			// cbKostAsStueck
			// 
			this.cbKostAsStueck.AutoSize = true;
			this.cbKostAsStueck.AutoSizeHeight = true;
			this.cbKostAsStueck.Location = new System.Drawing.Point(10, 23);
			this.cbKostAsStueck.Margin = new System.Windows.Forms.Padding(10, 10, 0, 0);
			this.cbKostAsStueck.Name = "cbKostAsStueck";
			this.cbKostAsStueck.Size = new System.Drawing.Size(395, 17);
			this.cbKostAsStueck.TabIndex = 0;
			this.cbKostAsStueck.Text = "Felder KOST1 / Kost-Menge als Stück / Gewicht verwenden (nur bei SKR 14)";
			this.cbKostAsStueck.UseVisualStyleBackColor = true;
			// 
			// extendedGroupBox4
			// 
			this.extendedGroupBox4.Controls.Add(this.extendedOptionSet1);
			this.extendedGroupBox4.Controls.Add(this.cbNameOrtZuerst);
			this.extendedGroupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.extendedGroupBox4.Location = new System.Drawing.Point(3, 226);
			this.extendedGroupBox4.Name = "extendedGroupBox4";
			this.extendedGroupBox4.Size = new System.Drawing.Size(462, 108);
			this.extendedGroupBox4.TabIndex = 3;
			this.extendedGroupBox4.Text = "Buchungstextzuordnung";
			// 
			// extendedOptionSet1
			// 
			this.extendedOptionSet1.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bindingSource1, "SelectedBuchungstext", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.extendedOptionSet1.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bindingSource1, "NotIsKasse", true));
			this.extendedOptionSet1.DataSource = this.buchungstexteBindingSource1;
			this.extendedOptionSet1.DisplayMember = "Text";
			this.extendedOptionSet1.Location = new System.Drawing.Point(10, 17);
			this.extendedOptionSet1.Name = "extendedOptionSet1";
			this.extendedOptionSet1.Size = new System.Drawing.Size(408, 54);
			this.extendedOptionSet1.TabIndex = 4;
			// 
			// bindingSource1
			// 
			this.bindingSource1.DataSource = typeof(Torderel.SolvaVel.Presentation.Einstellungen.EinstellungenExportController);
			// 
			// buchungstexteBindingSource1
			// 
			this.buchungstexteBindingSource1.DataMember = "Buchungstexte";
			this.buchungstexteBindingSource1.DataSource = this.bindingSource1;
			// 
			// cbNameOrtZuerst
			// 
			this.cbNameOrtZuerst.AutoSize = true;
			this.cbNameOrtZuerst.Location = new System.Drawing.Point(30, 79);
			this.cbNameOrtZuerst.Margin = new System.Windows.Forms.Padding(30, 5, 0, 0);
			this.cbNameOrtZuerst.Name = "cbNameOrtZuerst";
			this.cbNameOrtZuerst.Size = new System.Drawing.Size(149, 17);
			this.cbNameOrtZuerst.TabIndex = 3;
			this.cbNameOrtZuerst.Text = "Name/Ort zuerst anführen";
			this.cbNameOrtZuerst.UseVisualStyleBackColor = true;
			// 
			// extendedGroupBox3
			// 
			this.extendedGroupBox3.Controls.Add(this.cbVorlaufNichtSortieren);
			this.extendedGroupBox3.Controls.Add(this.cbExpandDatum);
			this.extendedGroupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.extendedGroupBox3.Location = new System.Drawing.Point(3, 143);
			this.extendedGroupBox3.Name = "extendedGroupBox3";
			this.extendedGroupBox3.Size = new System.Drawing.Size(462, 62);
			this.extendedGroupBox3.TabIndex = 2;
			this.extendedGroupBox3.Text = "Einstellungen";
			// 
			// cbVorlaufNichtSortieren
			// 
			this.cbVorlaufNichtSortieren.AutoSize = true;
			this.cbVorlaufNichtSortieren.AutoSizeHeight = true;
			this.cbVorlaufNichtSortieren.Location = new System.Drawing.Point(10, 45);
			this.cbVorlaufNichtSortieren.Margin = new System.Windows.Forms.Padding(10, 5, 0, 0);
			this.cbVorlaufNichtSortieren.Name = "cbVorlaufNichtSortieren";
			this.cbVorlaufNichtSortieren.Size = new System.Drawing.Size(218, 17);
			this.cbVorlaufNichtSortieren.TabIndex = 1;
			this.cbVorlaufNichtSortieren.Text = "Sortierung wie im Eintragungsblatt lassen";
			this.cbVorlaufNichtSortieren.UseVisualStyleBackColor = true;
			// 
			// cbExpandDatum
			// 
			this.cbExpandDatum.AutoSize = true;
			this.cbExpandDatum.AutoSizeHeight = true;
			this.cbExpandDatum.Location = new System.Drawing.Point(10, 23);
			this.cbExpandDatum.Margin = new System.Windows.Forms.Padding(10, 10, 0, 0);
			this.cbExpandDatum.Name = "cbExpandDatum";
			this.cbExpandDatum.Size = new System.Drawing.Size(295, 17);
			this.cbExpandDatum.TabIndex = 0;
			this.cbExpandDatum.Text = "Datum des Vorlaufs auf den gesamten Monat ausdehnen";
			this.cbExpandDatum.UseVisualStyleBackColor = true;
			// 
			// extendedGroupBox1
			// 
			this.extendedGroupBox1.Controls.Add(this.extendedTableLayoutPanel2);
			this.extendedGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.extendedGroupBox1.Location = new System.Drawing.Point(3, 3);
			this.extendedGroupBox1.Name = "extendedGroupBox1";
			this.extendedGroupBox1.Size = new System.Drawing.Size(462, 49);
			this.extendedGroupBox1.TabIndex = 0;
			this.extendedGroupBox1.Text = "Berater / Mandant";
			// 
			// extendedTableLayoutPanel2
			// 
			this.extendedTableLayoutPanel2.ColumnCount = 2;
			this.extendedTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.extendedTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.extendedTableLayoutPanel2.Controls.Add(this.txtMNR, 1, 0);
			this.extendedTableLayoutPanel2.Controls.Add(this.txtBNR, 0, 0);
			this.extendedTableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.extendedTableLayoutPanel2.Location = new System.Drawing.Point(0, 13);
			this.extendedTableLayoutPanel2.Name = "extendedTableLayoutPanel2";
			this.extendedTableLayoutPanel2.RowCount = 1;
			this.extendedTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.extendedTableLayoutPanel2.Size = new System.Drawing.Size(462, 36);
			this.extendedTableLayoutPanel2.TabIndex = 0;
			// 
			// txtMNR
			// 
			this.txtMNR.Caption = "Mandantennummer";
			this.txtMNR.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Top;
			this.txtMNR.CaptionWidth = 100;
			this.txtMNR.TorderelFormatType = Torderel.Framework.Windows.Controls.FormatType.None;
			this.txtMNR.FormatString = "####0";
			this.txtMNR.InputMask = "######";
			this.txtMNR.Location = new System.Drawing.Point(210, 10);
			this.txtMNR.Margin = new System.Windows.Forms.Padding(10, 10, 0, 0);
			this.txtMNR.Name = "txtMNR";
			this.txtMNR.Size = new System.Drawing.Size(190, 22);
			this.txtMNR.TabIndex = 1;
			// 
			// txtBNR
			// 
			this.txtBNR.Caption = "Beraternummer";
			this.txtBNR.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Top;
			this.txtBNR.CaptionWidth = 100;
			this.txtBNR.TorderelFormatType = Torderel.Framework.Windows.Controls.FormatType.None;
			this.txtBNR.FormatString = "####0";
			this.txtBNR.InputMask = "######";
			this.txtBNR.Location = new System.Drawing.Point(10, 10);
			this.txtBNR.Margin = new System.Windows.Forms.Padding(10, 10, 0, 0);
			this.txtBNR.Name = "txtBNR";
			this.txtBNR.Size = new System.Drawing.Size(190, 22);
			this.txtBNR.TabIndex = 0;
			// 
			// EinstellungenExportView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.extendedTableLayoutPanel1);
			this.Name = "EinstellungenExportView";
			this.Padding = new System.Windows.Forms.Padding(22, 15, 22, 22);
			this.Size = new System.Drawing.Size(512, 452);
			this.Load += new System.EventHandler(this.EinstellungenExportViewLoad);
			this.extendedTableLayoutPanel1.ResumeLayout(false);
			this.extendedGroupBox2.ResumeLayout(false);
			this.extendedTableLayoutPanel3.ResumeLayout(false);
			this.extendedGroupBox5.ResumeLayout(false);
			this.extendedGroupBox5.PerformLayout();
			this.extendedGroupBox4.ResumeLayout(false);
			this.extendedGroupBox4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buchungstexteBindingSource1)).EndInit();
			this.extendedGroupBox3.ResumeLayout(false);
			this.extendedGroupBox3.PerformLayout();
			this.extendedGroupBox1.ResumeLayout(false);
			this.extendedTableLayoutPanel2.ResumeLayout(false);
			this.ResumeLayout(false);

        }

        #endregion

        [Torderel.Framework.ObjectBuilder.Dependency(NotPresentBehavior = Torderel.Framework.ObjectBuilder.NotPresentBehavior.CreateNew)]
        public EinstellungenExportController Controller { get; set; }

        private Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel extendedTableLayoutPanel1;
        private Torderel.Framework.Windows.Controls.ExtendedGroupBox extendedGroupBox1;
        private Torderel.Framework.Windows.Controls.ExtendedGroupBox extendedGroupBox5;
        private Torderel.Framework.Windows.Controls.ExtendedGroupBox extendedGroupBox4;
        private Torderel.Framework.Windows.Controls.ExtendedGroupBox extendedGroupBox3;
        private Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel extendedTableLayoutPanel2;
        private Torderel.Framework.Windows.Controls.ExtendedCheckBox cbVorlaufNichtSortieren;
        private Torderel.Framework.Windows.Controls.ExtendedCheckBox cbExpandDatum;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtMNR;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtBNR;
        private Torderel.Framework.Windows.Controls.ExtendedCheckBox cbKostAsStueck;
        private Torderel.Framework.Windows.Controls.ExtendedCheckBox cbNameOrtZuerst;
        private Torderel.Framework.Windows.Controls.ExtendedGroupBox extendedGroupBox2;
        private Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel extendedTableLayoutPanel3;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtKtoVerrechnung;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtKtoLaenge;
        private Torderel.Framework.Windows.Controls.ExtendedOptionSet extendedOptionSet1;
        public System.Windows.Forms.BindingSource bindingSource1;
		private System.Windows.Forms.BindingSource buchungstexteBindingSource1;
	}
}
