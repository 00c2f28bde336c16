namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Class InstanceKeys.
    /// </summary>
    public static class InstanceKeys {
        /// <summary>
        /// The content work item
        /// </summary>
        // ReSharper disable once InconsistentNaming
        public const string ContentWorkItem = "ContentWorkItem";
    }
}
