namespace Torderel.SolvaVel.Presentation.Export
{
    partial class SummaryTorderelFormatView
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtOrdnungsbegriff = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.txtSachkontenlaenge = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.txtMonate = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.txtVerrechnung = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.txtFestschreibekennung = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.txtExportpfad = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.txtAutobericht = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.txtJoin = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.txtCreateGobd = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.chkSendEmail = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.txtOrdnungsbegriff, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtSachkontenlaenge, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtMonate, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtVerrechnung, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtFestschreibekennung, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtExportpfad, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtAutobericht, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.txtJoin, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.txtCreateGobd, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.chkSendEmail, 0, 9);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 10;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(646, 364);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // txtOrdnungsbegriff
            // 
            this.txtOrdnungsbegriff.AutoSetCaption = false;
            this.txtOrdnungsbegriff.Caption = "Berater / Mandant:";
            this.txtOrdnungsbegriff.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
            this.txtOrdnungsbegriff.CaptionWidth = 200;
            this.txtOrdnungsbegriff.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtOrdnungsbegriff.Location = new System.Drawing.Point(3, 3);
            this.txtOrdnungsbegriff.Name = "txtOrdnungsbegriff";
            this.txtOrdnungsbegriff.ReadOnly = true;
            this.txtOrdnungsbegriff.Size = new System.Drawing.Size(640, 22);
            this.txtOrdnungsbegriff.TabIndex = 0;
            this.txtOrdnungsbegriff.TabStop = false;
            // 
            // txtSachkontenlaenge
            // 
            this.txtSachkontenlaenge.AutoSetCaption = false;
            this.txtSachkontenlaenge.Caption = "Sachkontenlänge:";
            this.txtSachkontenlaenge.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
            this.txtSachkontenlaenge.CaptionWidth = 200;
            this.txtSachkontenlaenge.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSachkontenlaenge.Location = new System.Drawing.Point(3, 31);
            this.txtSachkontenlaenge.Name = "txtSachkontenlaenge";
            this.txtSachkontenlaenge.ReadOnly = true;
            this.txtSachkontenlaenge.Size = new System.Drawing.Size(640, 22);
            this.txtSachkontenlaenge.TabIndex = 1;
            this.txtSachkontenlaenge.TabStop = false;
            // 
            // txtMonate
            // 
            this.txtMonate.AutoSetCaption = false;
            this.txtMonate.Caption = "Monate:";
            this.txtMonate.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
            this.txtMonate.CaptionWidth = 200;
            this.txtMonate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMonate.Location = new System.Drawing.Point(3, 59);
            this.txtMonate.Name = "txtMonate";
            this.txtMonate.ReadOnly = true;
            this.txtMonate.Size = new System.Drawing.Size(640, 22);
            this.txtMonate.TabIndex = 2;
            this.txtMonate.TabStop = false;
            // 
            // txtVerrechnung
            // 
            this.txtVerrechnung.AutoSetCaption = false;
            this.txtVerrechnung.Caption = "Verrechnungskonto:";
            this.txtVerrechnung.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
            this.txtVerrechnung.CaptionWidth = 200;
            this.txtVerrechnung.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtVerrechnung.Location = new System.Drawing.Point(3, 87);
            this.txtVerrechnung.Multiline = true;
            this.txtVerrechnung.Name = "txtVerrechnung";
            this.txtVerrechnung.ReadOnly = true;
            this.txtVerrechnung.Size = new System.Drawing.Size(640, 40);
            this.txtVerrechnung.TabIndex = 3;
            this.txtVerrechnung.TabStop = false;
            // 
            // txtFestschreibekennung
            // 
            this.txtFestschreibekennung.AutoSetCaption = false;
            this.txtFestschreibekennung.Caption = "Festschreibekennzeichen setzen:";
            this.txtFestschreibekennung.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
            this.txtFestschreibekennung.CaptionWidth = 200;
            this.txtFestschreibekennung.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFestschreibekennung.Location = new System.Drawing.Point(3, 133);
            this.txtFestschreibekennung.Name = "txtFestschreibekennung";
            this.txtFestschreibekennung.ReadOnly = true;
            this.txtFestschreibekennung.Size = new System.Drawing.Size(640, 22);
            this.txtFestschreibekennung.TabIndex = 4;
            this.txtFestschreibekennung.TabStop = false;
            // 
            // txtExportpfad
            // 
            this.txtExportpfad.AutoSetCaption = false;
            this.txtExportpfad.Caption = "Exportverzeichnis:";
            this.txtExportpfad.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
            this.txtExportpfad.CaptionWidth = 200;
            this.txtExportpfad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtExportpfad.Location = new System.Drawing.Point(3, 161);
            this.txtExportpfad.Name = "txtExportpfad";
            this.txtExportpfad.ReadOnly = true;
            this.txtExportpfad.Size = new System.Drawing.Size(640, 22);
            this.txtExportpfad.TabIndex = 5;
            this.txtExportpfad.TabStop = false;
            // 
            // txtAutobericht
            // 
            this.txtAutobericht.AutoSetCaption = false;
            this.txtAutobericht.Caption = "Verzeichnis des Exportberichts:";
            this.txtAutobericht.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
            this.txtAutobericht.CaptionWidth = 200;
            this.txtAutobericht.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtAutobericht.Location = new System.Drawing.Point(3, 189);
            this.txtAutobericht.Name = "txtAutobericht";
            this.txtAutobericht.ReadOnly = true;
            this.txtAutobericht.Size = new System.Drawing.Size(640, 22);
            this.txtAutobericht.TabIndex = 6;
            this.txtAutobericht.TabStop = false;
            // 
            // txtJoin
            // 
            this.txtJoin.AutoSetCaption = false;
            this.txtJoin.Caption = "Exporte zusammenfassen:";
            this.txtJoin.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
            this.txtJoin.CaptionWidth = 200;
            this.txtJoin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtJoin.Location = new System.Drawing.Point(3, 217);
            this.txtJoin.Name = "txtJoin";
            this.txtJoin.ReadOnly = true;
            this.txtJoin.Size = new System.Drawing.Size(640, 22);
            this.txtJoin.TabIndex = 7;
            this.txtJoin.TabStop = false;
            // 
            // txtCreateGobd
            // 
            this.txtCreateGobd.AutoSetCaption = false;
            this.txtCreateGobd.Caption = "Exportbericht (GoBD) erstellen:";
            this.txtCreateGobd.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
            this.txtCreateGobd.CaptionWidth = 200;
            this.txtCreateGobd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtCreateGobd.Location = new System.Drawing.Point(3, 245);
            this.txtCreateGobd.Name = "txtCreateGobd";
            this.txtCreateGobd.ReadOnly = true;
            this.txtCreateGobd.Size = new System.Drawing.Size(640, 22);
            this.txtCreateGobd.TabIndex = 8;
            this.txtCreateGobd.TabStop = false;
            // 
            // chkSendEmail
            // 
            this.chkSendEmail.AutoSize = true;
            this.chkSendEmail.Location = new System.Drawing.Point(3, 280);
            this.chkSendEmail.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.chkSendEmail.Name = "chkSendEmail";
            this.chkSendEmail.Size = new System.Drawing.Size(300, 17);
            this.chkSendEmail.TabIndex = 9;
            this.chkSendEmail.Text = "Exportdateien anschließend per E-Mail versenden";
            this.chkSendEmail.UseVisualStyleBackColor = true;
            this.chkSendEmail.CheckedChanged += new System.EventHandler(this.ChkSendEmailCheckedChanged);
            // 
            // SummaryTorderelFormatView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SummaryTorderelFormatView";
            this.Size = new System.Drawing.Size(646, 364);
            this.Load += new System.EventHandler(this.SummaryTorderelFormatViewLoad);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtOrdnungsbegriff;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtSachkontenlaenge;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtMonate;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtVerrechnung;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtFestschreibekennung;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtExportpfad;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtAutobericht;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtJoin;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtCreateGobd;
        private Torderel.Framework.Windows.Controls.ExtendedCheckBox chkSendEmail;
    }
}
