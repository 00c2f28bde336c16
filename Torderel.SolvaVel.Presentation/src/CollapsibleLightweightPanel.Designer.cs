namespace Torderel.SolvaVel.Presentation
{
    partial class CollapsibleLightweightPanel
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CollapsibleLightweightPanel));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // imageList1
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "SLI_Klappsymbol-lightweight-rechts_16x16.png");
            this.imageList1.Images.SetKeyName(1, "SLI_Klappsymbol-lightweight-unten_16x16.png");
            // CollapsibleLightweightPanel
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CollapsibleLightweightPanel";
            this.Size = new System.Drawing.Size(150, 114);
            this.Load += new System.EventHandler(this.CollapsibleLightweightPanelLoad);
            this.Enter += new System.EventHandler(this.CollapsibleLightweightPanel_Enter);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CollapsibleLightweightPanel_KeyDown);
            this.Leave += new System.EventHandler(this.CollapsibleLightweightPanel_Leave);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ImageList imageList1;
    }
}
