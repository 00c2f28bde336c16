using System.Reflection;
using Torderel.Framework.Diagnostics;
using Torderel.SolvaVel.Server.Workflow.Base;
using Torderel.SolvaVel.Interface.DataObjects;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Server.Workflow.Steps
{
    /// <summary>
    /// Workitem, welches in den Einstellungen Zielkontext (ContextTarget) alle die gesetzten Daten des Quellkontext (ContextSource) übernimmt.
    /// Das Kriteriume ist, dass editierbare Properties überschrieben werden, die im Source null sind, bleiben unangetastet!
    /// Dieses Workitem ist ideal, um Daten des Konfigurations- bzw. Setupassistenten in den Kontext des Neuanlagenassistenten zu übernehmen.
    /// </summary>
    internal class MergeSettingsWorkItem : StepWorkItem
    {
        /// <summary>
        /// Gets or sets the ContextSource.
        /// </summary>
        /// <value>
        /// The in context.
        /// </value>
        internal NeuanlageContext ContextSource { private get; set; }

        /// <summary>
        /// Gets or sets the Kontext which should get the new settings
        /// </summary>
        /// <value>
        /// The return value.
        /// </value>
        internal NeuanlageContext ContextTarget { private get; set; }

        /// <summary>
        /// Copies every non-null property of the source settings to the target. Properties marked
        /// read-only with ExcelFieldAttribute are skipped, and so are properties whose single
        /// attribute is not an ExcelFieldAttribute. Properties without that attribute are copied
        /// too, so a null in the source never clears a value in the target.
        /// </summary>
        protected override void OnRunStarted()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                if (ContextTarget == null || ContextSource == null)
                {
                    Tracer.Error("SolvaVel", "Target oder Source nicht definiert. {0} {1}", ContextTarget, ContextSource);
                    return;
                }

                var currentSettings = ContextTarget.WorkbookSettings;
                var newSettings = ContextSource.WorkbookSettings;

                foreach (var propItem in currentSettings.GetType().GetProperties())
                {
                    var customAttribute = propItem.GetCustomAttributes(typeof(ExcelFieldAttribute), true);
                    // Only exactly one attribute is checked; with none, or more than one, the
                    // property is copied.
                    if (customAttribute.Length == 1)
                    {
                        var attrib = customAttribute[0] as ExcelFieldAttribute;
                        if ((attrib == null) || (attrib.IsReadOnly))
                        {
                            continue;
                        }
                    }

                    var val = propItem.GetValue(newSettings);
                    if (val != null)
                    {
                        propItem.SetValue(currentSettings, val);
                    }
                }
            }
        }
    }
}
