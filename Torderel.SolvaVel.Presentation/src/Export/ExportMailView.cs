/*
 * A user control registered as the smart part "ExportMailView", padded by 15 pixels, whose only
 * content is a deck workspace filling it. The workspace's work item and manager are left unset
 * here.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.Windows.Forms;

namespace Torderel.SolvaVel.Presentation.Export
{
    [SmartPart("ExportMailView")]
    public class ExportMailView : UserControl
    {
        private IContainer components;
        private DeckWorkspace dsEmail;

        public ExportMailView()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, not on the finalizer
            // path.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            dsEmail = new DeckWorkspace();
            SuspendLayout();
            // 
            // dsEmail
            // 
            dsEmail.Dock = DockStyle.Fill;
            dsEmail.Location = new Point(15, 15);
            dsEmail.Name = "dsEmail";
            dsEmail.Size = new Size(384, 313);
            dsEmail.TabIndex = 0;
            dsEmail.TabStop = false;
            dsEmail.WorkItem = null;
            dsEmail.WorkspaceManager = null;
            // 
            // ExportMailView
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(dsEmail);
            Name = "ExportMailView";
            Padding = new Padding(15);
            Size = new Size(414, 343);
            ResumeLayout(false);
        }
    }
}
