namespace Torderel.SolvaVel.Presentation
{
    partial class StammdatenView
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
            this.windowSmartPartInfo1 = new Torderel.Framework.Windows.Forms.WindowSmartPartInfo();
            this.infoProvider = new Torderel.Framework.PresentationModel.SmartParts.SmartPartInfoProvider();
            this.SuspendLayout();
            // windowSmartPartInfo1
            this.windowSmartPartInfo1.AcceptButton = null;
            this.windowSmartPartInfo1.CancelButton = null;
            this.windowSmartPartInfo1.Description = "";
            this.windowSmartPartInfo1.Modal = true;
            this.windowSmartPartInfo1.Title = "";
            // infoProvider
            this.infoProvider.Items.Add(this.windowSmartPartInfo1);
            // StammdatenView
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(559, 365);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StammdatenView";
            this.ShowIcon = false;
            this.Text = "Stammdaten ändern";
            this.ResumeLayout(false);
        }

        #endregion

        private Torderel.Framework.Windows.Forms.WindowSmartPartInfo windowSmartPartInfo1;
        private Torderel.Framework.PresentationModel.SmartParts.SmartPartInfoProvider infoProvider;
    }
}
