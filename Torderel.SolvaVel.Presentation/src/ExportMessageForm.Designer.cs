namespace Torderel.SolvaVel.Presentation
{
    partial class ExportMessageForm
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
            this.lblInfo = new System.Windows.Forms.Label();
            this.gridMessages = new Torderel.Framework.Windows.Controls.ExtendedGrid();
            this.panelButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btCancel = new System.Windows.Forms.Button();
            this.btOk = new System.Windows.Forms.Button();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblInfo.Location = new System.Drawing.Point(10, 10);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(664, 40);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "Bei der Prüfung der Buchungen wurden folgende Hinweise und Fehler festgestellt. Zeilen mit Fehlern werden nicht exportiert. Möchten Sie den Export fortsetzen?";
            // 
            // gridMessages
            // 
            this.gridMessages.AutoFitStyle = Torderel.Framework.Windows.Controls.AutoFitStyle.ExtendLastColumn;
            this.gridMessages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridMessages.Location = new System.Drawing.Point(10, 50);
            this.gridMessages.Name = "gridMessages";
            this.gridMessages.NoDataPrompt = "Keine Hinweise vorhanden";
            this.gridMessages.Size = new System.Drawing.Size(664, 281);
            this.gridMessages.TabIndex = 1;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btCancel);
            this.panelButtons.Controls.Add(this.btOk);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.panelButtons.Location = new System.Drawing.Point(10, 331);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.panelButtons.Size = new System.Drawing.Size(664, 40);
            this.panelButtons.TabIndex = 2;
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(110, 25);
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "Abbrechen";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // btOk
            // 
            this.btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(110, 25);
            this.btOk.TabIndex = 0;
            this.btOk.Text = "Export fortsetzen";
            this.btOk.UseVisualStyleBackColor = true;
            // 
            // ExportMessageForm
            // 
            this.AcceptButton = this.btOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(684, 381);
            this.Controls.Add(this.gridMessages);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.panelButtons);
            this.MinimizeBox = false;
            this.Name = "ExportMessageForm";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Prüfung der Exportdaten";
            this.Load += new System.EventHandler(this.ExportMessageFormLoad);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblInfo;
        private Torderel.Framework.Windows.Controls.ExtendedGrid gridMessages;
        private System.Windows.Forms.FlowLayoutPanel panelButtons;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Button btOk;
    }
}
