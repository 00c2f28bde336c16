namespace Torderel.SolvaVel.Presentation
{
	partial class StartView
	{
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Komponenten-Designer generierter Code

		private void InitializeComponent()
		{
			this.lblTitel = new System.Windows.Forms.Label();
			this.btNeuanlage = new System.Windows.Forms.Button();
			this.btVerwaltung = new System.Windows.Forms.Button();
			this.btRwDaten = new System.Windows.Forms.Button();
			this.btProtokoll = new System.Windows.Forms.Button();
			this.btSchliessen = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblTitel
			// 
			this.lblTitel.AutoSize = true;
			this.lblTitel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.lblTitel.Location = new System.Drawing.Point(30, 25);
			this.lblTitel.Name = "lblTitel";
			this.lblTitel.TabIndex = 0;
			this.lblTitel.Text = "Kassen- und Warenerfassung";
			// 
			// btNeuanlage
			// 
			this.btNeuanlage.Location = new System.Drawing.Point(30, 80);
			this.btNeuanlage.Name = "btNeuanlage";
			this.btNeuanlage.Size = new System.Drawing.Size(180, 120);
			this.btNeuanlage.TabIndex = 1;
			this.btNeuanlage.Tag = "Main.Neuanlage";
			this.btNeuanlage.Text = "Neuanlage";
			this.btNeuanlage.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btNeuanlage.UseVisualStyleBackColor = true;
			this.btNeuanlage.Click += new System.EventHandler(this.ActionButtonClick);
			// 
			// btVerwaltung
			// 
			this.btVerwaltung.Location = new System.Drawing.Point(230, 80);
			this.btVerwaltung.Name = "btVerwaltung";
			this.btVerwaltung.Size = new System.Drawing.Size(180, 120);
			this.btVerwaltung.TabIndex = 2;
			this.btVerwaltung.Tag = "Main.Verwaltung";
			this.btVerwaltung.Text = "Verwaltung";
			this.btVerwaltung.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btVerwaltung.UseVisualStyleBackColor = true;
			this.btVerwaltung.Click += new System.EventHandler(this.ActionButtonClick);
			// 
			// btRwDaten
			// 
			this.btRwDaten.Location = new System.Drawing.Point(30, 220);
			this.btRwDaten.Name = "btRwDaten";
			this.btRwDaten.Size = new System.Drawing.Size(180, 25);
			this.btRwDaten.TabIndex = 3;
			this.btRwDaten.Tag = "Main.RwDaten";
			this.btRwDaten.Text = "Rechnungswesen-Daten";
			this.btRwDaten.UseVisualStyleBackColor = true;
			this.btRwDaten.Click += new System.EventHandler(this.ActionButtonClick);
			// 
			// btProtokoll
			// 
			this.btProtokoll.Location = new System.Drawing.Point(230, 220);
			this.btProtokoll.Name = "btProtokoll";
			this.btProtokoll.Size = new System.Drawing.Size(180, 25);
			this.btProtokoll.TabIndex = 4;
			this.btProtokoll.Tag = "Settings.Protokoll";
			this.btProtokoll.Text = "Protokoll";
			this.btProtokoll.UseVisualStyleBackColor = true;
			this.btProtokoll.Click += new System.EventHandler(this.ActionButtonClick);
			// 
			// btSchliessen
			// 
			this.btSchliessen.Location = new System.Drawing.Point(330, 280);
			this.btSchliessen.Name = "btSchliessen";
			this.btSchliessen.Size = new System.Drawing.Size(80, 25);
			this.btSchliessen.TabIndex = 5;
			this.btSchliessen.Text = "Schliessen";
			this.btSchliessen.UseVisualStyleBackColor = true;
			// 
			// StartView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblTitel);
			this.Controls.Add(this.btNeuanlage);
			this.Controls.Add(this.btVerwaltung);
			this.Controls.Add(this.btRwDaten);
			this.Controls.Add(this.btProtokoll);
			this.Controls.Add(this.btSchliessen);
			this.Name = "StartView";
			this.Size = new System.Drawing.Size(440, 330);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label lblTitel;
		private System.Windows.Forms.Button btNeuanlage;
		private System.Windows.Forms.Button btVerwaltung;
		private System.Windows.Forms.Button btRwDaten;
		private System.Windows.Forms.Button btProtokoll;
		private System.Windows.Forms.Button btSchliessen;
	}
}
