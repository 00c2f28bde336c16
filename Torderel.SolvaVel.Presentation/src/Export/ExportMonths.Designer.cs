namespace Torderel.SolvaVel.Presentation.Export
{
    partial class ExportMonths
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
            this.lvMonate = new System.Windows.Forms.ListView();
            this.colMonat = new System.Windows.Forms.ColumnHeader();
            this.colGesamt = new System.Windows.Forms.ColumnHeader();
            this.colExportiert = new System.Windows.Forms.ColumnHeader();
            this.colOffen = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // lvMonate
            // 
            this.lvMonate.CheckBoxes = true;
            this.lvMonate.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.colMonat, this.colGesamt, this.colExportiert, this.colOffen });
            this.lvMonate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvMonate.FullRowSelect = true;
            this.lvMonate.HideSelection = false;
            this.lvMonate.Location = new System.Drawing.Point(15, 15);
            this.lvMonate.Name = "lvMonate";
            this.lvMonate.Size = new System.Drawing.Size(638, 315);
            this.lvMonate.TabIndex = 0;
            this.lvMonate.UseCompatibleStateImageBehavior = false;
            this.lvMonate.View = System.Windows.Forms.View.Details;
            // 
            // colMonat
            // 
            this.colMonat.Text = "Monat";
            this.colMonat.Width = 200;
            // 
            // colGesamt
            // 
            this.colGesamt.Text = "Buchungen";
            this.colGesamt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colGesamt.Width = 100;
            // 
            // colExportiert
            // 
            this.colExportiert.Text = "Exportiert";
            this.colExportiert.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colExportiert.Width = 100;
            // 
            // colOffen
            // 
            this.colOffen.Text = "Offen";
            this.colOffen.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colOffen.Width = 100;
            // 
            // ExportMonths
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lvMonate);
            this.Name = "ExportMonths";
            this.Padding = new System.Windows.Forms.Padding(15);
            this.Size = new System.Drawing.Size(668, 345);
            this.Load += new System.EventHandler(this.ExportMonthsLoad);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListView lvMonate;
        private System.Windows.Forms.ColumnHeader colMonat;
        private System.Windows.Forms.ColumnHeader colGesamt;
        private System.Windows.Forms.ColumnHeader colExportiert;
        private System.Windows.Forms.ColumnHeader colOffen;
    }
}
