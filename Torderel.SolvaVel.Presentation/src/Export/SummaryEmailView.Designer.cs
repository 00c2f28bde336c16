namespace Torderel.SolvaVel.Presentation.Export
{
    partial class SummaryEmailView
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
            this.txtEmpfaenger = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.txtKopie = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.txtBetreff = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.txtAnhaenge = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.txtText = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.txtEmpfaenger, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtKopie, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtBetreff, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtAnhaenge, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtText, 0, 4);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(646, 364);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // txtEmpfaenger
            // 
            this.txtEmpfaenger.AutoSetCaption = false;
            this.txtEmpfaenger.Caption = "Empfänger:";
            this.txtEmpfaenger.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
            this.txtEmpfaenger.CaptionWidth = 200;
            this.txtEmpfaenger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtEmpfaenger.Location = new System.Drawing.Point(3, 3);
            this.txtEmpfaenger.Name = "txtEmpfaenger";
            this.txtEmpfaenger.ReadOnly = true;
            this.txtEmpfaenger.Size = new System.Drawing.Size(640, 22);
            this.txtEmpfaenger.TabIndex = 0;
            this.txtEmpfaenger.TabStop = false;
            // 
            // txtKopie
            // 
            this.txtKopie.AutoSetCaption = false;
            this.txtKopie.Caption = "Kopie an:";
            this.txtKopie.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
            this.txtKopie.CaptionWidth = 200;
            this.txtKopie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtKopie.Location = new System.Drawing.Point(3, 31);
            this.txtKopie.Name = "txtKopie";
            this.txtKopie.ReadOnly = true;
            this.txtKopie.Size = new System.Drawing.Size(640, 22);
            this.txtKopie.TabIndex = 1;
            this.txtKopie.TabStop = false;
            // 
            // txtBetreff
            // 
            this.txtBetreff.AutoSetCaption = false;
            this.txtBetreff.Caption = "Betreff:";
            this.txtBetreff.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
            this.txtBetreff.CaptionWidth = 200;
            this.txtBetreff.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtBetreff.Location = new System.Drawing.Point(3, 59);
            this.txtBetreff.Name = "txtBetreff";
            this.txtBetreff.ReadOnly = true;
            this.txtBetreff.Size = new System.Drawing.Size(640, 22);
            this.txtBetreff.TabIndex = 2;
            this.txtBetreff.TabStop = false;
            // 
            // txtAnhaenge
            // 
            this.txtAnhaenge.AutoSetCaption = false;
            this.txtAnhaenge.Caption = "Anhänge:";
            this.txtAnhaenge.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
            this.txtAnhaenge.CaptionWidth = 200;
            this.txtAnhaenge.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtAnhaenge.Location = new System.Drawing.Point(3, 87);
            this.txtAnhaenge.Multiline = true;
            this.txtAnhaenge.Name = "txtAnhaenge";
            this.txtAnhaenge.ReadOnly = true;
            this.txtAnhaenge.Size = new System.Drawing.Size(640, 80);
            this.txtAnhaenge.TabIndex = 3;
            this.txtAnhaenge.TabStop = false;
            // 
            // txtText
            // 
            this.txtText.AutoSetCaption = false;
            this.txtText.Caption = "Nachricht:";
            this.txtText.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
            this.txtText.CaptionWidth = 200;
            this.txtText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtText.Location = new System.Drawing.Point(3, 173);
            this.txtText.Multiline = true;
            this.txtText.Name = "txtText";
            this.txtText.ReadOnly = true;
            this.txtText.Size = new System.Drawing.Size(640, 120);
            this.txtText.TabIndex = 4;
            this.txtText.TabStop = false;
            // 
            // SummaryEmailView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SummaryEmailView";
            this.Size = new System.Drawing.Size(646, 364);
            this.Load += new System.EventHandler(this.SummaryEmailViewLoad);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtEmpfaenger;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtKopie;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtBetreff;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtAnhaenge;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtText;
    }
}
