namespace Torderel.SolvaVel.Presentation.Einstellungen
{
    partial class EinstellungenAllgemeinView
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EinstellungenAllgemeinView));
            this.extendedTableLayoutPanel1 = new Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel();
            this.extendedGroupBox2 = new Torderel.Framework.Windows.Controls.ExtendedGroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.extendedLabel1 = new System.Windows.Forms.Label();
            this.cbDirectChange = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
            this.extendedGroupBox1 = new Torderel.Framework.Windows.Controls.ExtendedGroupBox();
            this.cbShowCurrentMonth = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
            this.cbLoadBehaviour = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
            this.extendedTableLayoutPanel1.SuspendLayout();
            this.extendedGroupBox2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.extendedGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // extendedTableLayoutPanel1
            // 
            this.extendedTableLayoutPanel1.ColumnCount = 1;
            this.extendedTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.extendedTableLayoutPanel1.Controls.Add(this.extendedGroupBox2, 0, 2);
            this.extendedTableLayoutPanel1.Controls.Add(this.extendedGroupBox1, 0, 0);
            this.extendedTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extendedTableLayoutPanel1.Location = new System.Drawing.Point(22, 15);
            this.extendedTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.extendedTableLayoutPanel1.Name = "extendedTableLayoutPanel1";
            this.extendedTableLayoutPanel1.RowCount = 3;
            this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.extendedTableLayoutPanel1.Size = new System.Drawing.Size(505, 237);
            this.extendedTableLayoutPanel1.TabIndex = 0;
            // 
            // extendedGroupBox2
            // 
            this.extendedGroupBox2.AutoSize = true;
            this.extendedGroupBox2.Controls.Add(this.tableLayoutPanel1);
            this.extendedGroupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extendedGroupBox2.Location = new System.Drawing.Point(0, 95);
            this.extendedGroupBox2.Margin = new System.Windows.Forms.Padding(0);
            this.extendedGroupBox2.Name = "extendedGroupBox2";
            this.extendedGroupBox2.Size = new System.Drawing.Size(505, 142);
            this.extendedGroupBox2.TabIndex = 1;
            this.extendedGroupBox2.Text = "Dialogverhalten";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.extendedLabel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbDirectChange, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 13);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(505, 129);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // extendedLabel1
            // 
            this.extendedLabel1.AutoSize = true;
            this.extendedLabel1.ForeColor = System.Drawing.Color.FromArgb(15, 15, 15);
            this.extendedLabel1.Location = new System.Drawing.Point(10, 10);
            this.extendedLabel1.Margin = new System.Windows.Forms.Padding(10);
            this.extendedLabel1.Name = "extendedLabel1";
            this.extendedLabel1.Size = new System.Drawing.Size(475, 39);
            this.extendedLabel1.TabIndex = 0;
            this.extendedLabel1.Text = resources.GetString("extendedLabel1.Text");
            // 
            // cbDirectChange
            // 
            this.cbDirectChange.AutoSize = true;
            this.cbDirectChange.AutoSizeHeight = true;
            this.cbDirectChange.Location = new System.Drawing.Point(10, 64);
            this.cbDirectChange.Margin = new System.Windows.Forms.Padding(10, 5, 10, 0);
            this.cbDirectChange.Name = "cbDirectChange";
            this.cbDirectChange.Size = new System.Drawing.Size(318, 17);
            this.cbDirectChange.TabIndex = 1;
            this.cbDirectChange.Text = "Abweichend hiervon alle Änderungen immer sofort vornehmen";
            this.cbDirectChange.UseVisualStyleBackColor = true;
            // 
            // extendedGroupBox1
            // 
            this.extendedGroupBox1.Controls.Add(this.cbShowCurrentMonth);
            this.extendedGroupBox1.Controls.Add(this.cbLoadBehaviour);
            this.extendedGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extendedGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.extendedGroupBox1.Margin = new System.Windows.Forms.Padding(0);
            this.extendedGroupBox1.Name = "extendedGroupBox1";
            this.extendedGroupBox1.Size = new System.Drawing.Size(505, 70);
            this.extendedGroupBox1.TabIndex = 0;
            this.extendedGroupBox1.Text = "Startverhalten";
            // 
            // cbShowCurrentMonth
            // 
            this.cbShowCurrentMonth.AutoSize = true;
            this.cbShowCurrentMonth.AutoSizeHeight = true;
            this.cbShowCurrentMonth.Location = new System.Drawing.Point(10, 45);
            this.cbShowCurrentMonth.Margin = new System.Windows.Forms.Padding(10, 5, 0, 0);
            this.cbShowCurrentMonth.Name = "cbShowCurrentMonth";
            this.cbShowCurrentMonth.Size = new System.Drawing.Size(282, 17);
            this.cbShowCurrentMonth.TabIndex = 1;
            this.cbShowCurrentMonth.Text = "Erfassungsdatei immer mit dem aktuellen Monat öffnen";
            this.cbShowCurrentMonth.UseVisualStyleBackColor = true;
            // 
            // cbLoadBehaviour
            // 
            this.cbLoadBehaviour.AutoSize = true;
            this.cbLoadBehaviour.AutoSizeHeight = true;
            this.cbLoadBehaviour.Location = new System.Drawing.Point(10, 23);
            this.cbLoadBehaviour.Margin = new System.Windows.Forms.Padding(10, 10, 0, 0);
            this.cbLoadBehaviour.Name = "cbLoadBehaviour";
            this.cbLoadBehaviour.Size = new System.Drawing.Size(276, 17);
            this.cbLoadBehaviour.TabIndex = 0;
            this.cbLoadBehaviour.Text = "Kassen- und Warenerfassung immer mit Excel starten";
            this.cbLoadBehaviour.UseVisualStyleBackColor = true;
            // 
            // EinstellungenAllgemeinView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.extendedTableLayoutPanel1);
            this.Name = "EinstellungenAllgemeinView";
            this.Padding = new System.Windows.Forms.Padding(22, 15, 22, 22);
            this.Size = new System.Drawing.Size(549, 274);
            this.Load += new System.EventHandler(this.EinstellungenAllgemeinViewLoad);
            this.extendedTableLayoutPanel1.ResumeLayout(false);
            this.extendedTableLayoutPanel1.PerformLayout();
            this.extendedGroupBox2.ResumeLayout(false);
            this.extendedGroupBox2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.extendedGroupBox1.ResumeLayout(false);
            this.extendedGroupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel extendedTableLayoutPanel1;
        private Torderel.Framework.Windows.Controls.ExtendedGroupBox extendedGroupBox2;
        private System.Windows.Forms.Label extendedLabel1;
        private Torderel.Framework.Windows.Controls.ExtendedGroupBox extendedGroupBox1;
        private Torderel.Framework.Windows.Controls.ExtendedCheckBox cbDirectChange;
        private Torderel.Framework.Windows.Controls.ExtendedCheckBox cbShowCurrentMonth;
        private Torderel.Framework.Windows.Controls.ExtendedCheckBox cbLoadBehaviour;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
