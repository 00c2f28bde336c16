namespace Torderel.SolvaVel.Presentation
{
	partial class NeuDetailsControl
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
			this.picture = new System.Windows.Forms.PictureBox();
			this.rbCaption = new System.Windows.Forms.RadioButton();
			this.lblHeader = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.picture)).BeginInit();
			this.SuspendLayout();
			// 
			// picture
			// 
			this.picture.Location = new System.Drawing.Point(5, 8);
			this.picture.Name = "picture";
			this.picture.Size = new System.Drawing.Size(32, 32);
			this.picture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picture.TabStop = false;
			this.picture.Click += new System.EventHandler(this.DetailsClick);
			// 
			// rbCaption
			// 
			this.rbCaption.AutoSize = true;
			this.rbCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.rbCaption.Location = new System.Drawing.Point(45, 5);
			this.rbCaption.Name = "rbCaption";
			this.rbCaption.TabIndex = 0;
			this.rbCaption.CheckedChanged += new System.EventHandler(this.RbCaptionCheckedChanged);
			// 
			// lblHeader
			// 
			this.lblHeader.Location = new System.Drawing.Point(62, 27);
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new System.Drawing.Size(480, 30);
			this.lblHeader.Click += new System.EventHandler(this.DetailsClick);
			// 
			// NeuDetailsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.picture);
			this.Controls.Add(this.rbCaption);
			this.Controls.Add(this.lblHeader);
			this.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.Size = new System.Drawing.Size(550, 60);
			((System.ComponentModel.ISupportInitialize)(this.picture)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.PictureBox picture;
		private System.Windows.Forms.RadioButton rbCaption;
		private System.Windows.Forms.Label lblHeader;
	}
}
