namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Enum <see cref="LandEnum"/>.
    /// </summary>
    public enum LandEnum
    {
        /// <summary>
        /// The numeric values may be stored, so do not reorder these entries.
        /// </summary>
        Deutschland = 0, // Germany
        Oesterreich // Austria
    }
}
