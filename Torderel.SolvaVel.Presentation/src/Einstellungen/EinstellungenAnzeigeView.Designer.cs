namespace Torderel.SolvaVel.Presentation.Einstellungen
{
    partial class EinstellungenAnzeigeView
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
            this.extendedTableLayoutPanel1 = new Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel();
            this.extendedGroupBox2 = new Torderel.Framework.Windows.Controls.ExtendedGroupBox();
            this.extendedTableLayoutPanel3 = new Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel();
            this.cbShowEinAusOnSaldo = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
            this.cbLfdNrReal = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
            this.cbShowDateOnStatus = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
            this.cbBestandImmerZeigen = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
            this.extendedTableLayoutPanel1.SuspendLayout();
            this.extendedGroupBox2.SuspendLayout();
            this.extendedTableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // extendedTableLayoutPanel1
            // 
            this.extendedTableLayoutPanel1.ColumnCount = 1;
            this.extendedTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.extendedTableLayoutPanel1.Controls.Add(this.extendedGroupBox2, 0, 0);
            this.extendedTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extendedTableLayoutPanel1.Location = new System.Drawing.Point(22, 15);
            this.extendedTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.extendedTableLayoutPanel1.Name = "extendedTableLayoutPanel1";
            this.extendedTableLayoutPanel1.RowCount = 2;
            this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.extendedTableLayoutPanel1.Size = new System.Drawing.Size(573, 215);
            this.extendedTableLayoutPanel1.TabIndex = 1;
            // 
            // extendedGroupBox2
            // 
            this.extendedGroupBox2.AutoSize = true;
            this.extendedGroupBox2.Controls.Add(this.extendedTableLayoutPanel3);
            this.extendedGroupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extendedGroupBox2.Location = new System.Drawing.Point(0, 0);
            this.extendedGroupBox2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 25);
            this.extendedGroupBox2.Name = "extendedGroupBox2";
            this.extendedGroupBox2.Size = new System.Drawing.Size(573, 129);
            this.extendedGroupBox2.TabIndex = 1;
            this.extendedGroupBox2.Text = "Anzeige auf Erfassungsseiten";
            // 
            // extendedTableLayoutPanel3
            // 
            this.extendedTableLayoutPanel3.AutoSize = true;
            this.extendedTableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.extendedTableLayoutPanel3.ColumnCount = 1;
            this.extendedTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.extendedTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.extendedTableLayoutPanel3.Controls.Add(this.cbShowEinAusOnSaldo, 0, 3);
            this.extendedTableLayoutPanel3.Controls.Add(this.cbLfdNrReal, 0, 0);
            this.extendedTableLayoutPanel3.Controls.Add(this.cbShowDateOnStatus, 0, 1);
            this.extendedTableLayoutPanel3.Controls.Add(this.cbBestandImmerZeigen, 0, 2);
            this.extendedTableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.extendedTableLayoutPanel3.Location = new System.Drawing.Point(0, 13);
            this.extendedTableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.extendedTableLayoutPanel3.Name = "extendedTableLayoutPanel3";
            this.extendedTableLayoutPanel3.RowCount = 4;
            this.extendedTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.extendedTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.extendedTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.extendedTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.extendedTableLayoutPanel3.Size = new System.Drawing.Size(573, 116);
            this.extendedTableLayoutPanel3.TabIndex = 0;
            // 
            // cbShowEinAusOnSaldo
            // 
            this.cbShowEinAusOnSaldo.AutoSize = true;
            this.cbShowEinAusOnSaldo.Location = new System.Drawing.Point(10, 89);
            this.cbShowEinAusOnSaldo.Margin = new System.Windows.Forms.Padding(10, 5, 10, 10);
            this.cbShowEinAusOnSaldo.Name = "cbShowEinAusOnSaldo";
            this.cbShowEinAusOnSaldo.Size = new System.Drawing.Size(310, 17);
            this.cbShowEinAusOnSaldo.TabIndex = 3;
            this.cbShowEinAusOnSaldo.Text = "Monatssaldo getrennt nach Einnahmen/Ausgaben anzeigen";
            this.cbShowEinAusOnSaldo.UseVisualStyleBackColor = true;
            // 
            // cbLfdNrReal
            // 
            this.cbLfdNrReal.AutoSize = true;
            this.cbLfdNrReal.AutoSizeHeight = true;
            this.cbLfdNrReal.Location = new System.Drawing.Point(10, 10);
            this.cbLfdNrReal.Margin = new System.Windows.Forms.Padding(10, 10, 10, 5);
            this.cbLfdNrReal.Name = "cbLfdNrReal";
            this.cbLfdNrReal.Size = new System.Drawing.Size(409, 30);
            this.cbLfdNrReal.TabIndex = 0;
            this.cbLfdNrReal.Text = "Die tatsächlich vergebene laufende Nummer anzeigen\r\n(andernfalls wird die Lfd. Nr. gemäß der aktuellen Sortierung immer neu vergeben)";
            this.cbLfdNrReal.UseVisualStyleBackColor = true;
            // 
            // cbShowDateOnStatus
            // 
            this.cbShowDateOnStatus.AutoSize = true;
            this.cbShowDateOnStatus.Location = new System.Drawing.Point(10, 45);
            this.cbShowDateOnStatus.Margin = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.cbShowDateOnStatus.Name = "cbShowDateOnStatus";
            this.cbShowDateOnStatus.Size = new System.Drawing.Size(209, 17);
            this.cbShowDateOnStatus.TabIndex = 1;
            this.cbShowDateOnStatus.Text = "Datum in der Statusspalte mit anzeigen";
            this.cbShowDateOnStatus.UseVisualStyleBackColor = true;
            // 
            // cbBestandImmerZeigen
            // 
            this.cbBestandImmerZeigen.AutoSize = true;
            this.cbBestandImmerZeigen.AutoSizeHeight = true;
            this.cbBestandImmerZeigen.Location = new System.Drawing.Point(10, 67);
            this.cbBestandImmerZeigen.Margin = new System.Windows.Forms.Padding(10, 5, 10, 0);
            this.cbBestandImmerZeigen.Name = "cbBestandImmerZeigen";
            this.cbBestandImmerZeigen.Size = new System.Drawing.Size(354, 17);
            this.cbBestandImmerZeigen.TabIndex = 2;
            this.cbBestandImmerZeigen.Text = "Bestand bei jeder Eingabezeile anzeigen( unabhängig von Sortierung)";
            this.cbBestandImmerZeigen.UseVisualStyleBackColor = true;
            // 
            // EinstellungenAnzeigeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.extendedTableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "EinstellungenAnzeigeView";
            this.Padding = new System.Windows.Forms.Padding(22, 15, 22, 22);
            this.Size = new System.Drawing.Size(617, 252);
            this.Load += new System.EventHandler(this.EinstellungenAnzeigeViewLoad);
            this.extendedTableLayoutPanel1.ResumeLayout(false);
            this.extendedTableLayoutPanel1.PerformLayout();
            this.extendedGroupBox2.ResumeLayout(false);
            this.extendedGroupBox2.PerformLayout();
            this.extendedTableLayoutPanel3.ResumeLayout(false);
            this.extendedTableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel extendedTableLayoutPanel1;
        private Torderel.Framework.Windows.Controls.ExtendedGroupBox extendedGroupBox2;
        private Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel extendedTableLayoutPanel3;
        private Torderel.Framework.Windows.Controls.ExtendedCheckBox cbLfdNrReal;
        private Torderel.Framework.Windows.Controls.ExtendedCheckBox cbShowDateOnStatus;
        private Torderel.Framework.Windows.Controls.ExtendedCheckBox cbBestandImmerZeigen;
        private Torderel.Framework.Windows.Controls.ExtendedCheckBox cbShowEinAusOnSaldo;
    }
}
