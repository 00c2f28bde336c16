/*
 * Pairs a date with its zero-based position in a sheet range; the constructor does not set
 * GlobalRow.
 */
using System;

namespace Torderel.SolvaVel.Server.Workflow.Steps.Report
{
    internal class DateTimeRow
    {
        public DateTimeRow(int row, DateTime date)
        {
            this.Row = row;
            this.Date = date;
        }

        public DateTime Date { get; set; }
        
        public int GlobalRow { get; set; }
        
        public int Row { get; set; }
    }
}
