namespace Torderel.SolvaVel.Presentation
{
    partial class SelectorTextvorlagenView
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
            this.gridTextvorlagen = new Torderel.Framework.Windows.Controls.ExtendedGrid();
            this.grpModus = new System.Windows.Forms.GroupBox();
            this.rbZeile = new System.Windows.Forms.RadioButton();
            this.rbWert = new System.Windows.Forms.RadioButton();
            this.grpOptionen = new System.Windows.Forms.GroupBox();
            this.chkNopOnLocked = new System.Windows.Forms.CheckBox();
            this.chkNoOverwriteWithEmpty = new System.Windows.Forms.CheckBox();
            this.chkOverwriteFields = new System.Windows.Forms.CheckBox();
            this.btOk = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.grpModus.SuspendLayout();
            this.grpOptionen.SuspendLayout();
            this.SuspendLayout();
            // gridTextvorlagen
            this.gridTextvorlagen.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridTextvorlagen.AutoFitStyle = Torderel.Framework.Windows.Controls.AutoFitStyle.ExtendLastColumn;
            this.gridTextvorlagen.Location = new System.Drawing.Point(15, 15);
            this.gridTextvorlagen.Name = "gridTextvorlagen";
            this.gridTextvorlagen.NoDataPrompt = "Es sind keine Textvorlagen vorhanden.";
            this.gridTextvorlagen.Size = new System.Drawing.Size(580, 250);
            this.gridTextvorlagen.TabIndex = 0;
            this.gridTextvorlagen.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GridTextvorlagenKeyDown);
            this.gridTextvorlagen.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.GridTextvorlagenMouseDoubleClick);
            // grpModus
            this.grpModus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.grpModus.Controls.Add(this.rbZeile);
            this.grpModus.Controls.Add(this.rbWert);
            this.grpModus.Location = new System.Drawing.Point(15, 275);
            this.grpModus.Name = "grpModus";
            this.grpModus.Size = new System.Drawing.Size(270, 95);
            this.grpModus.TabIndex = 1;
            this.grpModus.TabStop = false;
            this.grpModus.Text = "Übernahme";
            // rbZeile
            this.rbZeile.AutoSize = true;
            this.rbZeile.Location = new System.Drawing.Point(12, 22);
            this.rbZeile.Name = "rbZeile";
            this.rbZeile.TabIndex = 0;
            this.rbZeile.Text = "Gesamte Textvorlage übernehmen";
            // rbWert
            this.rbWert.AutoSize = true;
            this.rbWert.Location = new System.Drawing.Point(12, 47);
            this.rbWert.Name = "rbWert";
            this.rbWert.TabIndex = 1;
            this.rbWert.Text = "Nur den Wert der Spalte übernehmen";
            // grpOptionen
            this.grpOptionen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.grpOptionen.Controls.Add(this.chkNopOnLocked);
            this.grpOptionen.Controls.Add(this.chkNoOverwriteWithEmpty);
            this.grpOptionen.Controls.Add(this.chkOverwriteFields);
            this.grpOptionen.Location = new System.Drawing.Point(295, 275);
            this.grpOptionen.Name = "grpOptionen";
            this.grpOptionen.Size = new System.Drawing.Size(300, 95);
            this.grpOptionen.TabIndex = 2;
            this.grpOptionen.TabStop = false;
            this.grpOptionen.Text = "Optionen";
            // chkNopOnLocked
            this.chkNopOnLocked.AutoSize = true;
            this.chkNopOnLocked.Location = new System.Drawing.Point(12, 20);
            this.chkNopOnLocked.Name = "chkNopOnLocked";
            this.chkNopOnLocked.TabIndex = 0;
            this.chkNopOnLocked.Text = "Gesperrte Zellen nicht beschreiben";
            // chkNoOverwriteWithEmpty
            this.chkNoOverwriteWithEmpty.AutoSize = true;
            this.chkNoOverwriteWithEmpty.Location = new System.Drawing.Point(12, 44);
            this.chkNoOverwriteWithEmpty.Name = "chkNoOverwriteWithEmpty";
            this.chkNoOverwriteWithEmpty.TabIndex = 1;
            this.chkNoOverwriteWithEmpty.Text = "Werte nicht mit leeren Werten überschreiben";
            // chkOverwriteFields
            this.chkOverwriteFields.AutoSize = true;
            this.chkOverwriteFields.Location = new System.Drawing.Point(12, 68);
            this.chkOverwriteFields.Name = "chkOverwriteFields";
            this.chkOverwriteFields.TabIndex = 2;
            this.chkOverwriteFields.Text = "Gefüllte Zellen überschreiben";
            // btOk
            this.btOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btOk.Location = new System.Drawing.Point(439, 382);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(75, 23);
            this.btOk.TabIndex = 3;
            this.btOk.Text = "OK";
            this.btOk.Click += new System.EventHandler(this.BtOkClick);
            // btCancel
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(520, 382);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 4;
            this.btCancel.Text = "Abbrechen";
            // SelectorTextvorlagenView
            this.AcceptButton = this.btOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(610, 417);
            this.Controls.Add(this.gridTextvorlagen);
            this.Controls.Add(this.grpModus);
            this.Controls.Add(this.grpOptionen);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.btCancel);
            this.MinimizeBox = false;
            this.Name = "SelectorTextvorlagenView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Textvorlage auswählen";
            this.Load += new System.EventHandler(this.SelectorTextvorlagenViewLoad);
            this.Shown += new System.EventHandler(this.SelectorTextvorlagenViewShown);
            this.grpModus.ResumeLayout(false);
            this.grpModus.PerformLayout();
            this.grpOptionen.ResumeLayout(false);
            this.grpOptionen.PerformLayout();
            this.ResumeLayout(false);
        }

        private Torderel.Framework.Windows.Controls.ExtendedGrid gridTextvorlagen;
        private System.Windows.Forms.GroupBox grpModus;
        private System.Windows.Forms.RadioButton rbZeile;
        private System.Windows.Forms.RadioButton rbWert;
        private System.Windows.Forms.GroupBox grpOptionen;
        private System.Windows.Forms.CheckBox chkNopOnLocked;
        private System.Windows.Forms.CheckBox chkNoOverwriteWithEmpty;
        private System.Windows.Forms.CheckBox chkOverwriteFields;
        private System.Windows.Forms.Button btOk;
        private System.Windows.Forms.Button btCancel;
    }
}
