namespace Torderel.SolvaVel.Presentation.Einstellungen
{
	partial class EinstellungenPruefungView
	{
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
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
			this.extendedTableLayoutPanel1 = new Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel();
			this.extendedGroupBox1 = new Torderel.Framework.Windows.Controls.ExtendedGroupBox();
			this.extendedTableLayoutPanel2 = new Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel();
			this.cbDatumPruefen = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			this.cbVormonatZulassen = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			this.cbSortAndCheck = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			this.rbCheckLine = new System.Windows.Forms.RadioButton();
			this.rbCheckMonth = new System.Windows.Forms.RadioButton();
			this.cbAllowDeleteChecked = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			this.cbMinusprüfung = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			this.cbDefinedKostOnly = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			this.cbNumericKostOnly = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			this.extendedTableLayoutPanel1.SuspendLayout();
			this.extendedGroupBox1.SuspendLayout();
			this.extendedTableLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// extendedTableLayoutPanel1
			// 
			this.extendedTableLayoutPanel1.ColumnCount = 1;
			this.extendedTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.extendedTableLayoutPanel1.Controls.Add(this.extendedGroupBox1, 0, 0);
			this.extendedTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.extendedTableLayoutPanel1.Location = new System.Drawing.Point(22, 15);
			this.extendedTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.extendedTableLayoutPanel1.Name = "extendedTableLayoutPanel1";
			this.extendedTableLayoutPanel1.RowCount = 1;
			this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.extendedTableLayoutPanel1.Size = new System.Drawing.Size(460, 251);
			this.extendedTableLayoutPanel1.TabIndex = 0;
			// 
			// extendedGroupBox1
			// 
			this.extendedGroupBox1.Controls.Add(this.extendedTableLayoutPanel2);
			this.extendedGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.extendedGroupBox1.Location = new System.Drawing.Point(3, 3);
			this.extendedGroupBox1.Name = "extendedGroupBox1";
			this.extendedGroupBox1.Size = new System.Drawing.Size(454, 245);
			this.extendedGroupBox1.TabIndex = 0;
			this.extendedGroupBox1.Text = "Prüfungen";
			// 
			// extendedTableLayoutPanel2
			// 
			this.extendedTableLayoutPanel2.ColumnCount = 1;
			this.extendedTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.extendedTableLayoutPanel2.Controls.Add(this.cbDatumPruefen, 0, 0);
			this.extendedTableLayoutPanel2.Controls.Add(this.cbVormonatZulassen, 0, 1);
			this.extendedTableLayoutPanel2.Controls.Add(this.cbSortAndCheck, 0, 2);
			this.extendedTableLayoutPanel2.Controls.Add(this.rbCheckLine, 0, 3);
			this.extendedTableLayoutPanel2.Controls.Add(this.rbCheckMonth, 0, 4);
			this.extendedTableLayoutPanel2.Controls.Add(this.cbAllowDeleteChecked, 0, 5);
			this.extendedTableLayoutPanel2.Controls.Add(this.cbMinusprüfung, 0, 6);
			this.extendedTableLayoutPanel2.Controls.Add(this.cbDefinedKostOnly, 0, 7);
			this.extendedTableLayoutPanel2.Controls.Add(this.cbNumericKostOnly, 0, 8);
			this.extendedTableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.extendedTableLayoutPanel2.Location = new System.Drawing.Point(0, 13);
			this.extendedTableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
			this.extendedTableLayoutPanel2.Name = "extendedTableLayoutPanel2";
			this.extendedTableLayoutPanel2.RowCount = 9;
			this.extendedTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.extendedTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.extendedTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.extendedTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.extendedTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.extendedTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.extendedTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.extendedTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.extendedTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.extendedTableLayoutPanel2.Size = new System.Drawing.Size(454, 232);
			this.extendedTableLayoutPanel2.TabIndex = 0;
			// 
			// cbDatumPruefen
			// 
			this.cbDatumPruefen.AutoSize = true;
			this.cbDatumPruefen.Location = new System.Drawing.Point(0, 0);
			this.cbDatumPruefen.Margin = new System.Windows.Forms.Padding(0);
			this.cbDatumPruefen.Name = "cbDatumPruefen";
			this.cbDatumPruefen.Padding = new System.Windows.Forms.Padding(10, 10, 0, 5);
			this.cbDatumPruefen.Size = new System.Drawing.Size(147, 32);
			this.cbDatumPruefen.TabIndex = 0;
			this.cbDatumPruefen.Text = "Datumsangaben prüfen";
			this.cbDatumPruefen.UseVisualStyleBackColor = true;
			// 
			// cbVormonatZulassen
			// 
			this.cbVormonatZulassen.AutoSize = true;
			this.cbVormonatZulassen.AutoSizeHeight = true;
			this.cbVormonatZulassen.Location = new System.Drawing.Point(0, 32);
			this.cbVormonatZulassen.Margin = new System.Windows.Forms.Padding(0);
			this.cbVormonatZulassen.Name = "cbVormonatZulassen";
			this.cbVormonatZulassen.Padding = new System.Windows.Forms.Padding(30, 0, 0, 5);
			this.cbVormonatZulassen.Size = new System.Drawing.Size(383, 22);
			this.cbVormonatZulassen.TabIndex = 1;
			this.cbVormonatZulassen.Text = "Buchungsvorschläge aus dem Vormonat im aktuellen Monat zulassen";
			this.cbVormonatZulassen.UseVisualStyleBackColor = true;
			// 
			// cbSortAndCheck
			// 
			this.cbSortAndCheck.AutoSize = true;
			this.cbSortAndCheck.AutoSizeHeight = true;
			this.cbSortAndCheck.Location = new System.Drawing.Point(0, 54);
			this.cbSortAndCheck.Margin = new System.Windows.Forms.Padding(0);
			this.cbSortAndCheck.Name = "cbSortAndCheck";
			this.cbSortAndCheck.Padding = new System.Windows.Forms.Padding(10, 0, 0, 5);
			this.cbSortAndCheck.Size = new System.Drawing.Size(359, 22);
			this.cbSortAndCheck.TabIndex = 2;
			this.cbSortAndCheck.Text = "Sortieren und Prüfen nach jedem eingegebenen Buchungsvorschlag";
			this.cbSortAndCheck.UseVisualStyleBackColor = true;
			// 
			// rbCheckLine
			// 
			this.rbCheckLine.AutoSize = true;
			this.rbCheckLine.Location = new System.Drawing.Point(0, 76);
			this.rbCheckLine.Margin = new System.Windows.Forms.Padding(0);
			this.rbCheckLine.Name = "rbCheckLine";
			this.rbCheckLine.Padding = new System.Windows.Forms.Padding(30, 0, 0, 5);
			this.rbCheckLine.Size = new System.Drawing.Size(225, 22);
			this.rbCheckLine.TabIndex = 3;
			this.rbCheckLine.TabStop = true;
			this.rbCheckLine.Text = "Nur die aktuelle Eingabezeile prüfen";
			this.rbCheckLine.UseVisualStyleBackColor = true;
			// 
			// rbCheckMonth
			// 
			this.rbCheckMonth.AutoSize = true;
			this.rbCheckMonth.Location = new System.Drawing.Point(0, 98);
			this.rbCheckMonth.Margin = new System.Windows.Forms.Padding(0);
			this.rbCheckMonth.Name = "rbCheckMonth";
			this.rbCheckMonth.Padding = new System.Windows.Forms.Padding(30, 0, 0, 5);
			this.rbCheckMonth.Size = new System.Drawing.Size(278, 22);
			this.rbCheckMonth.TabIndex = 4;
			this.rbCheckMonth.TabStop = true;
			this.rbCheckMonth.Text = "Alle Eingabezeilen des aktuellen Monats prüfen";
			this.rbCheckMonth.UseVisualStyleBackColor = true;
			// 
			// cbAllowDeleteChecked
			// 
			this.cbAllowDeleteChecked.AutoSize = true;
			this.cbAllowDeleteChecked.AutoSizeHeight = true;
			this.cbAllowDeleteChecked.Location = new System.Drawing.Point(0, 120);
			this.cbAllowDeleteChecked.Margin = new System.Windows.Forms.Padding(0);
			this.cbAllowDeleteChecked.Name = "cbAllowDeleteChecked";
			this.cbAllowDeleteChecked.Padding = new System.Windows.Forms.Padding(10, 0, 0, 5);
			this.cbAllowDeleteChecked.Size = new System.Drawing.Size(441, 22);
			this.cbAllowDeleteChecked.TabIndex = 5;
			this.cbAllowDeleteChecked.Text = "In der Statusspalte als \"Geprüft\" gekennzeichnete Buchungsvorschläge sind löschba" +
				"r";
			this.cbAllowDeleteChecked.UseVisualStyleBackColor = true;
			// 
			// cbMinusprüfung
			// 
			this.cbMinusprüfung.AutoSize = true;
			this.cbMinusprüfung.AutoSizeHeight = true;
			this.cbMinusprüfung.Location = new System.Drawing.Point(0, 142);
			this.cbMinusprüfung.Margin = new System.Windows.Forms.Padding(0);
			this.cbMinusprüfung.Name = "cbMinusprüfung";
			this.cbMinusprüfung.Padding = new System.Windows.Forms.Padding(10, 0, 0, 5);
			this.cbMinusprüfung.Size = new System.Drawing.Size(194, 22);
			this.cbMinusprüfung.TabIndex = 6;
			this.cbMinusprüfung.Text = "Kassenminusprüfung durchführen";
			this.cbMinusprüfung.UseVisualStyleBackColor = true;
			// 
			// cbDefinedKostOnly
			// 
			this.cbDefinedKostOnly.AutoSize = true;
			this.cbDefinedKostOnly.AutoSizeHeight = true;
			this.cbDefinedKostOnly.Location = new System.Drawing.Point(0, 164);
			this.cbDefinedKostOnly.Margin = new System.Windows.Forms.Padding(0);
			this.cbDefinedKostOnly.Name = "cbDefinedKostOnly";
			this.cbDefinedKostOnly.Padding = new System.Windows.Forms.Padding(10, 0, 0, 5);
			this.cbDefinedKostOnly.Size = new System.Drawing.Size(408, 22);
			this.cbDefinedKostOnly.TabIndex = 7;
			this.cbDefinedKostOnly.Text = "Als Kostenstellen sind nur die in den Vorlagen definierten Kostenstellen zulässig" +
				"";
			this.cbDefinedKostOnly.UseVisualStyleBackColor = true;
			// 
			// cbNumericKostOnly
			// 
			this.cbNumericKostOnly.AutoSize = true;
			this.cbNumericKostOnly.AutoSizeHeight = true;
			this.cbNumericKostOnly.Location = new System.Drawing.Point(0, 186);
			this.cbNumericKostOnly.Margin = new System.Windows.Forms.Padding(0);
			this.cbNumericKostOnly.Name = "cbNumericKostOnly";
			this.cbNumericKostOnly.Padding = new System.Windows.Forms.Padding(10, 0, 0, 5);
			this.cbNumericKostOnly.Size = new System.Drawing.Size(220, 22);
			this.cbNumericKostOnly.TabIndex = 8;
			this.cbNumericKostOnly.Text = "Nur numerische Kostenstellen zulassen";
			this.cbNumericKostOnly.UseVisualStyleBackColor = true;
			// 
			// EinstellungenPruefungView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.extendedTableLayoutPanel1);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "EinstellungenPruefungView";
			this.Padding = new System.Windows.Forms.Padding(22, 15, 22, 22);
			this.Size = new System.Drawing.Size(504, 288);
			this.Load += new System.EventHandler(this.EinstellungenPruefungViewLoad);
			this.extendedTableLayoutPanel1.ResumeLayout(false);
			this.extendedGroupBox1.ResumeLayout(false);
			this.extendedTableLayoutPanel2.ResumeLayout(false);
			this.extendedTableLayoutPanel2.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel extendedTableLayoutPanel1;
		private Torderel.Framework.Windows.Controls.ExtendedGroupBox extendedGroupBox1;
		private Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel extendedTableLayoutPanel2;
		private Torderel.Framework.Windows.Controls.ExtendedCheckBox cbDatumPruefen;
		private Torderel.Framework.Windows.Controls.ExtendedCheckBox cbVormonatZulassen;
		private Torderel.Framework.Windows.Controls.ExtendedCheckBox cbSortAndCheck;
		private System.Windows.Forms.RadioButton rbCheckLine;
		private System.Windows.Forms.RadioButton rbCheckMonth;
		private Torderel.Framework.Windows.Controls.ExtendedCheckBox cbAllowDeleteChecked;
		private Torderel.Framework.Windows.Controls.ExtendedCheckBox cbMinusprüfung;
		private Torderel.Framework.Windows.Controls.ExtendedCheckBox cbDefinedKostOnly;
		private Torderel.Framework.Windows.Controls.ExtendedCheckBox cbNumericKostOnly;
	}
}
