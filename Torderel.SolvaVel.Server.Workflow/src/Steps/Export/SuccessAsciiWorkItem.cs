/*
 * Reports the result of an ASCII export. It counts the targets that produced an export file and
 * sums CountAll over all targets. If every target has a file, KB10047 is shown with a phrase for
 * the total; otherwise KB10035 is shown with the plain total. Every target must be an
 * ExportOutputTarget, or Cast throws.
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
    [UsedImplicitly]
    internal sealed class SuccessAsciiWorkItem : StepWorkItem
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
            var lst = Targets.Cast<ExportOutputTarget>().ToList();
            var expdone = lst.FindAll(item => !string.IsNullOrEmpty(item.ExportFile)).Count;
            var all = lst.Sum(item => item.CountAll);

            // For example, 4 gives "n 4 Buchungssätze" and 1 gives " ein Buchungssatz".
            string satze = string.Format("n {0} Buchungssätze", all);
            if (all == 1)
            {
                satze = " ein Buchungssatz";
            }
            // An empty target list also passes this check (0 == 0) and shows KB10047 with a total
            // of 0.
            if (expdone == lst.Count)
            {
                MessageManager.Show("KB10047", satze);
            }
            else
            {
                MessageManager.Show("KB10035", all);
            }
        }
        #endregion
    }
}
