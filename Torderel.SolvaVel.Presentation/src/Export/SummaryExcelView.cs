/*
 * Shows a read-only summary of an Excel export. When the control loads, it copies the controller's
 * workbook name, sheet name, month and overwrite text into the four text boxes laid out in the
 * designer part.
 */
using System;
using System.Windows.Forms;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;

namespace Torderel.SolvaVel.Presentation.Export
{
    /// <summary>
    /// Summary of an export to Excel, shown in the SummaryView.
    /// </summary>
    [SmartPart("SummaryExcelView")]
    public partial class SummaryExcelView : UserControl
    {
        public SummaryExcelView()
        {
            InitializeComponent();
        }

        [CreateNew]
        [UsedImplicitly]
        public SummaryExcelController Controller { get; set; }

        /// <summary>
        /// Controller is dereferenced without a null check, so it must be set before Load fires.
        /// </summary>
        private void SummaryExcelViewLoad(object sender, EventArgs e)
        {
            txtWorkbook.Text = Controller.NameWorkbook;
            txtSheetName.Text = Controller.SheetName;
            txtMonth.Text = Controller.Month;
            txtOverwrite.Text = Controller.Overwrite;
        }
    }
}
