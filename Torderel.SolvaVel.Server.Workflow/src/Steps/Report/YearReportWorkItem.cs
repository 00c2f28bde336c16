/*
 * Annual report over all sheets with data, for the period WjBeginn to WjEnde exactly as the caller
 * sets it. GetDataSheets hands out the SheetsWithData list itself.
 */
using System;
using System.Collections.Generic;

namespace Torderel.SolvaVel.Server.Workflow.Steps.Report
{
    internal class YearReportWorkItem : BaseReportWorkItem
    {
        public DateTime WjBeginn { get; set; }
        public DateTime WjEnde { get; set; }

        protected override List<string> GetDataSheets()
        {
            return SheetsWithData;
        }

        public override string GetBerichtInfo()
        {
            return "Jahresbericht";
        }

        protected override void ReadStartEndDate()
        {
            StartDate = WjBeginn;
            this.EndDate = WjEnde;
        }
    }
}
