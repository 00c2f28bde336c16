namespace Torderel.SolvaVel.Presentation.Export
{
    partial class SummaryExcelView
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
            this.txtWorkbook = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.txtSheetName = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.txtMonth = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.txtOverwrite = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.txtWorkbook, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtSheetName, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtMonth, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtOverwrite, 0, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(646, 364);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // txtWorkbook
            // 
            this.txtWorkbook.AutoSetCaption = false;
            this.txtWorkbook.Caption = "Arbeitsmappe:";
            this.txtWorkbook.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
            this.txtWorkbook.CaptionWidth = 200;
            this.txtWorkbook.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtWorkbook.Location = new System.Drawing.Point(3, 3);
            this.txtWorkbook.Name = "txtWorkbook";
            this.txtWorkbook.ReadOnly = true;
            this.txtWorkbook.Size = new System.Drawing.Size(640, 22);
            this.txtWorkbook.TabIndex = 0;
            this.txtWorkbook.TabStop = false;
            // 
            // txtSheetName
            // 
            this.txtSheetName.AutoSetCaption = false;
            this.txtSheetName.Caption = "Tabellenblatt:";
            this.txtSheetName.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
            this.txtSheetName.CaptionWidth = 200;
            this.txtSheetName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSheetName.Location = new System.Drawing.Point(3, 31);
            this.txtSheetName.Name = "txtSheetName";
            this.txtSheetName.ReadOnly = true;
            this.txtSheetName.Size = new System.Drawing.Size(640, 22);
            this.txtSheetName.TabIndex = 1;
            this.txtSheetName.TabStop = false;
            // 
            // txtMonth
            // 
            this.txtMonth.AutoSetCaption = false;
            this.txtMonth.Caption = "Monat:";
            this.txtMonth.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
            this.txtMonth.CaptionWidth = 200;
            this.txtMonth.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMonth.Location = new System.Drawing.Point(3, 59);
            this.txtMonth.Name = "txtMonth";
            this.txtMonth.ReadOnly = true;
            this.txtMonth.Size = new System.Drawing.Size(640, 22);
            this.txtMonth.TabIndex = 2;
            this.txtMonth.TabStop = false;
            // 
            // txtOverwrite
            // 
            this.txtOverwrite.AutoSetCaption = false;
            this.txtOverwrite.Caption = "Vorhandenes Blatt überschreiben:";
            this.txtOverwrite.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
            this.txtOverwrite.CaptionWidth = 200;
            this.txtOverwrite.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtOverwrite.Location = new System.Drawing.Point(3, 87);
            this.txtOverwrite.Name = "txtOverwrite";
            this.txtOverwrite.ReadOnly = true;
            this.txtOverwrite.Size = new System.Drawing.Size(640, 22);
            this.txtOverwrite.TabIndex = 3;
            this.txtOverwrite.TabStop = false;
            // 
            // SummaryExcelView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SummaryExcelView";
            this.Size = new System.Drawing.Size(646, 364);
            this.Load += new System.EventHandler(this.SummaryExcelViewLoad);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtWorkbook;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtSheetName;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtMonth;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtOverwrite;
    }
}
