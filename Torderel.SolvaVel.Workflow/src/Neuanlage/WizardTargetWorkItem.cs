namespace Torderel.SolvaVel.Workflow.Neuanlage
{
    /// <summary>
    /// WizardTargetWorkItem
    /// </summary>
    internal class WizardTargetWorkItem : WizardStepWorkItem
    {
        /// <summary>
        /// Gets Smart Part Name
        /// </summary>
        protected override string SmartPartName
        {
            get
            {
                return "Torderel.SolvaVel.Presentation.NeuanlageView";
            }
        }

        /// <summary>
        /// Validate
        /// </summary>
        /// <returns>True or false</returns>
        public override bool Validate()
        {
            // Passes as soon as any type is chosen; only None blocks moving on.
            return Item.Typ != Interface.AnlageTyp.None;
        }
    }
}
