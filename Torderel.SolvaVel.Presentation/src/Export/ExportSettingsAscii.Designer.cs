namespace Torderel.SolvaVel.Presentation.Export
{
    partial class ExportSettingsAscii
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
            this.txtFilename = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.btFile = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.exportAsciiControllerBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exportAsciiControllerBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.txtFilename, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btFile, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(15, 15);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(638, 315);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // txtFilename
            // 
            this.txtFilename.AutoSetCaption = false;
            this.txtFilename.Caption = "Exportdatei:";
            this.txtFilename.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.exportAsciiControllerBindingSource, "Filename", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtFilename.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFilename.Location = new System.Drawing.Point(0, 0);
            this.txtFilename.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.txtFilename.Name = "txtFilename";
            this.txtFilename.Size = new System.Drawing.Size(604, 40);
            this.txtFilename.TabIndex = 0;
            // 
            // btFile
            // 
            this.btFile.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btFile.Image = Torderel.SolvaVel.Presentation.Properties.Resources.FI_Auswahldialog_16x16;
            this.btFile.Location = new System.Drawing.Point(609, 17);
            this.btFile.Margin = new System.Windows.Forms.Padding(0);
            this.btFile.Name = "btFile";
            this.btFile.Size = new System.Drawing.Size(24, 23);
            this.btFile.TabIndex = 1;
            this.btFile.UseVisualStyleBackColor = true;
            this.btFile.Click += new System.EventHandler(this.BtFileClick);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "Textdateien (*.txt)|*.txt|Alle Dateien (*.*)|*.*";
            this.saveFileDialog1.OverwritePrompt = false;
            this.saveFileDialog1.Title = "Exportdatei wählen";
            // 
            // exportAsciiControllerBindingSource
            // 
            this.exportAsciiControllerBindingSource.DataSource = typeof(Torderel.SolvaVel.Presentation.Export.ExportAsciiController);
            // 
            // ExportSettingsAscii
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ExportSettingsAscii";
            this.Padding = new System.Windows.Forms.Padding(15);
            this.Size = new System.Drawing.Size(668, 345);
            this.Load += new System.EventHandler(this.ExportSettingsAsciiLoad);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exportAsciiControllerBindingSource)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox txtFilename;
        private System.Windows.Forms.Button btFile;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.BindingSource exportAsciiControllerBindingSource;
    }
}
