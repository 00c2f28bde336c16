using Torderel.Framework.Windows.Controls;

namespace Torderel.SolvaVel.Presentation.Einstellungen
{
    partial class EinstellungenSortierungView
    {
        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.extendedTableLayoutPanel1 = new Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel();
            this.extendedGroupBox1 = new Torderel.Framework.Windows.Controls.ExtendedGroupBox();
            this.extendedTableLayoutPanel2 = new Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel();
            this.cbSortTextAsNumber = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
            this.cbSortAllPages = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
            this.ddSpalten = new Torderel.Framework.Windows.Controls.ExtendedComboBox();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.extendedTableLayoutPanel1.SuspendLayout();
            this.extendedGroupBox1.SuspendLayout();
            this.extendedTableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // extendedTableLayoutPanel1
            // 
            this.extendedTableLayoutPanel1.ColumnCount = 1;
            this.extendedTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.extendedTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.extendedTableLayoutPanel1.Controls.Add(this.extendedGroupBox1, 0, 0);
            this.extendedTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extendedTableLayoutPanel1.Location = new System.Drawing.Point(22, 15);
            this.extendedTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.extendedTableLayoutPanel1.Name = "extendedTableLayoutPanel1";
            this.extendedTableLayoutPanel1.RowCount = 1;
            this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 134F));
            this.extendedTableLayoutPanel1.Size = new System.Drawing.Size(502, 134);
            this.extendedTableLayoutPanel1.TabIndex = 0;
            // 
            // extendedGroupBox1
            // 
            this.extendedGroupBox1.Controls.Add(this.extendedTableLayoutPanel2);
            this.extendedGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extendedGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.extendedGroupBox1.Margin = new System.Windows.Forms.Padding(0);
            this.extendedGroupBox1.Name = "extendedGroupBox1";
            this.extendedGroupBox1.Size = new System.Drawing.Size(502, 134);
            this.extendedGroupBox1.TabIndex = 0;
            this.extendedGroupBox1.Text = "Sortierung";
            // 
            // extendedTableLayoutPanel2
            // 
            this.extendedTableLayoutPanel2.ColumnCount = 2;
            this.extendedTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.extendedTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.extendedTableLayoutPanel2.Controls.Add(this.cbSortTextAsNumber, 1, 1);
            this.extendedTableLayoutPanel2.Controls.Add(this.cbSortAllPages, 0, 2);
            this.extendedTableLayoutPanel2.Controls.Add(this.ddSpalten, 0, 0);
            this.extendedTableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extendedTableLayoutPanel2.Location = new System.Drawing.Point(0, 13);
            this.extendedTableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.extendedTableLayoutPanel2.Name = "extendedTableLayoutPanel2";
            this.extendedTableLayoutPanel2.RowCount = 3;
            this.extendedTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.extendedTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.extendedTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.extendedTableLayoutPanel2.Size = new System.Drawing.Size(502, 121);
            this.extendedTableLayoutPanel2.TabIndex = 0;
            // 
            // cbSortTextAsNumber
            // 
            this.cbSortTextAsNumber.AutoSize = true;
            this.cbSortTextAsNumber.AutoSizeHeight = true;
            this.cbSortTextAsNumber.Location = new System.Drawing.Point(267, 34);
            this.cbSortTextAsNumber.Margin = new System.Windows.Forms.Padding(10, 0, 0, 10);
            this.cbSortTextAsNumber.Name = "cbSortTextAsNumber";
            this.cbSortTextAsNumber.Size = new System.Drawing.Size(150, 17);
            this.cbSortTextAsNumber.TabIndex = 1;
            this.cbSortTextAsNumber.Text = "Spalte numerisch sortieren";
            this.cbSortTextAsNumber.UseVisualStyleBackColor = true;
            // 
            // cbSortAllPages
            // 
            this.cbSortAllPages.AutoSize = true;
            this.cbSortAllPages.Location = new System.Drawing.Point(0, 61);
            this.cbSortAllPages.Margin = new System.Windows.Forms.Padding(0);
            this.cbSortAllPages.Name = "cbSortAllPages";
            this.cbSortAllPages.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.cbSortAllPages.Size = new System.Drawing.Size(257, 17);
            this.cbSortAllPages.TabIndex = 2;
            this.cbSortAllPages.Text = "Sortierung auf alle Erfassungsseiten anwenden";
            this.cbSortAllPages.UseVisualStyleBackColor = true;
            // 
            // ddSpalten
            // 
            this.ddSpalten.Caption = "Sortieren nach Spalte:";
            this.ddSpalten.CaptionWidth = 112;
            this.ddSpalten.DropDownStyle = Torderel.Framework.Windows.Controls.ExtendedComboBox.ExtendedComboBoxStyle.DropDownList;
            this.ddSpalten.Location = new System.Drawing.Point(10, 10);
            this.ddSpalten.Margin = new System.Windows.Forms.Padding(10, 10, 0, 10);
            this.ddSpalten.Name = "ddSpalten";
            this.extendedTableLayoutPanel2.SetRowSpan(this.ddSpalten, 2);
            this.ddSpalten.Size = new System.Drawing.Size(231, 41);
            this.ddSpalten.TabIndex = 0;
            // 
            // bindingSource1
            // 
            this.bindingSource1.DataSource = typeof(Torderel.SolvaVel.Presentation.Einstellungen.EinstellungenSortierungController);
            // 
            // EinstellungenSortierungView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.extendedTableLayoutPanel1);
            this.Name = "EinstellungenSortierungView";
            this.Padding = new System.Windows.Forms.Padding(22, 15, 22, 22);
            this.Size = new System.Drawing.Size(546, 171);
            this.Load += new System.EventHandler(this.EinstellungenSortierungViewLoad);
            this.extendedTableLayoutPanel1.ResumeLayout(false);
            this.extendedGroupBox1.ResumeLayout(false);
            this.extendedTableLayoutPanel2.ResumeLayout(false);
            this.extendedTableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private ExtendedTableLayoutPanel extendedTableLayoutPanel1;
        private ExtendedGroupBox extendedGroupBox1;
        private ExtendedTableLayoutPanel extendedTableLayoutPanel2;
        private ExtendedCheckBox cbSortTextAsNumber;
        private ExtendedCheckBox cbSortAllPages;
        private ExtendedComboBox ddSpalten;
        private System.Windows.Forms.BindingSource bindingSource1;

    }
}
