/*
 * Monthly report for the page Page. It reads that sheet, plus the following sheet when it has data
 * and PageModus is off. The period comes either from the booked range or from the month encoded in
 * the page name, and is then clamped to the fiscal year's start and end.
 */
using System;
using System.Collections.Generic;

namespace Torderel.SolvaVel.Server.Workflow.Steps.Report
{
    /// <summary>
    /// Fuer den Monatsbericht
    /// </summary>
    internal class MonthReportWorkItem : BaseReportWorkItem
    {
        public bool PageModus { get; set; }

        public bool GobdModus { get; set; }

        public string Page { get; set; }

        // Buchungszeitraum Fibu
        public DateTime GebuchtVon { get; set; }

        public DateTime GebuchtBis { get; set; }
        
        protected override List<string> GetDataSheets()
        {
            var result = new List<string> { Page };
            if (PageModus)
            {
                return result;
            }

            // If Page is not in AllSheets, IndexOf returns -1, and the first sheet becomes the
            // candidate "next" sheet.
            var cur = AllSheets.IndexOf(Page);

            // Letztes Blatt?
            if (cur == AllSheets.Count - 1)
            {
                return result;
            }

            // Aktueller Monat vor dem letzten
            string next = AllSheets[cur + 1];

            if (SheetsWithData.Contains(next))
            {
                result.Add(next);
            }

            return result;
        }

        public override string GetBerichtInfo()
        {
            return "Monatsbericht";
        }

        protected override void ReadStartEndDate()
        {
            // Unset fiscal-year dates fall back to DateTime.MinValue.
            var dateWjBegin = Context.MdtStammdaten.WjBeginn.GetValueOrDefault();
            var dateWjEnd = Context.MdtStammdaten.WjEnde.GetValueOrDefault();
            if (PageModus)
            {
                StartDate = GebuchtVon;
                EndDate = GebuchtBis;
                // If the booked range ends before the page's month begins, the whole page month is
                // used instead, from its first to its last day.
                if (EndDate < StartMonth())
                {
                    StartDate = StartMonth();
                    this.EndDate = StartDate.AddMonths(1).AddDays(-1);
                }
            }
            else
            {
                // wenn GoBD und nicht PageMode
                if (GobdModus)
                {
                    this.StartDate = StartMonth();
                    this.EndDate = StartDate.AddMonths(1).AddDays(-1);
                }
                else
                {
                    this.StartDate = StartMonth();
                    this.EndDate = StartDate.AddMonths(1).AddDays(-1);
                }
            }

            // The clamping runs for every mode, so a period reaching outside the fiscal year is
            // cut to WjBeginn and WjEnde.
            if (StartDate < dateWjBegin)
            {
                StartDate = dateWjBegin;
            }

            if (EndDate > dateWjEnd)
            {
                EndDate = dateWjEnd;
            }
        }

        /// <summary>
        /// Splits Page at dot or space, taking the month first and the year second, and returns the
        /// first day of that month. A name without both parts, or with non-numeric parts, throws.
        /// </summary>
        private DateTime StartMonth()
        {
            var tmpDate = Page.Split('.', ' ');
            int tmpMonth = Convert.ToInt32(tmpDate[0]);
            return new DateTime(Convert.ToInt32(tmpDate[1]), tmpMonth, 1);
        }
    }
}
