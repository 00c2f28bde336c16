namespace Torderel.SolvaVel.Presentation
{
    partial class SelectorKostenstellenView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gridKostenstellen = new Torderel.Framework.Windows.Controls.ExtendedGrid();
            this.btOk = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // gridKostenstellen
            this.gridKostenstellen.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridKostenstellen.AutoFitStyle = Torderel.Framework.Windows.Controls.AutoFitStyle.ExtendLastColumn;
            this.gridKostenstellen.Location = new System.Drawing.Point(15, 15);
            this.gridKostenstellen.Name = "gridKostenstellen";
            this.gridKostenstellen.NoDataPrompt = "Es sind keine Kostenstellen vorhanden.";
            this.gridKostenstellen.Size = new System.Drawing.Size(420, 260);
            this.gridKostenstellen.TabIndex = 0;
            this.gridKostenstellen.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GridKostenstellenKeyDown);
            this.gridKostenstellen.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.GridKostenstellenMouseDoubleClick);
            // btOk
            this.btOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btOk.Location = new System.Drawing.Point(279, 287);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(75, 23);
            this.btOk.TabIndex = 1;
            this.btOk.Text = "OK";
            this.btOk.Click += new System.EventHandler(this.BtOkClick);
            // btCancel
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(360, 287);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 2;
            this.btCancel.Text = "Abbrechen";
            // SelectorKostenstellenView
            this.AcceptButton = this.btOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(450, 322);
            this.Controls.Add(this.gridKostenstellen);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.btCancel);
            this.MinimizeBox = false;
            this.Name = "SelectorKostenstellenView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Kostenstelle auswählen";
            this.Load += new System.EventHandler(this.SelectorKostenstellenViewLoad);
            this.Shown += new System.EventHandler(this.SelectorKostenstellenViewShown);
            this.ResumeLayout(false);
        }

        private Torderel.Framework.Windows.Controls.ExtendedGrid gridKostenstellen;
        private System.Windows.Forms.Button btOk;
        private System.Windows.Forms.Button btCancel;
    }
}
