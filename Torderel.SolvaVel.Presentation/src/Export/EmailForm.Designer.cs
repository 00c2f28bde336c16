namespace Torderel.SolvaVel.Presentation.Export
{
    partial class EmailForm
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
            this.exportMailView = new Torderel.SolvaVel.Presentation.Export.ExportMailView();
            this.panelButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btCancel = new System.Windows.Forms.Button();
            this.btSend = new System.Windows.Forms.Button();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // exportMailView
            // 
            this.exportMailView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exportMailView.Location = new System.Drawing.Point(0, 0);
            this.exportMailView.Name = "exportMailView";
            this.exportMailView.Size = new System.Drawing.Size(528, 376);
            this.exportMailView.TabIndex = 0;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btCancel);
            this.panelButtons.Controls.Add(this.btSend);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.panelButtons.Location = new System.Drawing.Point(0, 376);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Padding = new System.Windows.Forms.Padding(10, 6, 10, 0);
            this.panelButtons.Size = new System.Drawing.Size(528, 40);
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
            // btSend
            // 
            this.btSend.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btSend.Name = "btSend";
            this.btSend.Size = new System.Drawing.Size(90, 25);
            this.btSend.TabIndex = 0;
            this.btSend.Text = "Senden";
            this.btSend.UseVisualStyleBackColor = true;
            // 
            // EmailForm
            // 
            this.AcceptButton = this.btSend;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(528, 416);
            this.Controls.Add(this.exportMailView);
            this.Controls.Add(this.panelButtons);
            this.MinimizeBox = false;
            this.Name = "EmailForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Exportdateien per E-Mail versenden";
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Torderel.SolvaVel.Presentation.Export.ExportMailView exportMailView;
        private System.Windows.Forms.FlowLayoutPanel panelButtons;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Button btSend;
    }
}
