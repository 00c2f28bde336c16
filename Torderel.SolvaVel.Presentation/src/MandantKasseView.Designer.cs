namespace Torderel.SolvaVel.Presentation
{
    partial class MandantKasseView
    {
        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (MandantKasseView));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button4 = new System.Windows.Forms.Button();
            this.btExport = new System.Windows.Forms.Button();
            this.extendedGroupBox2 = new Torderel.Framework.Windows.Controls.ExtendedGroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.extendedTextBox1 = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.mandantControllerBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.txtBerater = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.txtKonto = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.txtMandant = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.btKontonummer = new System.Windows.Forms.Button();
            this.extendedGroupBox1 = new Torderel.Framework.Windows.Controls.ExtendedGroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.txtEnde = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.txtName = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.txtBeginn = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.btAuswahl = new System.Windows.Forms.Button();
            this.llTorderelKasse = new Torderel.Framework.Windows.Controls.ExtendedLinkLabel();
            this.txtSaldo = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.collapsibleLightweightPanel1 = new Torderel.SolvaVel.Presentation.CollapsibleLightweightPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.chkAlle = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
            this.cboLand = new Torderel.Framework.Windows.Controls.ExtendedComboBox();
            this.extendedTextBox8 = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.extendedComboBox2 = new Torderel.Framework.Windows.Controls.ExtendedComboBox();
            this.chkStandardwert = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
            this.markerProvider1 = new Torderel.Framework.Windows.Controls.ExtenderProviders.MarkerProvider();
            this.presentationProvider1 = new Torderel.Framework.Windows.Controls.ExtenderProviders.PresentationProvider(this.components);
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.extendedGroupBox2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mandantControllerBindingSource)).BeginInit();
            this.extendedGroupBox1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.collapsibleLightweightPanel1.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.markerProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.presentationProvider1)).BeginInit();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoScroll = true;
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel5.SetColumnSpan(this.tableLayoutPanel1, 3);
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.extendedGroupBox2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.extendedGroupBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.collapsibleLightweightPanel1, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(674, 337);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel1.Controls.Add(this.button4);
            this.panel1.Controls.Add(this.btExport);
            this.panel1.Location = new System.Drawing.Point(509, 311);
            this.panel1.Margin = new System.Windows.Forms.Padding(0, 15, 0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(165, 26);
            this.panel1.TabIndex = 6;
            // 
            // button4
            // 
            this.button4.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button4.Location = new System.Drawing.Point(85, 0);
            this.button4.Margin = new System.Windows.Forms.Padding(0);
            this.button4.Name = "button4";
            this.markerProvider1.SetNoteLinkText(this.button4, "");
            this.markerProvider1.SetNoteText(this.button4, "");
            this.button4.Size = new System.Drawing.Size(80, 23);
            this.button4.TabIndex = 1;
            this.button4.Text = "Abbrechen";
            this.button4.UseVisualStyleBackColor = true;
            // 
            // btExport
            // 
            this.btExport.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btExport.Location = new System.Drawing.Point(0, 0);
            this.btExport.Name = "btExport";
            this.markerProvider1.SetNoteLinkText(this.btExport, "");
            this.markerProvider1.SetNoteText(this.btExport, "");
            this.btExport.Size = new System.Drawing.Size(80, 23);
            this.btExport.TabIndex = 0;
            this.btExport.Text = "OK";
            this.btExport.UseVisualStyleBackColor = true;
            // 
            // extendedGroupBox2
            // 
            this.extendedGroupBox2.AutoSize = true;
            this.extendedGroupBox2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.SetColumnSpan(this.extendedGroupBox2, 2);
            this.extendedGroupBox2.Controls.Add(this.tableLayoutPanel3);
            this.extendedGroupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extendedGroupBox2.Location = new System.Drawing.Point(3, 139);
            this.extendedGroupBox2.Name = "extendedGroupBox2";
            this.extendedGroupBox2.Padding = new System.Windows.Forms.Padding(10);
            this.extendedGroupBox2.Size = new System.Drawing.Size(668, 130);
            this.extendedGroupBox2.TabIndex = 2;
            this.extendedGroupBox2.Text = "Rechnungswesendaten";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.Controls.Add(this.extendedTextBox1, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.txtBerater, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.txtKonto, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.txtMandant, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.btKontonummer, 1, 1);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(11, 34);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(5);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 3;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(480, 81);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // extendedTextBox1
            // 
            this.extendedTextBox1.Caption = "Sachkontenlänge:";
            this.extendedTextBox1.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
            this.extendedTextBox1.CaptionWidth = 130;
            this.extendedTextBox1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.mandantControllerBindingSource, "Sachkontenlaenge", true));
            this.extendedTextBox1.TorderelFormatType = Torderel.Framework.Windows.Controls.FormatType.Number;
            this.extendedTextBox1.FormatString = "0";
            this.extendedTextBox1.InputMask = "#";
            this.extendedTextBox1.Location = new System.Drawing.Point(0, 54);
            this.markerProvider1.SetMandatory(this.extendedTextBox1, true);
            this.extendedTextBox1.Margin = new System.Windows.Forms.Padding(0, 0, 23, 5);
            this.extendedTextBox1.MaxLength = 1;
            this.extendedTextBox1.Name = "extendedTextBox1";
            this.markerProvider1.SetNoteLinkText(this.extendedTextBox1, "");
            this.markerProvider1.SetNoteText(this.extendedTextBox1, "");
            this.extendedTextBox1.Size = new System.Drawing.Size(230, 22);
            this.extendedTextBox1.TabIndex = 17;
            // 
            // mandantControllerBindingSource
            // 
            this.mandantControllerBindingSource.DataSource = typeof(Torderel.SolvaVel.Presentation.MandantController);
            // 
            // txtBerater
            // 
            this.txtBerater.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
            this.txtBerater.CaptionWidth = 130;
            this.txtBerater.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.mandantControllerBindingSource, "Berater", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtBerater.TorderelFormatType = Torderel.Framework.Windows.Controls.FormatType.Number;
            this.txtBerater.FormatString = "####0";
            this.txtBerater.InputMask = "######";
            this.txtBerater.Location = new System.Drawing.Point(0, 0);
            this.txtBerater.Margin = new System.Windows.Forms.Padding(0, 0, 23, 5);
            this.txtBerater.Name = "txtBerater";
            this.markerProvider1.SetNoteLinkText(this.txtBerater, "");
            this.markerProvider1.SetNoteText(this.txtBerater, "");
            this.txtBerater.Size = new System.Drawing.Size(230, 22);
            this.txtBerater.TabIndex = 0;
            // 
            // txtKonto
            // 
            this.txtKonto.Caption = "Konto";
            this.txtKonto.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
            this.txtKonto.CaptionWidth = 130;
            this.txtKonto.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.mandantControllerBindingSource, "Konto", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtKonto.TorderelFormatType = Torderel.Framework.Windows.Controls.FormatType.Kontonummer;
            this.txtKonto.FormatString = "# #### ####";
            this.txtKonto.InputMask = "########";
            this.txtKonto.Location = new System.Drawing.Point(0, 27);
            this.markerProvider1.SetMandatory(this.txtKonto, true);
            this.txtKonto.Margin = new System.Windows.Forms.Padding(0, 0, 23, 5);
            this.txtKonto.MaxLength = 9;
            this.txtKonto.Name = "txtKonto";
            this.markerProvider1.SetNoteLinkText(this.txtKonto, "");
            this.markerProvider1.SetNoteText(this.txtKonto, "");
            this.txtKonto.Size = new System.Drawing.Size(230, 22);
            this.txtKonto.TabIndex = 2;
            this.txtKonto.Validated += new System.EventHandler(this.TxtKontoValidated);
            // 
            // txtMandant
            // 
            this.txtMandant.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
            this.txtMandant.CaptionWidth = 130;
            this.txtMandant.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.mandantControllerBindingSource, "Mandant", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtMandant.TorderelFormatType = Torderel.Framework.Windows.Controls.FormatType.Number;
            this.txtMandant.FormatString = "####0";
            this.txtMandant.InputMask = "######";
            this.txtMandant.Location = new System.Drawing.Point(258, 0);
            this.txtMandant.Margin = new System.Windows.Forms.Padding(5, 0, 5, 5);
            this.txtMandant.Name = "txtMandant";
            this.markerProvider1.SetNoteLinkText(this.txtMandant, "");
            this.markerProvider1.SetNoteText(this.txtMandant, "");
            this.txtMandant.Size = new System.Drawing.Size(217, 22);
            this.txtMandant.TabIndex = 1;
            // 
            // btKontonummer
            // 
            this.btKontonummer.AutoSize = true;
            this.btKontonummer.Location = new System.Drawing.Point(258, 27);
            this.btKontonummer.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btKontonummer.Name = "btKontonummer";
            this.markerProvider1.SetNoteLinkText(this.btKontonummer, "");
            this.markerProvider1.SetNoteText(this.btKontonummer, "");
            this.btKontonummer.Size = new System.Drawing.Size(118, 23);
            this.btKontonummer.TabIndex = 16;
            this.btKontonummer.Text = "Kontonummer ändern";
            this.btKontonummer.UseVisualStyleBackColor = true;
            this.btKontonummer.Visible = false;
            this.btKontonummer.Click += new System.EventHandler(this.BtKontonummerClick);
            // 
            // extendedGroupBox1
            // 
            this.extendedGroupBox1.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.extendedGroupBox1, 2);
            this.extendedGroupBox1.Controls.Add(this.tableLayoutPanel2);
            this.extendedGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extendedGroupBox1.Location = new System.Drawing.Point(3, 3);
            this.extendedGroupBox1.Name = "extendedGroupBox1";
            this.extendedGroupBox1.Padding = new System.Windows.Forms.Padding(10);
            this.extendedGroupBox1.Size = new System.Drawing.Size(668, 130);
            this.extendedGroupBox1.TabIndex = 1;
            this.extendedGroupBox1.Text = "Mandantendaten";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 251F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 239F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.txtEnde, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtName, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtBeginn, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.btAuswahl, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.llTorderelKasse, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtSaldo, 0, 2);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(11, 34);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(5);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(554, 81);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // txtEnde
            // 
            this.txtEnde.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
            this.txtEnde.CaptionWidth = 130;
            this.txtEnde.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.mandantControllerBindingSource, "WjEnde", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtEnde.TorderelFormatType = Torderel.Framework.Windows.Controls.FormatType.Datum;
            this.txtEnde.FormatString = "dd.MM.yyyy";
            this.txtEnde.InputMask = "dd.MM.yyyy";
            this.txtEnde.Location = new System.Drawing.Point(256, 27);
            this.txtEnde.Margin = new System.Windows.Forms.Padding(5, 0, 5, 5);
            this.txtEnde.Name = "txtEnde";
            this.markerProvider1.SetNoteLinkText(this.txtEnde, "");
            this.markerProvider1.SetNoteText(this.txtEnde, "");
            this.txtEnde.Size = new System.Drawing.Size(217, 22);
            this.txtEnde.TabIndex = 3;
            this.txtEnde.Validating += new System.ComponentModel.CancelEventHandler(this.TxtBeginnValidating);
            this.txtEnde.Validated += new System.EventHandler(this.txtBeginn_Validated);
            // 
            // txtName
            // 
            this.txtName.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
            this.txtName.CaptionWidth = 130;
            this.tableLayoutPanel2.SetColumnSpan(this.txtName, 2);
            this.txtName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.mandantControllerBindingSource, "Name", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtName.Location = new System.Drawing.Point(0, 0);
            this.markerProvider1.SetMandatory(this.txtName, true);
            this.txtName.Margin = new System.Windows.Forms.Padding(0, 0, 18, 5);
            this.txtName.Name = "txtName";
            this.markerProvider1.SetNoteLinkText(this.txtName, "");
            this.markerProvider1.SetNoteText(this.txtName, "");
            this.txtName.Size = new System.Drawing.Size(472, 22);
            this.txtName.TabIndex = 0;
            this.txtName.Validated += new System.EventHandler(this.TxtKontoValidated);
            // 
            // txtBeginn
            // 
            this.txtBeginn.Caption = "Wirtschaftjahresbeginn:";
            this.txtBeginn.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
            this.txtBeginn.CaptionWidth = 130;
            this.txtBeginn.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.mandantControllerBindingSource, "WjBeginn", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtBeginn.TorderelFormatType = Torderel.Framework.Windows.Controls.FormatType.Datum;
            this.txtBeginn.FormatString = "dd.MM.yyyy";
            this.txtBeginn.InputMask = "dd.MM.yyyy";
            this.txtBeginn.Location = new System.Drawing.Point(0, 27);
            this.markerProvider1.SetMandatory(this.txtBeginn, true);
            this.txtBeginn.Margin = new System.Windows.Forms.Padding(0, 0, 23, 5);
            this.txtBeginn.Name = "txtBeginn";
            this.markerProvider1.SetNoteLinkText(this.txtBeginn, "");
            this.markerProvider1.SetNoteText(this.txtBeginn, "");
            this.txtBeginn.Size = new System.Drawing.Size(228, 22);
            this.txtBeginn.TabIndex = 2;
            this.txtBeginn.Validating += new System.ComponentModel.CancelEventHandler(this.TxtBeginnValidating);
            this.txtBeginn.Validated += new System.EventHandler(this.txtBeginn_Validated);
            // 
            // btAuswahl
            // 
            this.btAuswahl.Image = ((System.Drawing.Image)(resources.GetObject("btAuswahl.Image")));
            this.btAuswahl.Location = new System.Drawing.Point(490, 0);
            this.btAuswahl.Margin = new System.Windows.Forms.Padding(0);
            this.btAuswahl.Name = "btAuswahl";
            this.markerProvider1.SetNoteLinkText(this.btAuswahl, "");
            this.markerProvider1.SetNoteText(this.btAuswahl, "");
            this.presentationProvider1.SetPresentationKey(this.btAuswahl, "New.Auswahl");
            this.btAuswahl.Size = new System.Drawing.Size(24, 23);
            this.btAuswahl.TabIndex = 1;
            this.presentationProvider1.SetUseText(this.btAuswahl, false);
            this.btAuswahl.UseVisualStyleBackColor = true;
            this.btAuswahl.Click += new System.EventHandler(this.btAuswahl_Click);
            // 
            // llTorderelKasse
            // 
            this.llTorderelKasse.DataBindings.Add(new System.Windows.Forms.Binding("TextContent", this.mandantControllerBindingSource, "Waehrung", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.llTorderelKasse.HintContent = null;
            this.llTorderelKasse.Location = new System.Drawing.Point(256, 54);
            this.llTorderelKasse.Margin = new System.Windows.Forms.Padding(5, 0, 0, 10);
            this.llTorderelKasse.Name = "llTorderelKasse";
            this.llTorderelKasse.Size = new System.Drawing.Size(41, 17);
            this.llTorderelKasse.TabIndex = 15;
            this.llTorderelKasse.TextContent = "EUR";
            this.llTorderelKasse.TextContentActivatedFont = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold);
            this.llTorderelKasse.TextContentActivatedHoverFont = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold);
            this.llTorderelKasse.TextContentFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.llTorderelKasse.TextContentForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(15)))), ((int)(((byte)(15)))));
            this.llTorderelKasse.TextContentHoverFont = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Underline);
            this.llTorderelKasse.TextContentHoverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(15)))), ((int)(((byte)(15)))));
            this.llTorderelKasse.LinkClicked += new System.EventHandler(this.LlTorderelKasseLinkClicked);
            // 
            // txtSaldo
            // 
            this.txtSaldo.AttachConversionHandlers = false;
            this.txtSaldo.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
            this.txtSaldo.CaptionWidth = 130;
            this.txtSaldo.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.mandantControllerBindingSource, "Saldo", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtSaldo.TorderelFormatType = Torderel.Framework.Windows.Controls.FormatType.Numeric;
            this.txtSaldo.FormatString = "###,###,##0.00";
            this.txtSaldo.InputMask = "-#########.##";
            this.txtSaldo.Location = new System.Drawing.Point(0, 54);
            this.txtSaldo.Margin = new System.Windows.Forms.Padding(0, 0, 23, 5);
            this.txtSaldo.Name = "txtSaldo";
            this.markerProvider1.SetNoteLinkText(this.txtSaldo, "");
            this.markerProvider1.SetNoteText(this.txtSaldo, "");
            this.txtSaldo.Size = new System.Drawing.Size(228, 22);
            this.txtSaldo.TabIndex = 4;
            // 
            // collapsibleLightweightPanel1
            // 
            this.collapsibleLightweightPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.SetColumnSpan(this.collapsibleLightweightPanel1, 2);
            this.collapsibleLightweightPanel1.Controls.Add(this.tableLayoutPanel4);
            this.collapsibleLightweightPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.collapsibleLightweightPanel1.ExpandedHeight = 151;
            this.collapsibleLightweightPanel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(98)))), ((int)(((byte)(0)))));
            this.collapsibleLightweightPanel1.IsExpanded = false;
            this.collapsibleLightweightPanel1.Location = new System.Drawing.Point(3, 275);
            this.collapsibleLightweightPanel1.Name = "collapsibleLightweightPanel1";
            this.collapsibleLightweightPanel1.Padding = new System.Windows.Forms.Padding(10);
            this.collapsibleLightweightPanel1.Size = new System.Drawing.Size(668, 18);
            this.collapsibleLightweightPanel1.TabIndex = 3;
            this.collapsibleLightweightPanel1.Text = "Weitere Einstellungen";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.Controls.Add(this.chkAlle, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.cboLand, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.extendedTextBox8, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.extendedComboBox2, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.chkStandardwert, 1, 0);
            this.tableLayoutPanel4.Location = new System.Drawing.Point(10, 23);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(5);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 3;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(481, 118);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // chkAlle
            // 
            this.chkAlle.AutoSize = true;
            this.chkAlle.Location = new System.Drawing.Point(314, 31);
            this.chkAlle.Name = "chkAlle";
            this.chkAlle.Size = new System.Drawing.Size(148, 17);
            this.chkAlle.TabIndex = 3;
            this.chkAlle.Text = "Alle Währungen anzeigen";
            this.chkAlle.UseVisualStyleBackColor = true;
            this.chkAlle.CheckedChanged += new System.EventHandler(this.ChkAlleCheckedChanged);
            // 
            // cboLand
            // 
            this.cboLand.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
            this.cboLand.CaptionWidth = 130;
            this.cboLand.DropDownStyle = Torderel.Framework.Windows.Controls.ExtendedComboBox.ExtendedComboBoxStyle.DropDownList;
            this.cboLand.Location = new System.Drawing.Point(0, 0);
            this.cboLand.Margin = new System.Windows.Forms.Padding(0, 0, 5, 5);
            this.cboLand.Name = "cboLand";
            this.markerProvider1.SetNoteLinkText(this.cboLand, "");
            this.markerProvider1.SetNoteText(this.cboLand, "");
            this.cboLand.Size = new System.Drawing.Size(306, 23);
            this.cboLand.TabIndex = 0;
            // 
            // extendedTextBox8
            // 
            this.extendedTextBox8.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
            this.extendedTextBox8.CaptionWidth = 130;
            this.extendedTextBox8.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.mandantControllerBindingSource, "VerrechnungsKonto", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.extendedTextBox8.DataElementId = 4L;
            this.extendedTextBox8.TorderelFormatType = Torderel.Framework.Windows.Controls.FormatType.Kontonummer;
            this.extendedTextBox8.DEProjectInventoryKey = "Torderel.SolvaVel.Dataelements.ProjectInventory";
            this.extendedTextBox8.FormatString = "########";
            this.extendedTextBox8.InputMask = "########";
            this.extendedTextBox8.Location = new System.Drawing.Point(0, 56);
            this.extendedTextBox8.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.extendedTextBox8.Name = "extendedTextBox8";
            this.markerProvider1.SetNoteLinkText(this.extendedTextBox8, "");
            this.markerProvider1.SetNoteText(this.extendedTextBox8, "");
            this.extendedTextBox8.Size = new System.Drawing.Size(211, 22);
            this.extendedTextBox8.TabIndex = 4;
            // 
            // extendedComboBox2
            // 
            this.extendedComboBox2.AutoSetCaption = false;
            this.extendedComboBox2.Caption = "Währungen:";
            this.extendedComboBox2.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
            this.extendedComboBox2.CaptionWidth = 130;
            this.extendedComboBox2.DropDownStyle = Torderel.Framework.Windows.Controls.ExtendedComboBox.ExtendedComboBoxStyle.DropDownList;
            this.extendedComboBox2.Location = new System.Drawing.Point(0, 28);
            this.extendedComboBox2.Margin = new System.Windows.Forms.Padding(0, 0, 5, 5);
            this.extendedComboBox2.Name = "extendedComboBox2";
            this.markerProvider1.SetNoteLinkText(this.extendedComboBox2, "");
            this.markerProvider1.SetNoteText(this.extendedComboBox2, "");
            this.extendedComboBox2.NullConversion = Torderel.Framework.Windows.Controls.NullConversionType.ConvertToNull;
            this.extendedComboBox2.Size = new System.Drawing.Size(306, 23);
            this.extendedComboBox2.TabIndex = 2;
            // 
            // chkStandardwert
            // 
            this.chkStandardwert.AutoSize = true;
            this.chkStandardwert.Location = new System.Drawing.Point(314, 3);
            this.chkStandardwert.Name = "chkStandardwert";
            this.chkStandardwert.Size = new System.Drawing.Size(168, 17);
            this.chkStandardwert.TabIndex = 1;
            this.chkStandardwert.Text = "Als Standardwert übernehmen";
            this.chkStandardwert.UseVisualStyleBackColor = true;
            // 
            // markerProvider1
            // 
            this.markerProvider1.LegacyFieldColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            this.markerProvider1.NoteFieldColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.AutoScroll = true;
            this.tableLayoutPanel5.AutoSize = true;
            this.tableLayoutPanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel5.ColumnCount = 3;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel1, 0, 0);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(15, 15);
            this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(674, 337);
            this.tableLayoutPanel5.TabIndex = 5;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // MandantKasseView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.Controls.Add(this.tableLayoutPanel5);
            this.Name = "MandantKasseView";
            this.Padding = new System.Windows.Forms.Padding(15);
            this.Size = new System.Drawing.Size(704, 367);
            this.Load += new System.EventHandler(this.MandantViewLoad);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.extendedGroupBox2.ResumeLayout(false);
            this.extendedGroupBox2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mandantControllerBindingSource)).EndInit();
            this.extendedGroupBox1.ResumeLayout(false);
            this.extendedGroupBox1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.collapsibleLightweightPanel1.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.markerProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.presentationProvider1)).EndInit();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Torderel.Framework.Windows.Controls.ExtendedGroupBox extendedGroupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtEnde;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtName;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtBeginn;
        private System.Windows.Forms.Button btAuswahl;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtSaldo;
        private Torderel.Framework.Windows.Controls.ExtenderProviders.MarkerProvider markerProvider1;
        private Torderel.Framework.Windows.Controls.ExtendedGroupBox extendedGroupBox2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtBerater;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtKonto;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtMandant;
        private Torderel.SolvaVel.Presentation.CollapsibleLightweightPanel collapsibleLightweightPanel1;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox extendedTextBox8;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private Torderel.Framework.Windows.Controls.ExtendedCheckBox chkAlle;
        private Torderel.Framework.Windows.Controls.ExtendedComboBox cboLand;
        private Torderel.Framework.Windows.Controls.ExtendedComboBox extendedComboBox2;
        private Torderel.Framework.Windows.Controls.ExtendedCheckBox chkStandardwert;
        private System.Windows.Forms.BindingSource mandantControllerBindingSource;
        private Torderel.Framework.Windows.Controls.ExtenderProviders.PresentationProvider presentationProvider1;
        private Torderel.Framework.Windows.Controls.ExtendedLinkLabel llTorderelKasse;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Button btKontonummer;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button btExport;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox extendedTextBox1;

    }
}
