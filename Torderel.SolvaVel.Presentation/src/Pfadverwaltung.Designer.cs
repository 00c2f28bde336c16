namespace Torderel.SolvaVel.Presentation
{
	partial class Pfadverwaltung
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
			this.components = new System.ComponentModel.Container();
			this.windowSmartPartInfo1 = new Torderel.Framework.Windows.Forms.WindowSmartPartInfo();
			this.infoProvider = new Torderel.Framework.PresentationModel.SmartParts.SmartPartInfoProvider();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.listPfade = new System.Windows.Forms.ListView();
			this.txtPfad = new System.Windows.Forms.TextBox();
			this.btDurchsuchen = new System.Windows.Forms.Button();
			this.btHinzufuegen = new System.Windows.Forms.Button();
			this.btAktivieren = new System.Windows.Forms.Button();
			this.btLoeschen = new System.Windows.Forms.Button();
			this.btSchliessen = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// windowSmartPartInfo1
			// 
			this.windowSmartPartInfo1.CancelButton = this.btSchliessen;
			this.windowSmartPartInfo1.MaximizeBox = false;
			this.windowSmartPartInfo1.MinimizeBox = false;
			this.windowSmartPartInfo1.Modal = true;
			this.windowSmartPartInfo1.ShowIcon = false;
			this.windowSmartPartInfo1.ShowInTaskbar = false;
			this.windowSmartPartInfo1.Title = "Datenpfade verwalten";
			this.infoProvider.Items.Add(this.windowSmartPartInfo1);
			// 
			// listPfade
			// 
			this.listPfade.HideSelection = false;
			this.listPfade.Location = new System.Drawing.Point(12, 12);
			this.listPfade.MultiSelect = false;
			this.listPfade.Name = "listPfade";
			this.listPfade.Size = new System.Drawing.Size(420, 200);
			this.listPfade.SmallImageList = this.imageList;
			this.listPfade.TabIndex = 0;
			this.listPfade.View = System.Windows.Forms.View.List;
			// 
			// txtPfad
			// 
			this.txtPfad.Location = new System.Drawing.Point(12, 222);
			this.txtPfad.Name = "txtPfad";
			this.txtPfad.Size = new System.Drawing.Size(385, 20);
			this.txtPfad.TabIndex = 1;
			// 
			// btDurchsuchen
			// 
			this.btDurchsuchen.Location = new System.Drawing.Point(403, 220);
			this.btDurchsuchen.Name = "btDurchsuchen";
			this.btDurchsuchen.Size = new System.Drawing.Size(29, 23);
			this.btDurchsuchen.TabIndex = 2;
			this.btDurchsuchen.Text = "...";
			this.btDurchsuchen.UseVisualStyleBackColor = true;
			this.btDurchsuchen.Click += new System.EventHandler(this.BtDurchsuchenClick);
			// 
			// btHinzufuegen
			// 
			this.btHinzufuegen.Location = new System.Drawing.Point(442, 220);
			this.btHinzufuegen.Name = "btHinzufuegen";
			this.btHinzufuegen.Size = new System.Drawing.Size(90, 23);
			this.btHinzufuegen.TabIndex = 3;
			this.btHinzufuegen.Text = "Hinzufügen";
			this.btHinzufuegen.UseVisualStyleBackColor = true;
			this.btHinzufuegen.Click += new System.EventHandler(this.BtHinzufuegenClick);
			// 
			// btAktivieren
			// 
			this.btAktivieren.Location = new System.Drawing.Point(442, 12);
			this.btAktivieren.Name = "btAktivieren";
			this.btAktivieren.Size = new System.Drawing.Size(90, 23);
			this.btAktivieren.TabIndex = 4;
			this.btAktivieren.Text = "Aktivieren";
			this.btAktivieren.UseVisualStyleBackColor = true;
			this.btAktivieren.Click += new System.EventHandler(this.BtAktivierenClick);
			// 
			// btLoeschen
			// 
			this.btLoeschen.Location = new System.Drawing.Point(442, 41);
			this.btLoeschen.Name = "btLoeschen";
			this.btLoeschen.Size = new System.Drawing.Size(90, 23);
			this.btLoeschen.TabIndex = 5;
			this.btLoeschen.Text = "Löschen";
			this.btLoeschen.UseVisualStyleBackColor = true;
			this.btLoeschen.Click += new System.EventHandler(this.BtLoeschenClick);
			// 
			// btSchliessen
			// 
			this.btSchliessen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btSchliessen.Location = new System.Drawing.Point(442, 260);
			this.btSchliessen.Name = "btSchliessen";
			this.btSchliessen.Size = new System.Drawing.Size(90, 23);
			this.btSchliessen.TabIndex = 6;
			this.btSchliessen.Text = "Schließen";
			this.btSchliessen.UseVisualStyleBackColor = true;
			// 
			// Pfadverwaltung
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.listPfade);
			this.Controls.Add(this.txtPfad);
			this.Controls.Add(this.btDurchsuchen);
			this.Controls.Add(this.btHinzufuegen);
			this.Controls.Add(this.btAktivieren);
			this.Controls.Add(this.btLoeschen);
			this.Controls.Add(this.btSchliessen);
			this.Name = "Pfadverwaltung";
			this.Size = new System.Drawing.Size(545, 295);
			this.Load += new System.EventHandler(this.PfadverwaltungLoad);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private Torderel.Framework.Windows.Forms.WindowSmartPartInfo windowSmartPartInfo1;
		private Torderel.Framework.PresentationModel.SmartParts.SmartPartInfoProvider infoProvider;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.ListView listPfade;
		private System.Windows.Forms.TextBox txtPfad;
		private System.Windows.Forms.Button btDurchsuchen;
		private System.Windows.Forms.Button btHinzufuegen;
		private System.Windows.Forms.Button btAktivieren;
		private System.Windows.Forms.Button btLoeschen;
		private System.Windows.Forms.Button btSchliessen;
	}
}
