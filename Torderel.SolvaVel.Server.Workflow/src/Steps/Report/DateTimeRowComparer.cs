/*
 * Orders report rows by date and, within one date, by LdfNr; null rows sort after non-null ones.
 */
using System.Collections.Generic;

using Torderel.SolvaVel.Server.Workflow.Steps.Export;

namespace Torderel.SolvaVel.Server.Workflow.Steps.Report
{
    internal sealed class DateTimeRowComparer : IComparer<Row>
    {
        public int Compare(Row x, Row y)
        {
            if (x == null)
            {
                return 1;
            }

            if (y == null)
            {
                return -1;
            }

            if (x.Date == y.Date)
            {
                // For the same date, LdfNr 3 comes before 7.
                return x.LdfNr.CompareTo(y.LdfNr);
            }

            return x.Date.CompareTo(y.Date);
        }
    }
}
