namespace Torderel.SolvaVel.Presentation
{
	partial class Neuanlage2View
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
			this.pnlVarianten = new System.Windows.Forms.FlowLayoutPanel();
			this.grpHinweis = new System.Windows.Forms.GroupBox();
			this.lblGobd = new System.Windows.Forms.Label();
			this.lblFunktionsumfang = new System.Windows.Forms.Label();
			this.grpHinweis.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlVarianten
			// 
			this.pnlVarianten.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlVarianten.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.pnlVarianten.Name = "pnlVarianten";
			this.pnlVarianten.WrapContents = false;
			// 
			// grpHinweis
			// 
			this.grpHinweis.Controls.Add(this.lblFunktionsumfang);
			this.grpHinweis.Controls.Add(this.lblGobd);
			this.grpHinweis.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.grpHinweis.Name = "grpHinweis";
			this.grpHinweis.Padding = new System.Windows.Forms.Padding(8);
			this.grpHinweis.Size = new System.Drawing.Size(570, 110);
			this.grpHinweis.Text = "Hinweis";
			// 
			// lblGobd
			// 
			this.lblGobd.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblGobd.Name = "lblGobd";
			this.lblGobd.Size = new System.Drawing.Size(554, 45);
			// 
			// lblFunktionsumfang
			// 
			this.lblFunktionsumfang.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblFunktionsumfang.Name = "lblFunktionsumfang";
			// 
			// Neuanlage2View
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlVarianten);
			this.Controls.Add(this.grpHinweis);
			this.Name = "Neuanlage2View";
			this.Padding = new System.Windows.Forms.Padding(15);
			this.Size = new System.Drawing.Size(600, 400);
			this.Load += new System.EventHandler(this.Neuanlage2ViewLoad);
			this.grpHinweis.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.FlowLayoutPanel pnlVarianten;
		private System.Windows.Forms.GroupBox grpHinweis;
		private System.Windows.Forms.Label lblGobd;
		private System.Windows.Forms.Label lblFunktionsumfang;
	}
}
