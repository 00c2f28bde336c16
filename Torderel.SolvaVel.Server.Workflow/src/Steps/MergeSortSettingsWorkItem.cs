using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Server.Workflow.Base;
using System;
using System.Collections.Generic;

namespace Torderel.SolvaVel.Server.Workflow.Steps
{
    class MergeSortSettingsWorkItem : StepWorkItem
    {
        internal SolvaVel.Interface.NeuanlageContext ContextSource { private get; set; }


        internal SolvaVel.Interface.NeuanlageContext ContextTarget { private get; set; }

        /// <summary>
        /// Carries the source's primary sort column over to the target by matching the sort
        /// setting's name, since column numbers may differ between workbooks.
        /// </summary>
        protected override void OnRunStarted()
        {
            int sourceSortColumn = ContextSource.WorkbookSettings.SKey1;
            SolvaVel.Interface.DataObjects.SortSetting settingSource = ContextSource.SortSettings.List.Find(item => item.Spalte == sourceSortColumn);
            // Both lookups assume a match exists; otherwise Find returns null and the next access
            // throws.
            SolvaVel.Interface.DataObjects.SortSetting settingTarget = ContextTarget.SortSettings.List.Find(item => item.Name.Equals(settingSource.Name));
            ContextTarget.WorkbookSettings.SKey1 = settingTarget.Spalte;
        }
    }
}
