namespace Torderel.SolvaVel.Presentation.Export
{
    partial class EMailSelectorForm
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

        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponent()
        {
            this.gridEMails = new Torderel.Framework.Windows.Controls.ExtendedGrid();
            this.panelButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btCancel = new System.Windows.Forms.Button();
            this.btOk = new System.Windows.Forms.Button();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridEMails
            // 
            this.gridEMails.AutoFitStyle = Torderel.Framework.Windows.Controls.AutoFitStyle.ExtendLastColumn;
            this.gridEMails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEMails.Location = new System.Drawing.Point(10, 10);
            this.gridEMails.Name = "gridEMails";
            this.gridEMails.NoDataPrompt = "Keine E-Mail-Vorlagen vorhanden";
            this.gridEMails.Size = new System.Drawing.Size(524, 251);
            this.gridEMails.TabIndex = 0;
            this.gridEMails.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.GridEMailsMouseDoubleClick);
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btCancel);
            this.panelButtons.Controls.Add(this.btOk);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.panelButtons.Location = new System.Drawing.Point(10, 261);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.panelButtons.Size = new System.Drawing.Size(524, 40);
            this.panelButtons.TabIndex = 1;
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(90, 25);
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "Abbrechen";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // btOk
            // 
            this.btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(90, 25);
            this.btOk.TabIndex = 0;
            this.btOk.Text = "Übernehmen";
            this.btOk.UseVisualStyleBackColor = true;
            this.btOk.Click += new System.EventHandler(this.BtOkClick);
            // 
            // EMailSelectorForm
            // 
            this.AcceptButton = this.btOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(544, 311);
            this.Controls.Add(this.gridEMails);
            this.Controls.Add(this.panelButtons);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EMailSelectorForm";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "E-Mail-Vorlage auswählen";
            this.Load += new System.EventHandler(this.EMailSelectorFormLoad);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Torderel.Framework.Windows.Controls.ExtendedGrid gridEMails;
        private System.Windows.Forms.FlowLayoutPanel panelButtons;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Button btOk;
    }
}
