namespace Torderel.SolvaVel.Presentation.Export
{
    partial class SummaryResetView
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
            this.txtExports = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.txtExports, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(646, 364);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // txtExports
            // 
            this.txtExports.AutoSetCaption = false;
            this.txtExports.Caption = "Zurückzusetzende Exporte:";
            this.txtExports.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
            this.txtExports.CaptionWidth = 200;
            this.txtExports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtExports.Location = new System.Drawing.Point(3, 3);
            this.txtExports.Multiline = true;
            this.txtExports.Name = "txtExports";
            this.txtExports.ReadOnly = true;
            this.txtExports.Size = new System.Drawing.Size(640, 150);
            this.txtExports.TabIndex = 0;
            this.txtExports.TabStop = false;
            // 
            // SummaryResetView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SummaryResetView";
            this.Size = new System.Drawing.Size(646, 364);
            this.Load += new System.EventHandler(this.SummaryResetViewLoad);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtExports;
    }
}
