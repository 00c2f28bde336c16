namespace Torderel.SolvaVel.Presentation
{
    partial class ZaehlprotokollView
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
            this.lblDatum = new System.Windows.Forms.Label();
            this.cbDatum = new System.Windows.Forms.ComboBox();
            this.btNew = new System.Windows.Forms.Button();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblHeaderWert = new System.Windows.Forms.Label();
            this.lblHeaderAnzahl = new System.Windows.Forms.Label();
            this.lblHeaderSumme = new System.Windows.Forms.Label();
            this.lblGesamtsummeCaption = new System.Windows.Forms.Label();
            this.lblGesamtsumme = new System.Windows.Forms.Label();
            this.lblTagessaldoCaption = new System.Windows.Forms.Label();
            this.lblTagessaldo = new System.Windows.Forms.Label();
            this.lblAbweichungCaption = new System.Windows.Forms.Label();
            this.lblAbweichung = new System.Windows.Forms.Label();
            this.btOk = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // lblDatum
            this.lblDatum.AutoSize = true;
            this.lblDatum.Location = new System.Drawing.Point(15, 18);
            this.lblDatum.Name = "lblDatum";
            this.lblDatum.Text = "Auswahl:";
            // cbDatum
            this.cbDatum.DisplayMember = "DatumKey";
            this.cbDatum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDatum.FormatString = "dd.MM.yyyy";
            this.cbDatum.FormattingEnabled = true;
            this.cbDatum.Location = new System.Drawing.Point(90, 15);
            this.cbDatum.Name = "cbDatum";
            this.cbDatum.Size = new System.Drawing.Size(100, 21);
            this.cbDatum.TabIndex = 0;
            this.cbDatum.SelectedIndexChanged += new System.EventHandler(this.CbDatumSelectedIndexChanged);
            // btNew
            this.btNew.Location = new System.Drawing.Point(196, 14);
            this.btNew.Name = "btNew";
            this.btNew.Size = new System.Drawing.Size(95, 23);
            this.btNew.TabIndex = 1;
            this.btNew.Text = "Neuer Eintrag...";
            this.btNew.Click += new System.EventHandler(this.BtNewClick);
            // lblName
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(15, 51);
            this.lblName.Name = "lblName";
            this.lblName.Text = "Bearbeiter:";
            // txtName
            this.txtName.Location = new System.Drawing.Point(90, 48);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(201, 20);
            this.txtName.TabIndex = 2;
            this.txtName.TextChanged += new System.EventHandler(this.TxtNameTextChanged);
            // lblHeaderWert
            this.lblHeaderWert.Location = new System.Drawing.Point(15, 85);
            this.lblHeaderWert.Name = "lblHeaderWert";
            this.lblHeaderWert.Size = new System.Drawing.Size(80, 18);
            this.lblHeaderWert.Text = "Wert";
            this.lblHeaderWert.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // lblHeaderAnzahl
            this.lblHeaderAnzahl.Location = new System.Drawing.Point(105, 85);
            this.lblHeaderAnzahl.Name = "lblHeaderAnzahl";
            this.lblHeaderAnzahl.Size = new System.Drawing.Size(60, 18);
            this.lblHeaderAnzahl.Text = "Anzahl";
            // lblHeaderSumme
            this.lblHeaderSumme.Location = new System.Drawing.Point(175, 85);
            this.lblHeaderSumme.Name = "lblHeaderSumme";
            this.lblHeaderSumme.Size = new System.Drawing.Size(110, 18);
            this.lblHeaderSumme.Text = "Summe";
            this.lblHeaderSumme.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // lblGesamtsummeCaption
            this.lblGesamtsummeCaption.AutoSize = true;
            this.lblGesamtsummeCaption.Location = new System.Drawing.Point(15, 475);
            this.lblGesamtsummeCaption.Name = "lblGesamtsummeCaption";
            this.lblGesamtsummeCaption.Text = "Gesamtsumme:";
            // lblGesamtsumme
            this.lblGesamtsumme.Location = new System.Drawing.Point(175, 475);
            this.lblGesamtsumme.Name = "lblGesamtsumme";
            this.lblGesamtsumme.Size = new System.Drawing.Size(110, 18);
            this.lblGesamtsumme.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // lblTagessaldoCaption
            this.lblTagessaldoCaption.AutoSize = true;
            this.lblTagessaldoCaption.Location = new System.Drawing.Point(15, 497);
            this.lblTagessaldoCaption.Name = "lblTagessaldoCaption";
            this.lblTagessaldoCaption.Text = "Tagessaldo:";
            // lblTagessaldo
            this.lblTagessaldo.Location = new System.Drawing.Point(175, 497);
            this.lblTagessaldo.Name = "lblTagessaldo";
            this.lblTagessaldo.Size = new System.Drawing.Size(110, 18);
            this.lblTagessaldo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // lblAbweichungCaption
            this.lblAbweichungCaption.AutoSize = true;
            this.lblAbweichungCaption.Location = new System.Drawing.Point(15, 519);
            this.lblAbweichungCaption.Name = "lblAbweichungCaption";
            this.lblAbweichungCaption.Text = "Abweichung:";
            // lblAbweichung
            this.lblAbweichung.Location = new System.Drawing.Point(175, 519);
            this.lblAbweichung.Name = "lblAbweichung";
            this.lblAbweichung.Size = new System.Drawing.Size(110, 18);
            this.lblAbweichung.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // btOk
            this.btOk.Location = new System.Drawing.Point(115, 550);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(85, 23);
            this.btOk.TabIndex = 30;
            this.btOk.Text = "Übernehmen";
            this.btOk.Click += new System.EventHandler(this.BtOkClick);
            // btCancel
            this.btCancel.Location = new System.Drawing.Point(206, 550);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(85, 23);
            this.btCancel.TabIndex = 31;
            this.btCancel.Text = "Abbrechen";
            this.btCancel.Click += new System.EventHandler(this.BtCancelClick);
            // ZaehlprotokollView
            this.AcceptButton = this.btOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(306, 588);
            this.Controls.Add(this.lblDatum);
            this.Controls.Add(this.cbDatum);
            this.Controls.Add(this.btNew);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblHeaderWert);
            this.Controls.Add(this.lblHeaderAnzahl);
            this.Controls.Add(this.lblHeaderSumme);
            this.Controls.Add(this.lblGesamtsummeCaption);
            this.Controls.Add(this.lblGesamtsumme);
            this.Controls.Add(this.lblTagessaldoCaption);
            this.Controls.Add(this.lblTagessaldo);
            this.Controls.Add(this.lblAbweichungCaption);
            this.Controls.Add(this.lblAbweichung);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.btCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ZaehlprotokollView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Zählprotokoll";
            this.Load += new System.EventHandler(this.ZaehlprotokollViewLoad);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblDatum;
        private System.Windows.Forms.ComboBox cbDatum;
        private System.Windows.Forms.Button btNew;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblHeaderWert;
        private System.Windows.Forms.Label lblHeaderAnzahl;
        private System.Windows.Forms.Label lblHeaderSumme;
        private System.Windows.Forms.Label lblGesamtsummeCaption;
        private System.Windows.Forms.Label lblGesamtsumme;
        private System.Windows.Forms.Label lblTagessaldoCaption;
        private System.Windows.Forms.Label lblTagessaldo;
        private System.Windows.Forms.Label lblAbweichungCaption;
        private System.Windows.Forms.Label lblAbweichung;
        private System.Windows.Forms.Button btOk;
        private System.Windows.Forms.Button btCancel;
    }
}
