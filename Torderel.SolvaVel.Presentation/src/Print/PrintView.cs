/*
 * Builds the print dialog from a PrintController and keeps it in step with that controller. On
 * load the option lists are filled and two-way bound to the controller. The report date range and
 * month list are filled only when the controller is not limited to the count sheet. The previously
 * chosen day and month are restored when the lists still hold them. After that, each controller
 * PropertyChanged reruns UpdateView, and a change of Months refills the month list first. OK hands
 * the result back through WriteBack.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;

namespace Torderel.SolvaVel.Presentation.Print
{
    /// <summary>
    /// Dialog der Ausgabe: Erfassungsseite drucken, Bericht (Tag, Monat, Wirtschaftsjahr) erstellen
    /// oder Zählprotokoll drucken. OK schreibt die Auswahl über den Controller in den State.
    /// </summary>
    [SmartPart("PrintView")]
    public sealed partial class PrintView : Form
    {
        public PrintView()
        {
            InitializeComponent();
        }

        [CreateNew]
        [UsedImplicitly]
        public PrintController Controller { get; set; }

        private void PrintViewLoad(object sender, EventArgs e)
        {
            osTarget.DataSource = Controller.Targets;
            osReport.DataSource = Controller.ReportTargets;
            osMonthPage.DataSource = Controller.MonthTargets;
            osZaehlprotokoll.DataSource = Controller.ZaehlprotokollTargets;
            // OnPropertyChanged pushes each selection into the controller as soon as it changes,
            // not when the control loses focus.
            osTarget.DataBindings.Add("SelectedValue", Controller, "SelectedTarget", false, DataSourceUpdateMode.OnPropertyChanged);
            osReport.DataBindings.Add("SelectedValue", Controller, "SelectedReportTarget", false, DataSourceUpdateMode.OnPropertyChanged);
            osMonthPage.DataBindings.Add("SelectedValue", Controller, "SelectedMonthTarget", false, DataSourceUpdateMode.OnPropertyChanged);
            osZaehlprotokoll.DataBindings.Add("SelectedValue", Controller, "SelectedZaehlprotokollTarget", false, DataSourceUpdateMode.OnPropertyChanged);
            chkOnlyGebucht.DataBindings.Add("Checked", Controller, "OnlyGebucht", false, DataSourceUpdateMode.OnPropertyChanged);
            chkBlanko.DataBindings.Add("Checked", Controller, "Blankodruck", false, DataSourceUpdateMode.OnPropertyChanged);

            // The report dates exist only outside the count sheet, where the dialog offers no report.
            if (!Controller.OnlyZaehlprotokoll)
            {
                // The range is set before the Value bindings, since a picker rejects a Value
                // outside MinDate and MaxDate and would otherwise check VonDate and BisDate
                // against its default range.
                dtpVon.MinDate = dtpBis.MinDate = Controller.MinDate;
                dtpVon.MaxDate = dtpBis.MaxDate = Controller.MaxDate;
                dtpVon.DataBindings.Add("Value", Controller, "VonDate", false, DataSourceUpdateMode.OnPropertyChanged);
                dtpBis.DataBindings.Add("Value", Controller, "BisDate", false, DataSourceUpdateMode.OnPropertyChanged);
                lblDay.Text = Controller.DayLabel;
                lblYear.Text = string.Format(CultureInfo.CurrentCulture, "Die Bewegungsliste umfasst das Wirtschaftsjahr vom {0:d} bis {1:d}.",
                    Controller.WjBeginn, Controller.WjEnde);
                FillMonths();
            }
            else
            {
                Text = "Zählprotokoll drucken";
            }

            // The saved date is read before DataSource is set, because assigning the list selects
            // its first item, and the selection handler can then overwrite SelectedDateTime.
            DateTime? selectedDate = Controller.SelectedDateTime;
            cbDay.DataSource = Controller.ListDates;
            if (selectedDate != null && Controller.ListDates.Contains(selectedDate.Value))
                cbDay.SelectedItem = selectedDate.Value;
            // Writes back the effective choice: the restored date, else the first listed date,
            // else null when ListDates is empty.
            Controller.SelectedDateTime = cbDay.SelectedItem as DateTime?;

            // UpdateView is called once directly because the visibility must be right before any
            // change event arrives.
            Controller.PropertyChanged += ControllerPropertyChanged;
            UpdateView();
        }

        private void FillMonths()
        {
            // Same order as for the day list: the month is kept before the refill, so a month
            // still present in the new list stays selected, and otherwise the first month is
            // written back.
            string month = Controller.SelectedMonth;
            cbMonth.DataSource = Controller.Months;
            if (month != null && cbMonth.Items.Contains(month))
                cbMonth.SelectedItem = month;
            Controller.SelectedMonth = cbMonth.SelectedItem as string;
        }

        private void ControllerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A new month list must be bound before UpdateView sets the month label and panel
            // visibility.
            if (e.PropertyName == "Months")
                FillMonths();
            UpdateView();
        }

        private void UpdateView()
        {
            osTarget.Visible = Controller.TargetVisible;
            grpReport.Visible = Controller.ReportVisible;
            pnlDay.Visible = Controller.DayVisible;
            pnlMonth.Visible = Controller.MonthVisible;
            lblYear.Visible = Controller.YearVisible;
            grpZaehlprotokoll.Visible = Controller.ZaehlprotokollVisible;
            cbDay.Enabled = Controller.ZaehlprotokollDaysEnabled;
            chkBlanko.Enabled = Controller.BlankodruckEnabled;
            lblMonth.Text = Controller.LabelMonthReport;
        }

        private void CbMonthSelectedIndexChanged(object sender, EventArgs e)
        {
            Controller.SelectedMonth = cbMonth.SelectedItem as string;
            // The label text depends on the chosen month, so it is refreshed right after the
            // controller gets it.
            lblMonth.Text = Controller.LabelMonthReport;
        }

        private void CbDaySelectedIndexChanged(object sender, EventArgs e)
        {
            Controller.SelectedDateTime = cbDay.SelectedItem as DateTime?;
        }

        private void BtOkClick(object sender, EventArgs e)
        {
            Controller.WriteBack();
        }
    }
}
