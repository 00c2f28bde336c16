/*
 * Carries the source workbook's first sort key over to the target. It matches sort settings by
 * Name and then stores the target's own column for that name in SKey1.
 */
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

        protected override void OnRunStarted()
        {
            int sourceSortColumn = ContextSource.WorkbookSettings.SKey1;
            // List.Find returns the first setting on that column, or null when there is none.
            SolvaVel.Interface.DataObjects.SortSetting settingSource = ContextSource.SortSettings.List.Find(item => item.Spalte == sourceSortColumn);
            // Without a match on either side the target keeps its own sort column.
            SolvaVel.Interface.DataObjects.SortSetting settingTarget = settingSource == null ? null : ContextTarget.SortSettings.List.Find(item => item.Name.Equals(settingSource.Name));
            // For example, if source SKey1 is 3 and the setting there is named "Datum", and the
            // target's "Datum" is on column 5, then target SKey1 becomes 5.
            if (settingTarget != null)
                ContextTarget.WorkbookSettings.SKey1 = settingTarget.Spalte;
        }
    }
}
