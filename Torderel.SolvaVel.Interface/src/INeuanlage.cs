namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Interface INeuanlage.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public interface INeuanlage : IStatus 
    {
        /// <summary>
        /// Sets the neuanlage stammdaten.
        /// </summary>
        /// <value>
        /// The neuanlage stammdaten.
        /// </value>
        Stammdaten NeuanlageStammdaten { set; }

        /// <summary>
        /// Gets the ziel context.
        /// </summary>
        /// <value>
        /// The ziel context.
        /// </value>
        NeuanlageContext ContextTarget { get; }
    }
}
