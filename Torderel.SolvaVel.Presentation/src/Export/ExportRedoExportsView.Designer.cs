namespace Torderel.SolvaVel.Presentation.Export
{
    partial class ExportRedoExportsView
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
            this.lvExports = new System.Windows.Forms.ListView();
            this.colMonat = new System.Windows.Forms.ColumnHeader();
            this.colDatum = new System.Windows.Forms.ColumnHeader();
            this.chkJoin = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
            this.chkGobdReport = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
            this.exportRedoExportsControllerBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exportRedoExportsControllerBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lvExports, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkJoin, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.chkGobdReport, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(15, 15);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(638, 315);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lvExports
            // 
            this.lvExports.CheckBoxes = true;
            this.lvExports.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.colMonat, this.colDatum });
            this.lvExports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvExports.FullRowSelect = true;
            this.lvExports.HideSelection = false;
            this.lvExports.Location = new System.Drawing.Point(3, 3);
            this.lvExports.Name = "lvExports";
            this.lvExports.Size = new System.Drawing.Size(632, 255);
            this.lvExports.TabIndex = 0;
            this.lvExports.UseCompatibleStateImageBehavior = false;
            this.lvExports.View = System.Windows.Forms.View.Details;
            // 
            // colMonat
            // 
            this.colMonat.Text = "Monat";
            this.colMonat.Width = 200;
            // 
            // colDatum
            // 
            this.colDatum.Text = "Exportdatum";
            this.colDatum.Width = 200;
            // 
            // chkJoin
            // 
            this.chkJoin.AutoSize = true;
            this.chkJoin.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.exportRedoExportsControllerBindingSource, "Join", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkJoin.Location = new System.Drawing.Point(3, 266);
            this.chkJoin.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.chkJoin.Name = "chkJoin";
            this.chkJoin.Size = new System.Drawing.Size(250, 17);
            this.chkJoin.TabIndex = 1;
            this.chkJoin.Text = "Ausgewählte Exporte in einer Datei zusammenfassen";
            this.chkJoin.UseVisualStyleBackColor = true;
            // 
            // chkGobdReport
            // 
            this.chkGobdReport.AutoSize = true;
            this.chkGobdReport.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.exportRedoExportsControllerBindingSource, "GobdReport", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkGobdReport.Location = new System.Drawing.Point(3, 288);
            this.chkGobdReport.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.chkGobdReport.Name = "chkGobdReport";
            this.chkGobdReport.Size = new System.Drawing.Size(250, 17);
            this.chkGobdReport.TabIndex = 2;
            this.chkGobdReport.Text = "Exportbericht (GoBD) erstellen";
            this.chkGobdReport.UseVisualStyleBackColor = true;
            // 
            // exportRedoExportsControllerBindingSource
            // 
            this.exportRedoExportsControllerBindingSource.DataSource = typeof(Torderel.SolvaVel.Presentation.Export.ExportRedoExportsController);
            // 
            // ExportRedoExportsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ExportRedoExportsView";
            this.Padding = new System.Windows.Forms.Padding(15);
            this.Size = new System.Drawing.Size(668, 345);
            this.Load += new System.EventHandler(this.ExportRedoExportsViewLoad);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exportRedoExportsControllerBindingSource)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ListView lvExports;
        private System.Windows.Forms.ColumnHeader colMonat;
        private System.Windows.Forms.ColumnHeader colDatum;
        private Torderel.Framework.Windows.Controls.ExtendedCheckBox chkJoin;
        private Torderel.Framework.Windows.Controls.ExtendedCheckBox chkGobdReport;
        private System.Windows.Forms.BindingSource exportRedoExportsControllerBindingSource;
    }
}
