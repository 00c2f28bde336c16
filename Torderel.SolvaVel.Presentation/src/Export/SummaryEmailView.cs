using System;
using System.Windows.Forms;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;

namespace Torderel.SolvaVel.Presentation.Export
{
    /// <summary>
    /// Summary of the e-mail with exports sent before, shown in the SummaryView.
    /// </summary>
    [SmartPart("SummaryEmailView")]
    public partial class SummaryEmailView : UserControl
    {
        public SummaryEmailView()
        {
            InitializeComponent();
        }

        [CreateNew]
        [UsedImplicitly]
        public SummaryEmailController Controller { get; set; }

        private void SummaryEmailViewLoad(object sender, EventArgs e)
        {
            txtEmpfaenger.Text = Controller.Empfaenger;
            txtKopie.Text = Controller.Kopie;
            txtBetreff.Text = Controller.Betreff;
            // The attachments are joined with "\n"; the text box breaks lines at the system's line end.
            txtAnhaenge.Text = (Controller.Anhaenge ?? "").Replace("\n", Environment.NewLine);
            txtText.Text = Controller.Text;
        }
    }
}
