/*
 * Backs a print dialog in which the user picks an output target (input sheet, report or counting
 * protocol), then a day range, month or year for a report, or all days or one day for a protocol.
 * Properties tagged with State keys carry the inputs and results. Selection setters raise
 * PropertyChanged for the visibility and enabled flags, which are computed fresh on every read.
 * WriteBack then copies the chosen target and only the options that belong to it into State.
 * Setting OnlyZaehlprotokoll forces the protocol target, and an empty ListDates removes that
 * target from Targets.
 */
using System;
using System.Collections.Generic;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.StateModel;
using System.Globalization;
using Torderel.SolvaVel.Interface;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Torderel.SolvaVel.Presentation.Print
{
    [UsedImplicitly]
    public sealed class PrintController : Controller, INotifyPropertyChanged
    {
        /// <summary>
        /// When true, Months offers GebuchtMonths instead of AlleMonate.
        /// </summary>
        private bool onlyGebucht;

        private MonthPage selectedMonthTarget;

        private ReportItem selectedReportTarget;

        private OutputTargetEnum selectedTarget;

        private ZaehlprotokollEnum selectedZaehlprotokollTarget;

        private bool onlyZaehlprotokoll;

        /// <summary>
        /// Backing field for ListDates; a null or empty assignment also prunes Targets.
        /// </summary>
        private List<DateTime> listDates;

        private bool blankodruck;

        public PrintController()
        {
            this.Targets = new List<OutputTarget>(3)
			{
				new OutputTarget(OutputTargetEnum.InputSheet),
				new OutputTarget(OutputTargetEnum.Report),
                new OutputTarget(OutputTargetEnum.Zaehlprotokoll)
			};

            this.ReportTargets = new List<ReportTarget>(3)
			{
				new ReportTarget(ReportItem.Day),
				new ReportTarget(ReportItem.Month),
				new ReportTarget(ReportItem.Year)
			};

            // Goes through the setter, so the equality guard and the change notifications apply to
            // the initial value too.
            this.SelectedTarget = this.Targets[0].Target;

            this.MonthTargets = new List<MonthPageItem>(2)
			{
				new MonthPageItem(MonthPage.Page),
				new MonthPageItem(MonthPage.Month)
			};

            this.ZaehlprotokollTargets = new List<ZaehlprotokollTarget>(2)
            {
                new ZaehlprotokollTarget(ZaehlprotokollEnum.All),
                new ZaehlprotokollTarget(ZaehlprotokollEnum.Day)
            };
        }

        [UsedImplicitly]
        public List<ZaehlprotokollTarget> ZaehlprotokollTargets { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        [State("AllMonths")]
        [UsedImplicitly]
        public List<string> AlleMonate { get; set; }

        [State("BisDate")]
        [UsedImplicitly]
        public DateTime BisDate { get; set; }

        [UsedImplicitly]
        public string DayLabel
        {
            get
            {
                // The second line stays empty when MinDate and MaxDate share a month. With MinDate
                // 28 Feb and MaxDate 31 Mar the month numbers differ, so the sentence naming 28
                // Feb as the earliest date is appended.
                return string.Format(CultureInfo.CurrentCulture,
					"Auswählbar sind alle Tage des Erfassungsmonats {0}.\n{1}", this.MaxDate.ToString("MMMM"),
					this.MinDate.Month == this.MaxDate.Month
						? ""
						: string.Format("Zusätzlich sind alle Vormonatsbuchungen erfasst, so dass ein Datum ab {0} gewählt werden kann.",
							this.MinDate.ToShortDateString()));
            }
        }

        [UsedImplicitly]
        public bool DayVisible
        {
            get
            {
                // The day panel shows only while the report panel is visible and Day is the chosen
                // report.
                return this.ReportVisible && this.SelectedReportTarget == ReportItem.Day;
            }
        }

        [State("GebuchtMonths")]
        [UsedImplicitly]
        public List<string> GebuchtMonths { get; set; }

        [UsedImplicitly]
        public string LabelMonthReport
        {
            get
            {
                // Every value other than Month, including Page, gets the single input sheet text.
                if (this.SelectedMonthTarget != MonthPage.Month)
                {
                    return "Es werden alle Buchungsvorschläge der Erfassungsseite '" + this.SelectedMonth +
							"' gelesen.\nBuchungsvorschläge, die sich auf den Vormonat beziehen, werden ebenfalls einbezogen.";
                }

                return "Der Bericht umfasst alle Buchungsvorschläge des gewählten Monats. Die Buchungsvorschläge\nwerden aus der Erfassungsseite '" +
						this.SelectedMonth + "' und der Folgeseite, falls vorhanden, gelesen.";
            }
        }

        [State("DayGebuchtBis")]
        [UsedImplicitly]
        public DateTime MaxDate { get; set; }

        [State("DayGebuchtVon")]
        [UsedImplicitly]
        public DateTime MinDate { get; set; }

        [DisplayName("Erfassungsseite/Monat")]
        [UsedImplicitly]
        public List<string> Months
        {
            get
            {
                // Returns null until the list for the current mode has been assigned.
                if (!this.OnlyGebucht)
                {
                    return this.AlleMonate;
                }

                return this.GebuchtMonths;
            }
        }

        [UsedImplicitly]
        public List<MonthPageItem> MonthTargets { get; }

        [UsedImplicitly]
        public bool MonthVisible
        {
            get
            {
                return this.ReportVisible && this.SelectedReportTarget == ReportItem.Month;
            }
        }

        [UsedImplicitly]
        public bool OnlyGebucht
        {
            get
            {
                return this.onlyGebucht;
            }
            set
            {
                // There is no equality guard, so every assignment raises both events, even with an
                // unchanged value.
                this.onlyGebucht = value;
                this.OnPropertyChanged("OnlyGebucht");
                // Months is notified as well because its getter switches lists on this flag.
                this.OnPropertyChanged("Months");
            }
        }

        [UsedImplicitly]
        public List<ReportTarget> ReportTargets { get; }

        [UsedImplicitly]
        public bool ReportVisible
        {
            get
            {
                // Stays false while OnlyZaehlprotokoll is set, even if the target is Report.
                return !this.OnlyZaehlprotokoll && this.SelectedTarget == OutputTargetEnum.Report;
            }
        }

        [UsedImplicitly]
        public bool ZaehlprotokollVisible
        {
            get
            {
                return this.OnlyZaehlprotokoll || this.SelectedTarget == OutputTargetEnum.Zaehlprotokoll;
            }
        }

        [State("OnlyZaehlprotokoll")]
        [UsedImplicitly]
        public bool OnlyZaehlprotokoll
        {
            get
            {
                return this.onlyZaehlprotokoll;
            }
            set
            {
                // Raises no event of its own, so TargetVisible is not announced here. The other
                // flags are notified only through SelectedTarget's setter, and only when the
                // target actually changes.
                this.onlyZaehlprotokoll = value;

                if (value)
                {
                    // Setting false leaves SelectedTarget unchanged.
                    this.SelectedTarget = OutputTargetEnum.Zaehlprotokoll;
                }
            }
        }

        [UsedImplicitly]
        public bool TargetVisible
        {
            get
            {
                return !this.OnlyZaehlprotokoll;
            }
        }

        [State("SelectedMonth")]
        [UsedImplicitly]
        public string SelectedMonth { get; set; }

        [UsedImplicitly]
        public MonthPage SelectedMonthTarget
        {
            get
            {
                return this.selectedMonthTarget;
            }
            set
            {
                // Skipping equal values avoids raising events when nothing changed.
                if (value == this.selectedMonthTarget)
                {
                    return;
                }

                this.selectedMonthTarget = value;
                this.OnPropertyChanged("SelectedMonthTarget");
            }
        }

        [UsedImplicitly]
        public ReportItem SelectedReportTarget
        {
            get
            {
                return this.selectedReportTarget;
            }
            set
            {
                if (value == this.selectedReportTarget)
                {
                    return;
                }

                // All three panel flags read SelectedReportTarget, so each must be re-announced
                // with it.
                this.selectedReportTarget = value;
                this.OnPropertyChanged("SelectedReportTarget");
                this.OnPropertyChanged("DayVisible");
                this.OnPropertyChanged("MonthVisible");
                this.OnPropertyChanged("YearVisible");
            }
        }

        [UsedImplicitly]
        public OutputTargetEnum SelectedTarget
        {
            get
            {
                return this.selectedTarget;
            }
            set
            {
                if (value == this.selectedTarget)
                {
                    return;
                }

                // ReportVisible, ZaehlprotokollVisible and the three panel flags all read
                // SelectedTarget, so all are re-announced.
                this.selectedTarget = value;
                this.OnPropertyChanged("SelectedTarget");
                this.OnPropertyChanged("ReportVisible");
                this.OnPropertyChanged("ZaehlprotokollVisible");
                this.OnPropertyChanged("DayVisible");
                this.OnPropertyChanged("MonthVisible");
                this.OnPropertyChanged("YearVisible");
            }
        }

        [UsedImplicitly]
        public List<OutputTarget> Targets { get; }

        [State("VonDate")]
        [UsedImplicitly]
        public DateTime VonDate { get; set; }

        [State("WjBeginn")]
        [UsedImplicitly]
        public DateTime WjBeginn { get; set; }

        [State("WjEnde")]
        [UsedImplicitly]
        public DateTime WjEnde { get; set; }

        [UsedImplicitly]
        public bool YearVisible
        {
            get
            {
                return this.ReportVisible && this.SelectedReportTarget == ReportItem.Year;
            }
        }

        /// <summary>
        /// Requires State to be set; otherwise it throws SolvaVelException before writing anything.
        /// Keys that belong to options not currently chosen are left untouched. For example, Report
        /// with Day writes Print, Report, VonDate and BisDate only.
        /// </summary>
        internal void WriteBack()
        {
            if (this.State == null)
            {
                throw new SolvaVelException("Kein State vorhanden");
            }

            this.State["Print"] = (int)this.SelectedTarget;

            if (this.SelectedTarget == OutputTargetEnum.Report)
            {
                this.State["Report"] = this.SelectedReportTarget;

				// Year has no case, so only "Report" is written for it.
				switch(this.SelectedReportTarget)
				{
					case ReportItem.Day:
						this.State["VonDate"] = this.VonDate;
						this.State["BisDate"] = this.BisDate;
						break;

						case ReportItem.Month:
						// Page yields false here, so the month is still written but treated as a
						// single input sheet.
						this.State["IsMonth"] = this.SelectedMonthTarget == MonthPage.Month;
						this.State["Month"] = this.SelectedMonth;
						break;
				}
			}

            // Keyed on SelectedTarget alone; OnlyZaehlprotokoll reaches this branch because its
            // setter forces that target.
            if (this.SelectedTarget == OutputTargetEnum.Zaehlprotokoll)
            {
                this.State["Zaehlprotokoll"] = (int)this.SelectedZaehlprotokollTarget;

                // The All mode writes neither the day nor Blankodruck. The day is nullable and is
                // written as it stands, even with no date chosen.
                if (this.SelectedZaehlprotokollTarget == ZaehlprotokollEnum.Day)
                {
                    this.State["ZaehlprotokollDay"] = this.SelectedDateTime; // Datum für ein genau angefordertes Protokoll
                    this.State["Blankodruck"] = this.Blankodruck;
                }
            }
        }

        /// <summary>
        /// Propertychanged
        /// </summary>
        /// <param name="propertyName">der Propertyname</param>
        [NotifyPropertyChangedInvocator]
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The null-conditional call makes raising the event without subscribers a no-op. Every
            // caller passes an explicit name, so the CallerMemberName default is not used here.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        [UsedImplicitly]
        public bool Blankodruck 
        { 
            get 
            { 
                return this.blankodruck;
            }
            set
            {
                // There is no equality guard; the two dependent enable flags are re-announced on
                // each assignment.
                this.blankodruck = value;
                OnPropertyChanged("Blankodruck");
                OnPropertyChanged("BlankodruckEnabled");
                OnPropertyChanged("ZaehlprotokollDaysEnabled");
            }
        }

        [State("SelectedDate")]
        [UsedImplicitly]
        public DateTime? SelectedDateTime { get; set; }

        [UsedImplicitly]
        public ZaehlprotokollEnum SelectedZaehlprotokollTarget
        {
            get
            {
                return this.selectedZaehlprotokollTarget;
            }
            set
            {
                // Both enable flags depend on this value, so both are raised on every assignment.
                this.selectedZaehlprotokollTarget = value;
                OnPropertyChanged("ZaehlprotokollDaysEnabled");
                OnPropertyChanged("BlankodruckEnabled");
            }
        }

        [UsedImplicitly]
        public bool BlankodruckEnabled 
        { 
            get 
            {
                return this.SelectedZaehlprotokollTarget == ZaehlprotokollEnum.Day;
            }
        }

        [UsedImplicitly]
        public bool ZaehlprotokollDaysEnabled 
        { 
            get 
            {
                // With Day chosen and Blankodruck on, this is false, so the date choice is
                // disabled while the blank print box stays enabled.
                return this.SelectedZaehlprotokollTarget == ZaehlprotokollEnum.Day && !this.Blankodruck;
            }
        }

        /// <summary>
        /// Datum für einzelnes Zählprotokoll, falls vorher gewählt
        /// </summary>
        [State("ZaehlprotokollDays")]
        [UsedImplicitly]
        public List<DateTime> ListDates
        {
            get
            {
                return this.listDates;
            }
            set
            {
                // Compares by reference, so assigning the same list instance again does nothing.
                if (listDates != value)
                {
                   listDates = value;
                   // A null or empty list removes the protocol option. A later non-empty list does
                   // not restore it, and SelectedTarget is not changed here.
                   if (listDates == null || listDates.Count == 0)
                   {
                       // Find returns null once the option is gone, so a repeated empty assignment
                       // removes nothing.
                       var zaehlprotokollTarget = Targets.Find(item => item.Target == OutputTargetEnum.Zaehlprotokoll);
                       if (zaehlprotokollTarget != null)
                       {
                           Targets.Remove(zaehlprotokollTarget);
                       }
                   }
                }
            }
        }
    }
}
