/*
 * Records every sheet name passed to DoWork in AllMonths, and adds it to UsedMonths only when a
 * CheckForDataWorkItem run on that sheet reports a true Result. Both lists fill in call order, so
 * UsedMonths is an ordered subset of AllMonths.
 */
using System.Collections.Generic;
using Torderel.SolvaVel.Server.Workflow.Base;
using Torderel.SolvaVel.Server.Workflow.Utils;

namespace Torderel.SolvaVel.Server.Workflow.Steps.Report
{
    internal class ReadMonthsWithData : BaseReadMonthsWorkItem
    {
        #region Constructor

        public ReadMonthsWithData()
        {
            AllMonths = new List<string>(12);
            UsedMonths = new List<string>(12);
        }

        #endregion

        #region Properties

        public List<string> AllMonths { get; }

        public List<string> UsedMonths { get; }

        #endregion

        #region Overrides and Public-Stuff

        public override void DoWork(string sheet)
        {
            AllMonths.Add(sheet);

            // A fresh check item is created and disposed for each sheet, so no check state carries
            // over from one sheet to the next.
            using (CheckForDataWorkItem check = WorkItems.AddNew<CheckForDataWorkItem>())
            {
                check.Context = Context;
                check.Name = sheet;
                check.Run();
                if (check.Result)
                {
                    UsedMonths.Add(sheet);
                }
            }
        }

        #endregion
    }
}
