/*
 * Shows the Ordnungsbegriff and export path from the controller as read-only text, filled once on
 * Load. The check box writes to Controller.SendEmail on every change.
 */
using System;
using System.Windows.Forms;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;

namespace Torderel.SolvaVel.Presentation.Export
{
    /// <summary>
    /// Summary of an export to an ASCII file, shown in the SummaryView.
    /// </summary>
    [SmartPart("SummaryAsciiView")]
    public partial class SummaryAsciiView : UserControl
    {
        public SummaryAsciiView()
        {
            InitializeComponent();
        }

        [CreateNew]
        [UsedImplicitly]
        public SummaryTorderelFormatController Controller { get; set; }

        private void SummaryAsciiViewLoad(object sender, EventArgs e)
        {
            txtOrdnungsbegriff.Text = Controller.Ordnungsbegriff;
            txtExportpfad.Text = Controller.Exportpfad;
            // If SendEmail is already true, this fires CheckedChanged, which writes the same value
            // back to the controller.
            chkSendEmail.Checked = Controller.SendEmail;
        }

        private void ChkSendEmailCheckedChanged(object sender, EventArgs e)
        {
            Controller.SendEmail = chkSendEmail.Checked;
        }
    }
}
