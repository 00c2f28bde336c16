namespace Torderel.SolvaVel.Presentation.Einstellungen
{
    partial class EinstellungenTextvorlagenView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.extendedTableLayoutPanel1 = new Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel();
            this.extendedTableLayoutPanel2 = new Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel();
            this.extendedGroupBox3 = new Torderel.Framework.Windows.Controls.ExtendedGroupBox();
            this.extendedTableLayoutPanel4 = new Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel();
            this.extendedLabel2 = new System.Windows.Forms.Label();
            this.extendedGroupBox2 = new Torderel.Framework.Windows.Controls.ExtendedGroupBox();
            this.extendedTableLayoutPanel3 = new Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel();
            this.cbOverwrite = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
            this.cbNopOnLocked = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
            this.cbNoOverwriteWithEmpty = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
            this.extendedGroupBox1 = new Torderel.Framework.Windows.Controls.ExtendedGroupBox();
            this.extendedTableLayoutPanel5 = new Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel();
            this.extendedLabel1 = new Torderel.Framework.Windows.Controls.ExtendedLabel();
            this.cbAutoTextInsert = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
            this.cbAutoTextInsertSingle = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
            this.cbAutoKontoInsert = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
            this.cbAutoTextInsertAlways = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.extendedTableLayoutPanel1.SuspendLayout();
            this.extendedTableLayoutPanel2.SuspendLayout();
            this.extendedGroupBox3.SuspendLayout();
            this.extendedTableLayoutPanel4.SuspendLayout();
            this.extendedGroupBox2.SuspendLayout();
            this.extendedTableLayoutPanel3.SuspendLayout();
            this.extendedGroupBox1.SuspendLayout();
            this.extendedTableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // extendedTableLayoutPanel1
            // 
            this.extendedTableLayoutPanel1.ColumnCount = 1;
            this.extendedTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.extendedTableLayoutPanel1.Controls.Add(this.extendedTableLayoutPanel2, 0, 0);
            this.extendedTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extendedTableLayoutPanel1.Location = new System.Drawing.Point(22, 15);
            this.extendedTableLayoutPanel1.Name = "extendedTableLayoutPanel1";
            this.extendedTableLayoutPanel1.RowCount = 2;
            this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.extendedTableLayoutPanel1.Size = new System.Drawing.Size(509, 315);
            this.extendedTableLayoutPanel1.TabIndex = 0;
            // 
            // extendedTableLayoutPanel2
            // 
            this.extendedTableLayoutPanel2.ColumnCount = 1;
            this.extendedTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.extendedTableLayoutPanel2.Controls.Add(this.extendedGroupBox3, 0, 2);
            this.extendedTableLayoutPanel2.Controls.Add(this.extendedGroupBox2, 0, 1);
            this.extendedTableLayoutPanel2.Controls.Add(this.extendedGroupBox1, 0, 0);
            this.extendedTableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extendedTableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.extendedTableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.extendedTableLayoutPanel2.Name = "extendedTableLayoutPanel2";
            this.extendedTableLayoutPanel2.RowCount = 3;
            this.extendedTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.extendedTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.extendedTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.extendedTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.extendedTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.extendedTableLayoutPanel2.Size = new System.Drawing.Size(509, 315);
            this.extendedTableLayoutPanel2.TabIndex = 1;
            // 
            // extendedGroupBox3
            // 
            this.extendedGroupBox3.AutoSize = true;
            this.extendedGroupBox3.Controls.Add(this.extendedTableLayoutPanel4);
            this.extendedGroupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extendedGroupBox3.Location = new System.Drawing.Point(0, 243);
            this.extendedGroupBox3.Margin = new System.Windows.Forms.Padding(0);
            this.extendedGroupBox3.Name = "extendedGroupBox3";
            this.extendedGroupBox3.Size = new System.Drawing.Size(509, 72);
            this.extendedGroupBox3.TabIndex = 2;
            this.extendedGroupBox3.Text = "Schnellzugriff";
            // 
            // extendedTableLayoutPanel4
            // 
            this.extendedTableLayoutPanel4.AutoSize = true;
            this.extendedTableLayoutPanel4.ColumnCount = 1;
            this.extendedTableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.extendedTableLayoutPanel4.Controls.Add(this.extendedLabel2, 0, 0);
            this.extendedTableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extendedTableLayoutPanel4.Location = new System.Drawing.Point(0, 13);
            this.extendedTableLayoutPanel4.Name = "extendedTableLayoutPanel4";
            this.extendedTableLayoutPanel4.RowCount = 1;
            this.extendedTableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.extendedTableLayoutPanel4.Size = new System.Drawing.Size(509, 59);
            this.extendedTableLayoutPanel4.TabIndex = 0;
            // 
            // extendedLabel2
            // 
            this.extendedLabel2.AutoSize = true;
            this.extendedLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(15)))), ((int)(((byte)(15)))));
            this.extendedLabel2.Location = new System.Drawing.Point(10, 10);
            this.extendedLabel2.Margin = new System.Windows.Forms.Padding(10);
            this.extendedLabel2.Name = "extendedLabel2";
            this.extendedLabel2.Size = new System.Drawing.Size(478, 26);
            this.extendedLabel2.TabIndex = 0;
            this.extendedLabel2.Text = "Das Einfügen von Textvorschlägen aus den Vorlagen kann über die Tastenkombination" +
    " aufgerufen werden.";
            // 
            // extendedGroupBox2
            // 
            this.extendedGroupBox2.AutoSize = true;
            this.extendedGroupBox2.Controls.Add(this.extendedTableLayoutPanel3);
            this.extendedGroupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extendedGroupBox2.Location = new System.Drawing.Point(0, 124);
            this.extendedGroupBox2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 25);
            this.extendedGroupBox2.Name = "extendedGroupBox2";
            this.extendedGroupBox2.Size = new System.Drawing.Size(509, 94);
            this.extendedGroupBox2.TabIndex = 1;
            this.extendedGroupBox2.Text = "Einfügen von Textvorlagen";
            // 
            // extendedTableLayoutPanel3
            // 
            this.extendedTableLayoutPanel3.AutoSize = true;
            this.extendedTableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.extendedTableLayoutPanel3.ColumnCount = 1;
            this.extendedTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.extendedTableLayoutPanel3.Controls.Add(this.cbOverwrite, 0, 0);
            this.extendedTableLayoutPanel3.Controls.Add(this.cbNopOnLocked, 0, 1);
            this.extendedTableLayoutPanel3.Controls.Add(this.cbNoOverwriteWithEmpty, 0, 2);
            this.extendedTableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.extendedTableLayoutPanel3.Location = new System.Drawing.Point(0, 13);
            this.extendedTableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.extendedTableLayoutPanel3.Name = "extendedTableLayoutPanel3";
            this.extendedTableLayoutPanel3.RowCount = 3;
            this.extendedTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.extendedTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.extendedTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.extendedTableLayoutPanel3.Size = new System.Drawing.Size(509, 81);
            this.extendedTableLayoutPanel3.TabIndex = 0;
            // 
            // cbOverwrite
            // 
            this.cbOverwrite.AutoSize = true;
            this.cbOverwrite.Location = new System.Drawing.Point(10, 10);
            this.cbOverwrite.Margin = new System.Windows.Forms.Padding(10, 10, 0, 0);
            this.cbOverwrite.Name = "cbOverwrite";
            this.cbOverwrite.Size = new System.Drawing.Size(145, 17);
            this.cbOverwrite.TabIndex = 0;
            this.cbOverwrite.Text = "Alle Daten überschreiben";
            this.cbOverwrite.UseVisualStyleBackColor = true;
            // 
            // cbNopOnLocked
            // 
            this.cbNopOnLocked.AutoSize = true;
            this.cbNopOnLocked.AutoSizeHeight = true;
            this.cbNopOnLocked.Location = new System.Drawing.Point(10, 32);
            this.cbNopOnLocked.Margin = new System.Windows.Forms.Padding(10, 5, 0, 0);
            this.cbNopOnLocked.Name = "cbNopOnLocked";
            this.cbNopOnLocked.Size = new System.Drawing.Size(334, 17);
            this.cbNopOnLocked.TabIndex = 1;
            this.cbNopOnLocked.Text = "Gesperrte oder ausgeblendete Spalten beim Schreiben auslassen";
            this.cbNopOnLocked.UseVisualStyleBackColor = true;
            // 
            // cbNoOverwriteWithEmpty
            // 
            this.cbNoOverwriteWithEmpty.AutoSize = true;
            this.cbNoOverwriteWithEmpty.AutoSizeHeight = true;
            this.cbNoOverwriteWithEmpty.Location = new System.Drawing.Point(10, 54);
            this.cbNoOverwriteWithEmpty.Margin = new System.Windows.Forms.Padding(10, 5, 10, 10);
            this.cbNoOverwriteWithEmpty.Name = "cbNoOverwriteWithEmpty";
            this.cbNoOverwriteWithEmpty.Size = new System.Drawing.Size(342, 17);
            this.cbNoOverwriteWithEmpty.TabIndex = 2;
            this.cbNoOverwriteWithEmpty.Text = "Leere Felder der Textvorlage beim Schreiben nicht berücksichtigen";
            this.cbNoOverwriteWithEmpty.UseVisualStyleBackColor = true;
            // 
            // extendedGroupBox1
            // 
            this.extendedGroupBox1.AutoSize = true;
            this.extendedGroupBox1.Controls.Add(this.extendedTableLayoutPanel5);
            this.extendedGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extendedGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.extendedGroupBox1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 25);
            this.extendedGroupBox1.Name = "extendedGroupBox1";
            this.extendedGroupBox1.Size = new System.Drawing.Size(509, 99);
            this.extendedGroupBox1.TabIndex = 0;
            this.extendedGroupBox1.Text = "Automatikmodus";
            // 
            // extendedTableLayoutPanel5
            // 
            this.extendedTableLayoutPanel5.AutoSize = true;
            this.extendedTableLayoutPanel5.ColumnCount = 3;
            this.extendedTableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.extendedTableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.extendedTableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.extendedTableLayoutPanel5.Controls.Add(this.extendedLabel1, 0, 0);
            this.extendedTableLayoutPanel5.Controls.Add(this.cbAutoTextInsert, 1, 0);
            this.extendedTableLayoutPanel5.Controls.Add(this.cbAutoTextInsertSingle, 2, 0);
            this.extendedTableLayoutPanel5.Controls.Add(this.cbAutoKontoInsert, 1, 1);
            this.extendedTableLayoutPanel5.Controls.Add(this.cbAutoTextInsertAlways, 0, 2);
            this.extendedTableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extendedTableLayoutPanel5.Location = new System.Drawing.Point(0, 13);
            this.extendedTableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.extendedTableLayoutPanel5.Name = "extendedTableLayoutPanel5";
            this.extendedTableLayoutPanel5.RowCount = 3;
            this.extendedTableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.extendedTableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.extendedTableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.extendedTableLayoutPanel5.Size = new System.Drawing.Size(509, 86);
            this.extendedTableLayoutPanel5.TabIndex = 0;
            // 
            // extendedLabel1
            // 
            this.extendedLabel1.AutoSize = true;
            this.extendedLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(15)))), ((int)(((byte)(15)))));
            this.extendedLabel1.Location = new System.Drawing.Point(10, 10);
            this.extendedLabel1.Margin = new System.Windows.Forms.Padding(10, 10, 0, 0);
            this.extendedLabel1.Name = "extendedLabel1";
            this.extendedLabel1.Padding = new System.Windows.Forms.Padding(10, 10, 0, 0);
            this.extendedLabel1.Size = new System.Drawing.Size(71, 13);
            this.extendedLabel1.TabIndex = 0;
            this.extendedLabel1.Text = "Aktivieren bei";
            // 
            // cbAutoTextInsert
            // 
            this.cbAutoTextInsert.AutoSize = true;
            this.cbAutoTextInsert.Location = new System.Drawing.Point(94, 10);
            this.cbAutoTextInsert.Margin = new System.Windows.Forms.Padding(10, 10, 0, 0);
            this.cbAutoTextInsert.Name = "cbAutoTextInsert";
            this.cbAutoTextInsert.Size = new System.Drawing.Size(178, 17);
            this.cbAutoTextInsert.TabIndex = 1;
            this.cbAutoTextInsert.Text = "eindeutigem Konto/Gegenkonto";
            this.cbAutoTextInsert.UseVisualStyleBackColor = true;
            // 
            // cbAutoTextInsertSingle
            // 
            this.cbAutoTextInsertSingle.AutoSize = true;
            this.cbAutoTextInsertSingle.AutoSizeHeight = true;
            this.cbAutoTextInsertSingle.Location = new System.Drawing.Point(282, 10);
            this.cbAutoTextInsertSingle.Margin = new System.Windows.Forms.Padding(10, 10, 0, 0);
            this.cbAutoTextInsertSingle.Name = "cbAutoTextInsertSingle";
            this.cbAutoTextInsertSingle.Size = new System.Drawing.Size(174, 17);
            this.cbAutoTextInsertSingle.TabIndex = 2;
            this.cbAutoTextInsertSingle.Text = "nur den Buchungstext einfügen";
            this.cbAutoTextInsertSingle.UseVisualStyleBackColor = true;
            // 
            // cbAutoKontoInsert
            // 
            this.cbAutoKontoInsert.AutoSize = true;
            this.cbAutoKontoInsert.Location = new System.Drawing.Point(94, 32);
            this.cbAutoKontoInsert.Margin = new System.Windows.Forms.Padding(10, 5, 0, 5);
            this.cbAutoKontoInsert.Name = "cbAutoKontoInsert";
            this.cbAutoKontoInsert.Size = new System.Drawing.Size(151, 17);
            this.cbAutoKontoInsert.TabIndex = 3;
            this.cbAutoKontoInsert.Text = "eindeutigem Buchungstext";
            this.cbAutoKontoInsert.UseVisualStyleBackColor = true;
            // 
            // cbAutoTextInsertAlways
            // 
            this.cbAutoTextInsertAlways.AutoSize = true;
            this.extendedTableLayoutPanel5.SetColumnSpan(this.cbAutoTextInsertAlways, 3);
            this.cbAutoTextInsertAlways.Location = new System.Drawing.Point(10, 59);
            this.cbAutoTextInsertAlways.Margin = new System.Windows.Forms.Padding(10, 5, 5, 10);
            this.cbAutoTextInsertAlways.Name = "cbAutoTextInsertAlways";
            this.cbAutoTextInsertAlways.Size = new System.Drawing.Size(261, 17);
            this.cbAutoTextInsertAlways.TabIndex = 4;
            this.cbAutoTextInsertAlways.Text = "Bei Mehrdeutigkeit die Vorlagenauswahl anzeigen";
            this.cbAutoTextInsertAlways.UseVisualStyleBackColor = true;
            // 
            // bindingSource1
            // 
            this.bindingSource1.DataSource = typeof(Torderel.SolvaVel.Presentation.Einstellungen.EinstellungenTextvorlagenController);
            // 
            // EinstellungenTextvorlagenView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.extendedTableLayoutPanel1);
            this.Name = "EinstellungenTextvorlagenView";
            this.Padding = new System.Windows.Forms.Padding(22, 15, 22, 22);
            this.Size = new System.Drawing.Size(553, 352);
            this.Load += new System.EventHandler(this.EinstellungenTextvorlagenViewLoad);
            this.extendedTableLayoutPanel1.ResumeLayout(false);
            this.extendedTableLayoutPanel2.ResumeLayout(false);
            this.extendedTableLayoutPanel2.PerformLayout();
            this.extendedGroupBox3.ResumeLayout(false);
            this.extendedGroupBox3.PerformLayout();
            this.extendedTableLayoutPanel4.ResumeLayout(false);
            this.extendedTableLayoutPanel4.PerformLayout();
            this.extendedGroupBox2.ResumeLayout(false);
            this.extendedGroupBox2.PerformLayout();
            this.extendedTableLayoutPanel3.ResumeLayout(false);
            this.extendedTableLayoutPanel3.PerformLayout();
            this.extendedGroupBox1.ResumeLayout(false);
            this.extendedGroupBox1.PerformLayout();
            this.extendedTableLayoutPanel5.ResumeLayout(false);
            this.extendedTableLayoutPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource bindingSource1;
        private Framework.Windows.Controls.ExtendedTableLayoutPanel extendedTableLayoutPanel1;
        private Framework.Windows.Controls.ExtendedTableLayoutPanel extendedTableLayoutPanel2;
        private Framework.Windows.Controls.ExtendedGroupBox extendedGroupBox3;
        private Framework.Windows.Controls.ExtendedTableLayoutPanel extendedTableLayoutPanel4;
        private System.Windows.Forms.Label extendedLabel2;
        private Framework.Windows.Controls.ExtendedGroupBox extendedGroupBox2;
        private Framework.Windows.Controls.ExtendedTableLayoutPanel extendedTableLayoutPanel3;
        private Framework.Windows.Controls.ExtendedCheckBox cbOverwrite;
        private Framework.Windows.Controls.ExtendedCheckBox cbNopOnLocked;
        private Framework.Windows.Controls.ExtendedCheckBox cbNoOverwriteWithEmpty;
        private Framework.Windows.Controls.ExtendedGroupBox extendedGroupBox1;
        private Framework.Windows.Controls.ExtendedTableLayoutPanel extendedTableLayoutPanel5;
        private Framework.Windows.Controls.ExtendedLabel extendedLabel1;
        private Framework.Windows.Controls.ExtendedCheckBox cbAutoTextInsert;
        private Framework.Windows.Controls.ExtendedCheckBox cbAutoTextInsertSingle;
        private Framework.Windows.Controls.ExtendedCheckBox cbAutoKontoInsert;
        private Framework.Windows.Controls.ExtendedCheckBox cbAutoTextInsertAlways;
    }
}
