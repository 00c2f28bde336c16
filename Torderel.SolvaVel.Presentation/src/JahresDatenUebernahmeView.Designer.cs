namespace Torderel.SolvaVel.Presentation
{
	partial class JahresDatenUebernahmeView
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

		#region Vom Windows Form-Designer generierter Code

		private void InitializeComponent()
		{
			this.grpArt = new System.Windows.Forms.GroupBox();
			this.rbJahresuebernahme = new System.Windows.Forms.RadioButton();
			this.rbDatenuebernahme = new System.Windows.Forms.RadioButton();
			this.grpVariante = new System.Windows.Forms.GroupBox();
			this.rbGobd = new System.Windows.Forms.RadioButton();
			this.lblGobd = new System.Windows.Forms.Label();
			this.rbNoGobd = new System.Windows.Forms.RadioButton();
			this.lblNoGobd = new System.Windows.Forms.Label();
			this.lblNotExported = new System.Windows.Forms.Label();
			this.btOk = new System.Windows.Forms.Button();
			this.btAbbrechen = new System.Windows.Forms.Button();
			this.grpArt.SuspendLayout();
			this.grpVariante.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpArt
			// 
			this.grpArt.Controls.Add(this.rbJahresuebernahme);
			this.grpArt.Controls.Add(this.rbDatenuebernahme);
			this.grpArt.Location = new System.Drawing.Point(12, 12);
			this.grpArt.Name = "grpArt";
			this.grpArt.Size = new System.Drawing.Size(460, 75);
			this.grpArt.TabIndex = 0;
			this.grpArt.Text = "Art der Übernahme";
			// 
			// rbJahresuebernahme
			// 
			this.rbJahresuebernahme.AutoSize = true;
			this.rbJahresuebernahme.Location = new System.Drawing.Point(15, 20);
			this.rbJahresuebernahme.Name = "rbJahresuebernahme";
			this.rbJahresuebernahme.TabIndex = 0;
			this.rbJahresuebernahme.Text = "Jahresübernahme (Stammdaten, Texte und Kostenstellen für das neue Wirtschaftsjahr)";
			// 
			// rbDatenuebernahme
			// 
			this.rbDatenuebernahme.AutoSize = true;
			this.rbDatenuebernahme.Location = new System.Drawing.Point(15, 45);
			this.rbDatenuebernahme.Name = "rbDatenuebernahme";
			this.rbDatenuebernahme.TabIndex = 1;
			this.rbDatenuebernahme.Text = "Datenübernahme (zusätzlich alle Buchungen)";
			// 
			// grpVariante
			// 
			this.grpVariante.Controls.Add(this.rbGobd);
			this.grpVariante.Controls.Add(this.lblGobd);
			this.grpVariante.Controls.Add(this.rbNoGobd);
			this.grpVariante.Controls.Add(this.lblNoGobd);
			this.grpVariante.Location = new System.Drawing.Point(12, 95);
			this.grpVariante.Name = "grpVariante";
			this.grpVariante.Size = new System.Drawing.Size(460, 130);
			this.grpVariante.TabIndex = 1;
			this.grpVariante.Text = "Erfassungsvariante der neuen Arbeitsmappe";
			// 
			// rbGobd
			// 
			this.rbGobd.AutoSize = true;
			this.rbGobd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.rbGobd.Location = new System.Drawing.Point(15, 20);
			this.rbGobd.Name = "rbGobd";
			this.rbGobd.TabIndex = 0;
			// 
			// lblGobd
			// 
			this.lblGobd.Location = new System.Drawing.Point(32, 42);
			this.lblGobd.Name = "lblGobd";
			this.lblGobd.Size = new System.Drawing.Size(420, 28);
			// 
			// rbNoGobd
			// 
			this.rbNoGobd.AutoSize = true;
			this.rbNoGobd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.rbNoGobd.Location = new System.Drawing.Point(15, 72);
			this.rbNoGobd.Name = "rbNoGobd";
			this.rbNoGobd.TabIndex = 1;
			// 
			// lblNoGobd
			// 
			this.lblNoGobd.Location = new System.Drawing.Point(32, 94);
			this.lblNoGobd.Name = "lblNoGobd";
			this.lblNoGobd.Size = new System.Drawing.Size(420, 28);
			// 
			// lblNotExported
			// 
			this.lblNotExported.Location = new System.Drawing.Point(12, 232);
			this.lblNotExported.Name = "lblNotExported";
			this.lblNotExported.Size = new System.Drawing.Size(460, 30);
			// 
			// btOk
			// 
			this.btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btOk.Location = new System.Drawing.Point(306, 268);
			this.btOk.Name = "btOk";
			this.btOk.Size = new System.Drawing.Size(80, 23);
			this.btOk.TabIndex = 2;
			this.btOk.Text = "OK";
			this.btOk.UseVisualStyleBackColor = true;
			this.btOk.Click += new System.EventHandler(this.BtOkClick);
			// 
			// btAbbrechen
			// 
			this.btAbbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btAbbrechen.Location = new System.Drawing.Point(392, 268);
			this.btAbbrechen.Name = "btAbbrechen";
			this.btAbbrechen.Size = new System.Drawing.Size(80, 23);
			this.btAbbrechen.TabIndex = 3;
			this.btAbbrechen.Text = "Abbrechen";
			this.btAbbrechen.UseVisualStyleBackColor = true;
			// 
			// JahresDatenUebernahmeView
			// 
			this.AcceptButton = this.btOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btAbbrechen;
			this.ClientSize = new System.Drawing.Size(484, 303);
			this.Controls.Add(this.grpArt);
			this.Controls.Add(this.grpVariante);
			this.Controls.Add(this.lblNotExported);
			this.Controls.Add(this.btOk);
			this.Controls.Add(this.btAbbrechen);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "JahresDatenUebernahmeView";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Jahres- und Datenübernahme";
			this.Load += new System.EventHandler(this.JahresDatenUebernahmeViewLoad);
			this.grpArt.ResumeLayout(false);
			this.grpArt.PerformLayout();
			this.grpVariante.ResumeLayout(false);
			this.grpVariante.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.GroupBox grpArt;
		private System.Windows.Forms.RadioButton rbJahresuebernahme;
		private System.Windows.Forms.RadioButton rbDatenuebernahme;
		private System.Windows.Forms.GroupBox grpVariante;
		private System.Windows.Forms.RadioButton rbGobd;
		private System.Windows.Forms.Label lblGobd;
		private System.Windows.Forms.RadioButton rbNoGobd;
		private System.Windows.Forms.Label lblNoGobd;
		private System.Windows.Forms.Label lblNotExported;
		private System.Windows.Forms.Button btOk;
		private System.Windows.Forms.Button btAbbrechen;
	}
}
