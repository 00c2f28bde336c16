/*
 * For each month sheet name from the base class, updates the progress caption, finds and activates
 * the sheet, and temporarily removes its protection. It then runs SetColumnsWorkItem on the sheet
 * in edit mode, since Bericht is left false. Protection is restored only if this call removed it.
 */
using Torderel.Framework.Diagnostics;
using Torderel.SolvaVel.Server.Workflow.Base;
using Torderel.SolvaVel.Server.Workflow.EntryPoints;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Server.Workflow.Steps
{
    /// <summary>
    /// Workitem to update the status column and columns visibility
    /// after the Excel workbook was read.
    /// </summary>
    internal class UpdateStatusColumnWorkItem : BaseReadMonthsWorkItem
    {
        #region Public properties

        /// <summary>
        /// Must be set before DoWork, which calls it without a null check.
        /// </summary>
        public UpdateSettingsProgressWorkItem Progress { get; set; }

        #endregion

        #region Public Methods and Operators

        public override void DoWork(string sheet)
        {
            Progress.SetCaption(sheet);
            using (ISheetWrapper ws = this.Context.ExcelLegacyWrapper.FindSheet(sheet, this.Context.Workbook))
            {
                ws.Activate();
                // Returns whether this call removed the protection. Reprotecting on that result
                // alone keeps a sheet that was already unprotected unprotected.
                bool protectedByMe = ws.UnprotectSheet(this.Context.MdtStammdaten.SupportGoBd);
                // The child item is disposed right after its run, before the sheet is protected
                // again.
                using (var work = this.WorkItems.AddNew<SetColumnsWorkItem>())
                {
                    work.Context = this.Context as NeuanlageContext;
                    work.Sheet = ws;
                    work.Run();
                }

                if (protectedByMe)
                {
                    ws.ProtectSheet(this.Context.MdtStammdaten.SupportGoBd);
                }
            }
        }

        #endregion
    }
}
