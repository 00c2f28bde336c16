namespace Torderel.SolvaVel.Presentation.Einstellungen
{
	partial class EinstellungenEMailView
	{
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private Torderel.Framework.Windows.Controls.ExtendedGroupBox extendedGroupBox1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private Torderel.Framework.Windows.Controls.ExtendedCheckBox cbAktiv;
		private System.Windows.Forms.Button btUebernehmen;
		private Torderel.Framework.Windows.Controls.ExtendedGrid extendedGrid1;
        private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnDeleteKanzlei;
		private Torderel.Framework.Windows.Controls.ExtendedLinkLabel linkLabelAdd;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox extendedTextBox1;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox extendedTextBox3;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox extendedTextBox2;
		private Torderel.Framework.Windows.Controls.ExtendedTextBox extendedTextBox4;
	    private System.Windows.Forms.BindingSource bindingSourceGrid;
	    private System.Windows.Forms.BindingSource bindingSourceEMailController;

		/// <summary>
		/// Eine verwendete Ressource bereinigen.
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EinstellungenEMailView));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.extendedGroupBox1 = new Torderel.Framework.Windows.Controls.ExtendedGroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.extendedTextBox3 = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.extendedTextBox2 = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.btUebernehmen = new System.Windows.Forms.Button();
            this.extendedTextBox4 = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.cbAktiv = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
            this.extendedTextBox1 = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.extendedGrid1 = new Torderel.Framework.Windows.Controls.ExtendedGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnDeleteKanzlei = new System.Windows.Forms.Button();
            this.linkLabelAdd = new Torderel.Framework.Windows.Controls.ExtendedLinkLabel();
            this.bindingSourceEMailController = new System.Windows.Forms.BindingSource(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.extendedGroupBox1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceEMailController)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.extendedGroupBox1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.extendedGrid1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.linkLabelAdd, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(22, 15);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(504, 480);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // extendedGroupBox1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.extendedGroupBox1, 3);
            this.extendedGroupBox1.Controls.Add(this.tableLayoutPanel2);
            this.extendedGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extendedGroupBox1.Location = new System.Drawing.Point(0, 138);
            this.extendedGroupBox1.Margin = new System.Windows.Forms.Padding(0);
            this.extendedGroupBox1.MinimumSize = new System.Drawing.Size(300, 200);
            this.extendedGroupBox1.Name = "extendedGroupBox1";
            this.extendedGroupBox1.Size = new System.Drawing.Size(504, 342);
            this.extendedGroupBox1.TabIndex = 3;
            this.extendedGroupBox1.Text = "Details";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.extendedTextBox3, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.extendedTextBox2, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.btUebernehmen, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this.extendedTextBox4, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.cbAktiv, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.extendedTextBox1, 0, 4);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 13);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 6;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(504, 329);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // extendedTextBox3
            // 
            this.extendedTextBox3.Caption = "Kopie an:";
            this.extendedTextBox3.CaptionWidth = 46;
            this.extendedTextBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extendedTextBox3.Location = new System.Drawing.Point(10, 77);
            this.extendedTextBox3.Margin = new System.Windows.Forms.Padding(10, 5, 5, 0);
            this.extendedTextBox3.Name = "extendedTextBox3";
            this.extendedTextBox3.Size = new System.Drawing.Size(489, 40);
            this.extendedTextBox3.TabIndex = 9;
            this.extendedTextBox3.Text = "extendedTextBox3";
            // 
            // extendedTextBox2
            // 
            this.extendedTextBox2.Caption = "Empfänger:";
            this.extendedTextBox2.CaptionWidth = 46;
            this.extendedTextBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extendedTextBox2.Location = new System.Drawing.Point(10, 32);
            this.extendedTextBox2.Margin = new System.Windows.Forms.Padding(10, 5, 5, 0);
            this.extendedTextBox2.Name = "extendedTextBox2";
            this.extendedTextBox2.Size = new System.Drawing.Size(489, 40);
            this.extendedTextBox2.TabIndex = 8;
            this.extendedTextBox2.Load += new System.EventHandler(this.ExtendedTextBox2Load);
            // 
            // btUebernehmen
            // 
            this.btUebernehmen.AutoSize = true;
            this.btUebernehmen.Location = new System.Drawing.Point(10, 304);
            this.btUebernehmen.Margin = new System.Windows.Forms.Padding(10, 5, 0, 0);
            this.btUebernehmen.Name = "btUebernehmen";
            this.btUebernehmen.Size = new System.Drawing.Size(126, 25);
            this.btUebernehmen.TabIndex = 6;
            this.btUebernehmen.Text = "Daten übernehmen";
            this.btUebernehmen.UseVisualStyleBackColor = true;
            this.btUebernehmen.Click += new System.EventHandler(this.BtUebernehmenClick);
            // 
            // extendedTextBox4
            // 
            this.extendedTextBox4.Caption = "Betreff:";
            this.extendedTextBox4.CaptionWidth = 46;
            this.extendedTextBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extendedTextBox4.Location = new System.Drawing.Point(10, 122);
            this.extendedTextBox4.Margin = new System.Windows.Forms.Padding(10, 5, 5, 0);
            this.extendedTextBox4.Multiline = true;
            this.extendedTextBox4.Name = "extendedTextBox4";
            this.extendedTextBox4.Size = new System.Drawing.Size(489, 40);
            this.extendedTextBox4.TabIndex = 10;
            this.extendedTextBox4.Text = "extendedTextBox4";
            // 
            // cbAktiv
            // 
            this.cbAktiv.AutoSize = true;
            this.cbAktiv.Location = new System.Drawing.Point(10, 10);
            this.cbAktiv.Margin = new System.Windows.Forms.Padding(10, 10, 0, 0);
            this.cbAktiv.Name = "cbAktiv";
            this.cbAktiv.Size = new System.Drawing.Size(120, 17);
            this.cbAktiv.TabIndex = 0;
            this.cbAktiv.Text = "Aktive E-Mail-Daten";
            this.cbAktiv.UseVisualStyleBackColor = true;
            this.cbAktiv.CheckedChanged += new System.EventHandler(this.CbAktivCheckedChanged);
            // 
            // extendedTextBox1
            // 
            this.extendedTextBox1.Caption = "Nachricht:";
            this.extendedTextBox1.CaptionWidth = 46;
            this.extendedTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extendedTextBox1.Location = new System.Drawing.Point(10, 167);
            this.extendedTextBox1.Margin = new System.Windows.Forms.Padding(10, 5, 5, 0);
            this.extendedTextBox1.MinimumSize = new System.Drawing.Size(0, 40);
            this.extendedTextBox1.Multiline = true;
            this.extendedTextBox1.Name = "extendedTextBox1";
            this.extendedTextBox1.Size = new System.Drawing.Size(489, 132);
            this.extendedTextBox1.TabIndex = 11;
            this.extendedTextBox1.Text = "extendedTextBox1";
            // 
            // extendedGrid1
            // 
            this.extendedGrid1.ActiveCell = null;
            this.extendedGrid1.ActiveRow = null;
            this.extendedGrid1.AlphaNumericComparisonMode = Torderel.Framework.Windows.Controls.AlphaNumericComparisonMode.Default;
            this.extendedGrid1.AutoScroll = true;
            this.extendedGrid1.BodyContextMenuKey = null;
            this.extendedGrid1.CalcFrequency = Torderel.Framework.Windows.Controls.CalcFrequency.Default;
            this.tableLayoutPanel1.SetColumnSpan(this.extendedGrid1, 3);
            this.extendedGrid1.CommandBarHost = null;
            this.extendedGrid1.DefaultSettings = null;
            this.extendedGrid1.DefaultSettingsContextKey = null;
            this.extendedGrid1.DeferredCalculationsEnabled = false;
            this.extendedGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extendedGrid1.GotoSearchStrategy = null;
            this.extendedGrid1.GridSettingsChanged = false;
            this.extendedGrid1.GroupByRowContextMenuKey = null;
            this.extendedGrid1.HeaderContextMenuKey = null;
            this.extendedGrid1.InputDataPrompt = "Bitte geben Sie ein Filterkriterium ein.";
            this.extendedGrid1.Key = null;
            this.extendedGrid1.Location = new System.Drawing.Point(0, 28);
            this.extendedGrid1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.extendedGrid1.MinimumSize = new System.Drawing.Size(300, 80);
            this.extendedGrid1.Name = "extendedGrid1";
            this.extendedGrid1.NoDataPrompt = "Keine Daten vorhanden";
            this.extendedGrid1.OwnerWorkItem = null;
            this.extendedGrid1.PrintTorderelIcon = false;
            this.extendedGrid1.PrintFooter = false;
            this.extendedGrid1.PrintHeader = false;
            this.extendedGrid1.PrintOrientationLandscape = false;
            this.extendedGrid1.ResetColumnCaption = true;
            this.extendedGrid1.SelectedValue = null;
            this.extendedGrid1.SimpleSearchProvider = null;
            this.extendedGrid1.Size = new System.Drawing.Size(504, 100);
            this.extendedGrid1.TabIndex = 2;
            this.extendedGrid1.UniversalLayoutGridSettings = null;
            this.extendedGrid1.UniversalLayoutGridSettingsContext = null;
            this.extendedGrid1.UseCalcManager = false;
            this.extendedGrid1.UseDefaultColors = true;
            this.extendedGrid1.ValueMember = null;
            this.extendedGrid1.SelectionChanged += new System.EventHandler<Torderel.Framework.Windows.Controls.SelectionChangedEventArgs>(this.ExtendedGrid1SelectionChanged);
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel1.Controls.Add(this.btnDeleteKanzlei);
            this.panel1.Location = new System.Drawing.Point(480, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(24, 23);
            this.panel1.TabIndex = 1;
            // 
            // btnDeleteKanzlei
            // 
            this.btnDeleteKanzlei.AllowDrop = true;
            this.btnDeleteKanzlei.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteKanzlei.Image")));
            this.btnDeleteKanzlei.Location = new System.Drawing.Point(0, 0);
            this.btnDeleteKanzlei.Margin = new System.Windows.Forms.Padding(0);
            this.btnDeleteKanzlei.Name = "btnDeleteKanzlei";
            this.btnDeleteKanzlei.Size = new System.Drawing.Size(24, 23);
            this.btnDeleteKanzlei.TabIndex = 0;
            this.btnDeleteKanzlei.UseVisualStyleBackColor = true;
            this.btnDeleteKanzlei.Click += new System.EventHandler(this.BtnDeleteKanzleiClick);
            // 
            // linkLabelAdd
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.linkLabelAdd, 2);
            this.linkLabelAdd.DefaultImageType = Torderel.Framework.Windows.Controls.DefaultImageType.Help;
            this.linkLabelAdd.HintContent = null;
            this.linkLabelAdd.Location = new System.Drawing.Point(3, 3);
            this.linkLabelAdd.Name = "linkLabelAdd";
            this.linkLabelAdd.Size = new System.Drawing.Size(174, 17);
            this.linkLabelAdd.TabIndex = 0;
            this.linkLabelAdd.TextContent = "E-Mail-Daten hinzufügen";
            this.linkLabelAdd.TextContentActivatedFont = new System.Drawing.Font("Microsoft Sans Serif", 7.932204F, System.Drawing.FontStyle.Bold);
            this.linkLabelAdd.TextContentActivatedHoverFont = new System.Drawing.Font("Microsoft Sans Serif", 7.932204F, System.Drawing.FontStyle.Bold);
            this.linkLabelAdd.TextContentFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelAdd.TextContentForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(15)))), ((int)(((byte)(15)))));
            this.linkLabelAdd.TextContentHoverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(15)))), ((int)(((byte)(15)))));
            this.linkLabelAdd.UseDefaultImageContent = true;
            this.linkLabelAdd.LinkClicked += new System.EventHandler(this.LinkLabelAddLinkClicked);
            // 
            // EinstellungenEMailView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "EinstellungenEMailView";
            this.Padding = new System.Windows.Forms.Padding(22, 15, 22, 22);
            this.Size = new System.Drawing.Size(548, 517);
            this.Load += new System.EventHandler(this.EinstellungenEMailViewLoad);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.extendedGroupBox1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceEMailController)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
