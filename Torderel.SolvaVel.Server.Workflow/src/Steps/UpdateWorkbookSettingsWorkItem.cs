using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using Torderel.Framework.Diagnostics;
using Torderel.SolvaVel.Server.Workflow;
using Torderel.SolvaVel.Server.Workflow.Base;
using Torderel.SolvaVel.Interface.DataObjects;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Server.Workflow.Steps
{
    /// <summary>
    /// Derives dependent settings in place. It must run before the settings are written, or the
    /// derived values are not saved. Settings must not be null.
    /// </summary>
    internal class UpdateWorkbookSettingsWorkItem : StepWorkItem
    {
        /// <summary>
        /// Gets or sets the Settings to be written to the Excel workbook.
        /// </summary>
        /// <value>
        /// The in data.
        /// </value>
        public WorkbookSettings Settings { get; set; }

        /// <summary>
        /// Updates the settings that depend on other settings.
        /// </summary>
        protected override void OnRunStarted()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                // MitKost switches all three cost columns together; when it is null, the
                // individual settings are kept.
                if (Settings.MitKost.HasValue)
                {
                    var mitKost = this.Settings.MitKost.Value;
                    this.Settings.OptSpalteKost1 = mitKost;
                    this.Settings.OptSpalteKost2 = mitKost;
                    this.Settings.OptSpalteKostMenge = mitKost;
                }

                if (this.Settings.AllowLongText.HasValue)
                {
                    var allowLongText = this.Settings.AllowLongText.Value;
                    // Long text allows 210 characters, otherwise 60; when AllowLongText is null,
                    // StandardTextLen is left unchanged.
                    this.Settings.StandardTextLen = allowLongText ? 210 : 60;
                }
            }
        }
    }
}
