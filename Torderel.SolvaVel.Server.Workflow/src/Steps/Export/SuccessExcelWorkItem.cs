/*
 * Reports the result of an Excel export using only the first target. If that target has an error
 * text, KB10036 shows it and the method stops. Otherwise its Exported count is turned into a
 * phrase and shown with KB10047.
 */
using System.Collections.Generic;
using System.Linq;

using Torderel.Framework.Diagnostics;
using Torderel.Framework.Messages;
using Torderel.Framework.PresentationModel;

using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.DataObjects.Export;
using Torderel.SolvaVel.Server.Workflow.Base;

namespace Torderel.SolvaVel.Server.Workflow.Steps.Export
{
    /// <summary>
    /// Implements the WorkItem "SuccessWorkItem".
    /// </summary>
    internal class SuccessExcelWorkItem : StepWorkItem
    {
        #region Properties

        /// <summary>
        /// Gets or sets the target.
        /// </summary>
        /// <value>The target.</value>
        public List<IOutputTarget> Targets { get; set; }
        #endregion

        #region Event handler

        /// <summary>
        /// Called when the WorkItem started.
        /// </summary>
        protected override void OnRunStarted()
        {
            // Only the first target counts. An empty list makes the indexer throw, and a
            // non-ExportOutputTarget makes Cast throw.
            var etarget = Targets.Cast<ExportOutputTarget>().ToList()[0];
            if (!string.IsNullOrEmpty(etarget.Error))
            {
                MessageManager.Show("KB10036", etarget.Error);
                return;
            }
            var count = etarget.Exported; 
            // For example, 0 gives "n 0 Buchungssätze" and 1 gives " ein Buchungssatz".
            string satze = string.Format("n {0} Buchungssätze", count);
            if (count == 1)
            {
                satze = " ein Buchungssatz";
            }
            MessageManager.Show("KB10047", satze);
        }
        #endregion
    }
}
