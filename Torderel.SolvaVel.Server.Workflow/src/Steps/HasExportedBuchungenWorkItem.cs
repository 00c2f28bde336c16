/*
 * Scans the workbook for sheets whose names contain two digits, a dot and four digits, and sets
 * HasExported as soon as one of them reports exported bookings. It first creates the Excel wrapper
 * on the shared Context if none exists yet, and switches screen updating off around the scan. For
 * each matching sheet it runs a NotExportedBuchungenWorkItem child and reads that child's
 * AnzahlExported.
 */
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Server.Workflow.Base;
using System.Text.RegularExpressions;
namespace Torderel.SolvaVel.Server.Workflow.Steps
{
    class HasExportedBuchungenWorkItem : StepWorkItem
    {
        public RunningContext Context { private get;  set; }

        public bool HasExported { get; private set; }
        protected override void OnRunStarted()
        {
            // The wrapper is stored on the shared Context, so a later run with the same Context
            // reuses it.
            if (Context.ExcelLegacyWrapper == null)
            {
                IExcelAccessService excelService = Services.Get <IExcelAccessService>(true);
                Context.ExcelLegacyWrapper = excelService.CreateExcelLegacyWrapper(this.RootWorkItem);
                Context.ExcelLegacyWrapper.SetApplication(Context.Workbook.Application);
            }
            dynamic sheets = Context.ExcelLegacyWrapper.GetSheetNames(Context.Workbook);
            // The value returned here decides in the finally block whether screen updating is
            // switched back on, and that check also runs if a child step throws.
            dynamic screenUpdating = Context.ExcelLegacyWrapper.SetScreenUpdating(false, Context.Workbook.Application);

            try
            {
                foreach (var name in sheets)
                {
                    string pat = @"\d{2}\.\d{4}";
                    // The pattern is not anchored, so it can match anywhere in the name: "Konto
                    // 12.3456 alt" matches.
                    dynamic results = Regex.Match(name, pat);
                    if (results.Success)
                    {
                        using (ISheetWrapper sheet = Context.ExcelLegacyWrapper.FindSheet(name, Context.Workbook))
                        {
                            int count;
                            // The child is disposed before the count is checked, and only its
                            // AnzahlExported is kept.
                            using (var notexported = WorkItems.AddNew<NotExportedBuchungenWorkItem>())
                            {
                                notexported.Context = Context;
                                notexported.Sheet = sheet;
                                notexported.Run();
                                count = notexported.AnzahlExported;
                            }
                            if (count > 0)
                            {
                                HasExported = true;
                                // The loop stops at the first sheet with a count above zero, and
                                // the using block still disposes that sheet. If no sheet
                                // qualifies, HasExported stays false.
                                break;
                            }
                        }
                    }

                }
            }
            finally
            {
                if (screenUpdating)
                {
                    Context.ExcelLegacyWrapper.SetScreenUpdating(true, Context.Workbook.Application);

                }
            }
        }
    }
}
