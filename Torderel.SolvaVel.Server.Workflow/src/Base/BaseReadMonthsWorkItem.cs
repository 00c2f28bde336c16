/*
 * Runs an abstract per-sheet step over every sheet of the workbook whose name matches a month
 * pattern. OnRunStarted switches off screen updating and events, remembers the active sheet, and
 * calls DoWork once per matching sheet name in the order GetSheetNames returns them. Afterwards it
 * re-activates the remembered sheet and restores only the settings it got back as true, even when
 * DoWork throws.
 */
using Torderel.SolvaVel.Interface;
using System.Text.RegularExpressions;

namespace Torderel.SolvaVel.Server.Workflow.Base
{
    /// <summary>
    /// Diese Klasse stellt die Funktionalität für die Serverworkflows zur Verfügung,
    /// die alle Monats-Sheets auswerten müssen.
    /// </summary>
    internal abstract class BaseReadMonthsWorkItem : StepWorkItem
    {

        public string ActiveSheet { get; set; }

        public RunningContext Context { get; set; }


        protected override void OnRunStarted()
        {
            dynamic sheetNames = Context.ExcelLegacyWrapper.GetSheetNames(Context.Workbook);
            // IsMatch searches anywhere in the name and the dot matches any character, so both
            // "03.2024" and "Plan 03-2024x" match.
            Regex regex = new Regex(@"\d{2}.\d{4}");
            bool updateOld = Context.ExcelLegacyWrapper.SetScreenUpdating(false);
            bool eventsOld = Context.ExcelLegacyWrapper.SetEnableEvents(false);
            // Remembered before the loop so the finally block can bring the user back to this
            // sheet, whatever the loop activated.
            ActiveSheet = Context.ExcelLegacyWrapper.GetActiveSheet(Context.Workbook);
            try
            {
                foreach (var sheetName in sheetNames)
                {
                    if (regex.IsMatch(sheetName))
                    {
                        DoWork(sheetName);
                    }
                }
            }
            finally
            {
                // Nested so that events and screen updating are still restored if FindSheet or
                // Activate throws.
                try
                {
                    using (ISheetWrapper sheet = Context.ExcelLegacyWrapper.FindSheet(ActiveSheet, Context.Workbook))
                    {
                        sheet.Activate();
                    }
                }
                finally
                {
                    if (eventsOld) 
                        Context.ExcelLegacyWrapper.SetEnableEvents(true);
                    if (updateOld) 
                        Context.ExcelLegacyWrapper.SetScreenUpdating(true);
                }
            }
        }


        /// <summary>
        /// Muss durch Ableitung überschrieben werden, in Datenauswertung --> andere Workflows ableiten
        /// </summary>
        public abstract void DoWork(string sheet);
    }
}
