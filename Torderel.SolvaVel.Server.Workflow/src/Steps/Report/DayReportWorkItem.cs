/*
 * Day report over the single sheet Sheet. FromDate and ToDate are copied unchanged into StartDate
 * and EndDate, with no clamping to the fiscal year.
 */
using System;
using System.Collections.Generic;

namespace Torderel.SolvaVel.Server.Workflow.Steps.Report
{
    internal class DayReportWorkItem : BaseReportWorkItem
    {
        public string Sheet { get; set; }

        public DateTime FromDate { get; set; }

        public DateTime ToDate { get; set; }

        protected override List<string> GetDataSheets()
        {
            return new List<string> { Sheet };
        }

        public override string GetBerichtInfo()
        {
            return "Tagesbericht";
        }

        protected override void ReadStartEndDate()
        {
            StartDate = FromDate;
            EndDate = ToDate;
        }
    }
}
