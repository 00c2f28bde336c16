using System;
using System.Windows.Forms;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.StateModel;

namespace Torderel.SolvaVel.Presentation.Export
{
    /// <summary>
    /// Summary of a reset of the export marks (redo without GoBD), shown in the SummaryView.
    /// </summary>
    [SmartPart("SummaryResetView")]
    public partial class SummaryResetView : UserControl
    {
        public SummaryResetView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The export dates, one a line.
        /// </summary>
        [State("Exports")]
        [UsedImplicitly]
        public string Exports { get; set; }

        private void SummaryResetViewLoad(object sender, EventArgs e)
        {
            txtExports.Text = (Exports ?? "").Replace("\n", Environment.NewLine);
        }
    }
}
