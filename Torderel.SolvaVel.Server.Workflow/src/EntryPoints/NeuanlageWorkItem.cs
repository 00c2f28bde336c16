namespace Torderel.SolvaVel.Server.Workflow.EntryPoints
{
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.WorkItemModel;
    using Torderel.SolvaVel.Interface;

    /// <summary>
    /// Class NeuanlageWorkItem.
    /// Implements the <see cref="Torderel.SolvaVel.Server.Workflow.EntryPoints.BaseAnlageWorkItem" />
    /// Implements the <see cref="Torderel.SolvaVel.Interface.INeuanlage" />
    /// Implements the <see cref="Torderel.SolvaVel.Interface.IStatus" />
    /// </summary>
    /// <seealso cref="Torderel.SolvaVel.Server.Workflow.EntryPoints.BaseAnlageWorkItem" />
    /// <seealso cref="Torderel.SolvaVel.Interface.INeuanlage" />
    /// <seealso cref="Torderel.SolvaVel.Interface.IStatus" />
    [WorkItem(typeof(INeuanlage))]
    [UsedImplicitly]
    public sealed class NeuanlageWorkItem : BaseAnlageWorkItem, INeuanlage, IStatus
    {
        /// <summary>
        /// Gibt die Stammdaten der Neuanlage zurück oder legt sie fest.
        /// </summary>
        public Torderel.SolvaVel.Interface.Stammdaten NeuanlageStammdaten { get; set; }

        /// <summary>
        /// Called from Base class before Work is called
        /// </summary>
        protected override bool BeforeWork()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                this.SetCaption("Starte Neuanlage");

                return true;
            }
        }

        /// <summary>
        /// Called from Base class to do the work
        /// </summary>
        protected override void DoWork()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                // A fresh context is created for every run, holding the given master data.
                this.ContextTarget = new NeuanlageContext();
                this.ContextTarget.MdtStammdaten = NeuanlageStammdaten;

                // When the setup fails, Success and Error are left untouched.
                if (!this.DoNeuanlage())
                {
                    return;
                }

                // After success the master data's ErfassungsText is reported through Error, even
                // though the run succeeded.
                this.Error = this.ContextTarget.MdtStammdaten.ErfassungsText;
                this.Success = true;
            }
        }
    }
}
