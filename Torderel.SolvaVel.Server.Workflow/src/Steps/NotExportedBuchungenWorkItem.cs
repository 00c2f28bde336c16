using System.Linq;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Server.Workflow.Steps
{
    /// <summary>
    /// Counts exported and not-exported booking rows starting at ROW_BS_START, for the render step
    /// to show.
    /// </summary>
    internal class NotExportedBuchungenWorkItem : UIWorkItem
    {
        public int AnzahlExported { get; private set; }
        public int AnzahlNotExported { get; private set; }

        public RunningContext Context { private get; set; }

        public ISheetWrapper Sheet { private get; set; }

        protected override void OnRunStarted()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                var endSample = Sheet.GetData(Context.MdtStammdaten.SupportGoBd, Context.Constants.ROW_BS_START,
                    Context.Constants.COL_BS_ENDE);
                //since the whole Sample ist sorted ascending regarding Date exported
                // we will have all not exportet in the Bottom Area
                //So we find the last Value in the from ROW_BS_START to the last row with something...hopefully to SomethingExported
                if (endSample == null)
                    return;
                // GetUpperBound(0) is used as the row count. For example, a bound of 5 gives five
                // rows, ending at ROW_BS_START + 4.
                int offset = endSample.GetUpperBound(0);
                if (offset == 1)
                {
                    //only one row->let us look if it is exported to show this properly in the render step
                    var value = Sheet.GetValue(Context.Constants.ROW_BS_START, Context.Constants.COL_AW_DAT_EXPORTED);
                    AnzahlExported = value != null ? 1 : 0;
                    AnzahlNotExported = value == null ? 1 : 0;
                    return;
                }
                // The minus one makes the range end at the last counted row. For example, with
                // ROW_BS_START 10 and an offset of 3, the rows are 10 through 12.
                int endRow = Context.Constants.ROW_BS_START + offset - 1;
                var values = Sheet.GetRangeData(Context.MdtStammdaten.SupportGoBd, Context.Constants.ROW_BS_START,
                    Context.Constants.COL_AW_DAT_EXPORTED, endRow, Context.Constants.COL_AW_DAT_EXPORTED, false);
                if (values == null)
                {
                    // If no export column data comes back, every row is counted as exported and
                    // AnzahlNotExported keeps its earlier value.
                    AnzahlExported = offset;
                    return;
                }
                // Any non-null cell in the export-date column marks its row as exported. Empty
                // cells count toward not exported.
                int nonNulls = values.Cast<object>().Count(item => item != null);
                AnzahlExported = nonNulls;
                AnzahlNotExported = offset - AnzahlExported;
            }
        }
    }
}
