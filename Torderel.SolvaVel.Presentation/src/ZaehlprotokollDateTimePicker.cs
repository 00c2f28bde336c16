/*
 * Shows a month calendar; picking a day stores it in SelectedDate and sets DialogResult to OK,
 * which closes the form when it was opened with ShowDialog.
 */
using System;
using System.Windows.Forms;

namespace Torderel.SolvaVel.Presentation
{
    public partial class ZaehlprotokollDateTimePicker : Form
    {
        public DateTime SelectedDate { get; set; }

        public ZaehlprotokollDateTimePicker()
        {
            this.InitializeComponent();
        }

        private void dateComputationView1_Load(object sender, EventArgs e)
        {
        }

        private void monthCalendar1_DateSelected(object sender, DateRangeEventArgs e)
        {
            // Keeps only the start of the selected range, with its time cut to midnight.
            this.SelectedDate = e.Start.Date;
            this.DialogResult = DialogResult.OK;
        }

        private void ZaehlprotokollDateTimePicker_Load(object sender, EventArgs e)
        {

        }
    }
}
