namespace Torderel.SolvaVel.Presentation.Export
{
    partial class ExportSettingsExcel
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
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.optZiel = new Torderel.Framework.Windows.Controls.ExtendedOptionSet();
            this.cobWorkbooks = new Torderel.Framework.Windows.Controls.ExtendedComboBox();
            this.txtSheetName = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.chkOverwrite = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
            this.exportSettingsExcelControllerBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exportSettingsExcelControllerBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.optZiel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cobWorkbooks, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtSheetName, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.chkOverwrite, 0, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(15, 15);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(638, 315);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // optZiel
            // 
            this.optZiel.AutoSetCaption = false;
            this.optZiel.Caption = "Daten ausgeben:";
            this.optZiel.Location = new System.Drawing.Point(3, 3);
            this.optZiel.Name = "optZiel";
            this.optZiel.Size = new System.Drawing.Size(400, 70);
            this.optZiel.TabIndex = 0;
            // 
            // cobWorkbooks
            // 
            this.cobWorkbooks.AutoSetCaption = false;
            this.cobWorkbooks.Caption = "Arbeitsmappe:";
            this.cobWorkbooks.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.exportSettingsExcelControllerBindingSource, "ExistingWorkbook", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.cobWorkbooks.DisplayMember = "Name";
            this.cobWorkbooks.DropDownStyle = Torderel.Framework.Windows.Controls.ExtendedComboBox.ExtendedComboBoxStyle.DropDownList;
            this.cobWorkbooks.Location = new System.Drawing.Point(3, 79);
            this.cobWorkbooks.Name = "cobWorkbooks";
            this.cobWorkbooks.Size = new System.Drawing.Size(400, 41);
            this.cobWorkbooks.TabIndex = 1;
            this.cobWorkbooks.SelectedItemChanged += new System.EventHandler(this.CobWorkbooksSelectedItemChanged);
            // 
            // txtSheetName
            // 
            this.txtSheetName.AutoSetCaption = false;
            this.txtSheetName.Caption = "Tabellenblatt:";
            this.txtSheetName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.exportSettingsExcelControllerBindingSource, "SheetName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtSheetName.Location = new System.Drawing.Point(3, 126);
            this.txtSheetName.Name = "txtSheetName";
            this.txtSheetName.Size = new System.Drawing.Size(400, 40);
            this.txtSheetName.TabIndex = 2;
            // 
            // chkOverwrite
            // 
            this.chkOverwrite.AutoSize = true;
            this.chkOverwrite.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.exportSettingsExcelControllerBindingSource, "OverwriteExisting", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkOverwrite.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.exportSettingsExcelControllerBindingSource, "ExistingWorkbook", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.chkOverwrite.Location = new System.Drawing.Point(3, 177);
            this.chkOverwrite.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.chkOverwrite.Name = "chkOverwrite";
            this.chkOverwrite.Size = new System.Drawing.Size(300, 17);
            this.chkOverwrite.TabIndex = 3;
            this.chkOverwrite.Text = "Vorhandenes Tabellenblatt überschreiben";
            this.chkOverwrite.UseVisualStyleBackColor = true;
            // 
            // exportSettingsExcelControllerBindingSource
            // 
            this.exportSettingsExcelControllerBindingSource.DataSource = typeof(Torderel.SolvaVel.Presentation.Export.ExportSettingsExcelController);
            // 
            // ExportSettingsExcel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ExportSettingsExcel";
            this.Padding = new System.Windows.Forms.Padding(15);
            this.Size = new System.Drawing.Size(668, 345);
            this.Load += new System.EventHandler(this.ExportSettingsExcelLoad);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exportSettingsExcelControllerBindingSource)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Torderel.Framework.Windows.Controls.ExtendedOptionSet optZiel;
        private Torderel.Framework.Windows.Controls.ExtendedComboBox cobWorkbooks;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtSheetName;
        private Torderel.Framework.Windows.Controls.ExtendedCheckBox chkOverwrite;
        private System.Windows.Forms.BindingSource exportSettingsExcelControllerBindingSource;
    }
}
