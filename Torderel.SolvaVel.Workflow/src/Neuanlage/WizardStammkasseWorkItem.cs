/*
 * Checks the Kasse master-data wizard step before it may move on, gathering every fault into one
 * message. Update lets callers raise UpdateEvent.
 */
using System;
using Torderel.Framework.EventModel;
using Torderel.Framework.Messages;

namespace Torderel.SolvaVel.Workflow.Neuanlage
{
    /// <summary>
    /// WizardStammkasseWorkItem
    /// </summary>
    internal class WizardStammkasseWorkItem : WizardStepWorkItem
    {
        /// <summary>
        /// UpdateEvent
        /// </summary>
        [EventPublication("UpdateEvent")]
        public event EventHandler UpdateEvent;

        /// <summary>
        /// Gets Smart Part Name
        /// </summary>
        protected override string SmartPartName
        {
            get
            {
                return "Torderel.SolvaVel.Presentation.MandantKasseView";
            }
        }

        /// <summary>
        /// Validate
        /// </summary>
        /// <returns>True or false</returns>
        public override bool Validate()
        {
            // Each check appends a line instead of returning, so all faults are reported together.
            string message = string.Empty;

            if (string.IsNullOrEmpty(Item.Name))
            {
                message += "- Hinterlegen Sie einen Namen\n";
            }

            if (Item.WjBeginn == null)
            {
                message += "- Hinterlegen Sie den Wirtschaftsjahresbeginn\n";
            }
            
            if (Item.Konto == null)
            {
                message += "- Hinterlegen Sie das Konto\n";
            }

            // A null Konto makes this lifted comparison false, so it is reported only once, by the
            // check above. 99999999 passes and 100000000 fails, which limits the account to eight
            // digits.
            if (Item.Konto >= 100000000)
            {
                message += "- Hinterlegen Sie ein gültiges Konto\n";
            }

            // Shows KB10059 with the collected lines and keeps the wizard on this step.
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
            // Raises UpdateEvent only; nothing is validated here.
            UpdateEvent?.Invoke(this, EventArgs.Empty);
        }
    }
}
