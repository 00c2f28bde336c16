namespace Torderel.SolvaVel.Presentation
{
	partial class VerwaltungView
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
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.listPfade = new System.Windows.Forms.ListView();
			this.gridDateien = new System.Windows.Forms.DataGridView();
			this.lblHinweis = new System.Windows.Forms.Label();
			this.pnlButtons = new System.Windows.Forms.FlowLayoutPanel();
			this.btOeffnen = new System.Windows.Forms.Button();
			this.btUebernahme = new System.Windows.Forms.Button();
			this.btLoeschen = new System.Windows.Forms.Button();
			this.btVerwalten = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.gridDateien)).BeginInit();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// listPfade
			// 
			this.listPfade.Dock = System.Windows.Forms.DockStyle.Left;
			this.listPfade.HideSelection = false;
			this.listPfade.MultiSelect = false;
			this.listPfade.Name = "listPfade";
			this.listPfade.Size = new System.Drawing.Size(260, 400);
			this.listPfade.SmallImageList = this.imageList;
			this.listPfade.TabIndex = 0;
			this.listPfade.View = System.Windows.Forms.View.List;
			this.listPfade.SelectedIndexChanged += new System.EventHandler(this.ListPfadeSelectedIndexChanged);
			// 
			// gridDateien
			// 
			this.gridDateien.AllowUserToAddRows = false;
			this.gridDateien.AllowUserToDeleteRows = false;
			this.gridDateien.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.gridDateien.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridDateien.Name = "gridDateien";
			this.gridDateien.ReadOnly = true;
			this.gridDateien.RowHeadersVisible = false;
			this.gridDateien.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.gridDateien.TabIndex = 1;
			this.gridDateien.SelectionChanged += new System.EventHandler(this.GridDateienSelectionChanged);
			// 
			// lblHinweis
			// 
			this.lblHinweis.AutoSize = true;
			this.lblHinweis.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblHinweis.Name = "lblHinweis";
			// 
			// pnlButtons
			// 
			this.pnlButtons.AutoSize = true;
			this.pnlButtons.Controls.Add(this.btOeffnen);
			this.pnlButtons.Controls.Add(this.btUebernahme);
			this.pnlButtons.Controls.Add(this.btLoeschen);
			this.pnlButtons.Controls.Add(this.btVerwalten);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			// 
			// btOeffnen
			// 
			this.btOeffnen.AutoSize = true;
			this.btOeffnen.Name = "btOeffnen";
			this.btOeffnen.TabIndex = 2;
			this.btOeffnen.Text = "Öffnen";
			this.btOeffnen.UseVisualStyleBackColor = true;
			// 
			// btUebernahme
			// 
			this.btUebernahme.AutoSize = true;
			this.btUebernahme.Name = "btUebernahme";
			this.btUebernahme.TabIndex = 3;
			this.btUebernahme.Text = "Übernahme";
			this.btUebernahme.UseVisualStyleBackColor = true;
			// 
			// btLoeschen
			// 
			this.btLoeschen.AutoSize = true;
			this.btLoeschen.Name = "btLoeschen";
			this.btLoeschen.TabIndex = 4;
			this.btLoeschen.Text = "Löschen";
			this.btLoeschen.UseVisualStyleBackColor = true;
			// 
			// btVerwalten
			// 
			this.btVerwalten.AutoSize = true;
			this.btVerwalten.Name = "btVerwalten";
			this.btVerwalten.TabIndex = 5;
			this.btVerwalten.Text = "Datenpfade verwalten";
			this.btVerwalten.UseVisualStyleBackColor = true;
			// 
			// VerwaltungView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gridDateien);
			this.Controls.Add(this.listPfade);
			this.Controls.Add(this.lblHinweis);
			this.Controls.Add(this.pnlButtons);
			this.Name = "VerwaltungView";
			this.Padding = new System.Windows.Forms.Padding(10);
			this.Size = new System.Drawing.Size(780, 460);
			this.Load += new System.EventHandler(this.VerwaltungViewLoad);
			((System.ComponentModel.ISupportInitialize)(this.gridDateien)).EndInit();
			this.pnlButtons.ResumeLayout(false);
			this.pnlButtons.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.ListView listPfade;
		private System.Windows.Forms.DataGridView gridDateien;
		private System.Windows.Forms.Label lblHinweis;
		private System.Windows.Forms.FlowLayoutPanel pnlButtons;
		private System.Windows.Forms.Button btOeffnen;
		private System.Windows.Forms.Button btUebernahme;
		private System.Windows.Forms.Button btLoeschen;
		private System.Windows.Forms.Button btVerwalten;
	}
}
