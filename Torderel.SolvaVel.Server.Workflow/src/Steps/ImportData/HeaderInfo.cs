/*
 * Carries the settings for processing imported rows: the column indexes for date, debit, credit,
 * VAT and discount, whether zero amounts are allowed, and the period from DateFrom to DateTo.
 */
using System;

namespace Torderel.SolvaVel.Server.Workflow.Steps.ImportData
{
    /// <summary>
    /// Informationen zur Bearbeutung von Import-Daten
    /// </summary>
    internal sealed class HeaderInfo
    {
        public bool AllowZeroValues { get; set; }

        public int IndexBelegdatum { get; set; }

        public int IndexSoll { get; set; }

        public int IndexHaben { get; set; }

        public int IndexUst { get; set; }
        
        public int IndexSkonto { get; set; }

        public DateTime DateFrom { get; set; }

        public DateTime DateTo { get; set; }
    }
}
