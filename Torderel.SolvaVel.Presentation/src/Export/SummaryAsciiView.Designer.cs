namespace Torderel.SolvaVel.Presentation.Export
{
    partial class SummaryAsciiView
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
            this.txtExportpfad = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.chkSendEmail = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.txtOrdnungsbegriff, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtExportpfad, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.chkSendEmail, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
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
            // txtExportpfad
            // 
            this.txtExportpfad.AutoSetCaption = false;
            this.txtExportpfad.Caption = "Exportdatei:";
            this.txtExportpfad.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
            this.txtExportpfad.CaptionWidth = 200;
            this.txtExportpfad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtExportpfad.Location = new System.Drawing.Point(3, 31);
            this.txtExportpfad.Name = "txtExportpfad";
            this.txtExportpfad.ReadOnly = true;
            this.txtExportpfad.Size = new System.Drawing.Size(640, 22);
            this.txtExportpfad.TabIndex = 1;
            this.txtExportpfad.TabStop = false;
            // 
            // chkSendEmail
            // 
            this.chkSendEmail.AutoSize = true;
            this.chkSendEmail.Location = new System.Drawing.Point(3, 66);
            this.chkSendEmail.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.chkSendEmail.Name = "chkSendEmail";
            this.chkSendEmail.Size = new System.Drawing.Size(300, 17);
            this.chkSendEmail.TabIndex = 2;
            this.chkSendEmail.Text = "Exportdatei anschließend per E-Mail versenden";
            this.chkSendEmail.UseVisualStyleBackColor = true;
            this.chkSendEmail.CheckedChanged += new System.EventHandler(this.ChkSendEmailCheckedChanged);
            // 
            // SummaryAsciiView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SummaryAsciiView";
            this.Size = new System.Drawing.Size(646, 364);
            this.Load += new System.EventHandler(this.SummaryAsciiViewLoad);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtOrdnungsbegriff;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtExportpfad;
        private Torderel.Framework.Windows.Controls.ExtendedCheckBox chkSendEmail;
    }
}
