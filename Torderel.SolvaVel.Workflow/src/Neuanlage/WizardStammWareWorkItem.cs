/*
 * Checks the master-data wizard step before it may move on, collecting every missing entry into
 * one message. Update lets callers raise UpdateEvent.
 */
using System;
using Torderel.Framework.EventModel;
using Torderel.Framework.Messages;

// ReSharper disable once CheckNamespace
namespace Torderel.SolvaVel.Workflow.Neuanlage
{
    /// <summary>
    /// WizardStammWareWorkItem
    /// </summary>
    internal class WizardStammWareWorkItem : WizardStepWorkItem
    {
        /// <summary>
        /// UpdateEvent
        /// </summary>
        [EventPublication("UpdateEvent")]
        public event EventHandler UpdateEvent;
        
        /// <summary>
        /// Validate
        /// </summary>
        /// <returns>True or false</returns>
        public override bool Validate()
        {
            // Faults are appended rather than returned early, so the user sees all of them at
            // once.
            string message = string.Empty;

            if (string.IsNullOrEmpty(Item.Name))
            {
                message += "- Hinterlegen Sie einen Namen\n";
            }

            if (Item.WjBeginn == null)
            {
                message += "- Hinterlegen Sie den Wirtschaftsjahresbeginn\n";
            }

            // A missing length counts as 0 and so fails the range check below.
            int ktolaenge = Item.KtoLaenge ?? 0;
            // Only lengths 4 to 8 inclusive pass: 4 and 8 are accepted, while 3 and 9 are
            // rejected.
            if (ktolaenge < 4 || ktolaenge > 8)
            {
                message += "- Hinterlegen Sie eine gültige Kontenlänge\n";
            }

            // If any line was collected, message KB10059 is shown with the list and the step is
            // blocked.
            if (message.Length > 0)
            {
                MessageManager.Show<MessageResult>(
                    "KB10059", message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Update
        /// </summary>
        public void Update()
        {
            // Only notifies subscribers; nothing is validated here.
            UpdateEvent?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Gets SmartPartName
        /// </summary>
        protected override string SmartPartName
        {
            get
            {
                return "Torderel.SolvaVel.Presentation.MandantView";
            }
        }
    }
}
