/*
 * Shows a read-only summary of a TORDEREL-format or XML export. On Load it copies the controller's
 * texts into captioned rows and hides the rows the controller marks as not applying. Its only
 * input is the e-mail check box, whose change handler writes the choice straight back to the
 * controller's SendEmail.
 */
using System;
using System.Windows.Forms;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;

namespace Torderel.SolvaVel.Presentation.Export
{
    /// <summary>
    /// Summary of an export in the TORDEREL format or as XML, shown in the SummaryView. The rows of the
    /// GoBD report appear only when the summary names its folder (GoBD support).
    /// </summary>
    [SmartPart("SummaryTorderelFormatView")]
    public partial class SummaryTorderelFormatView : UserControl
    {
        public SummaryTorderelFormatView()
        {
            InitializeComponent();
        }

        [CreateNew]
        [UsedImplicitly]
        public SummaryTorderelFormatController Controller { get; set; }

        private void SummaryTorderelFormatViewLoad(object sender, EventArgs e)
        {
            txtOrdnungsbegriff.Text = Controller.Ordnungsbegriff;
            txtSachkontenlaenge.Text = Controller.Sachkontenlaenge;
            // This overrides the designer caption, so a MonthLabel of "Monat" shows as "Monat:".
            txtMonate.Caption = Controller.MonthLabel + ":";
            txtMonate.Text = Controller.Monate;
            txtVerrechnung.Text = Controller.Verrechnung;
            txtFestschreibekennung.Text = Controller.Festschreibekennung;
            txtFestschreibekennung.Visible = Controller.ShowFestschreibekennung;
            txtExportpfad.Text = Controller.Exportpfad;
            txtAutobericht.Text = Controller.Autobericht;
            // A null Autobericht hides both the report-folder row and the GoBD-report row, while
            // an empty string still shows both.
            txtAutobericht.Visible = txtCreateGobd.Visible = Controller.Autobericht != null;
            txtJoin.Text = Controller.Join;
            txtJoin.Visible = Controller.ShowJoin;
            txtCreateGobd.Text = Controller.CreateGobd;
            // Setting Checked can raise CheckedChanged, which writes the same value back to
            // SendEmail; the value is unchanged, so nothing loops.
            chkSendEmail.Checked = Controller.SendEmail;
        }

        private void ChkSendEmailCheckedChanged(object sender, EventArgs e)
        {
            Controller.SendEmail = chkSendEmail.Checked;
        }
    }
}
